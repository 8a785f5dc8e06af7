/*
 * Holds a Cancel flag for the grid begin check, false at first. Handlers can set it; this class
 * only stores it.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms {
    public class GridBeginErrorCheckingEventArgs : EventArgs {

        private bool _cancel;

        public GridBeginErrorCheckingEventArgs() {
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
