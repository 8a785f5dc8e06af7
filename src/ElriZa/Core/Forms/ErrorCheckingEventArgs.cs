/*
 * Event arguments for a check about to run, holding a Cancel flag that handlers can set and that
 * starts false.
 */
using System;

namespace Norroto.ElriZa.Core.Forms {

    public class ErrorCheckingEventArgs : EventArgs {

        private bool _cancel;

        public ErrorCheckingEventArgs() {
            _cancel = false;
        }

        public bool Cancel {
            get {
                return _cancel;
            }
            set {
                _cancel = value;
            }
        }
    }
}
