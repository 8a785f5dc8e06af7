/*
 * Holds a Cancel flag for the grid end check, false at first. Handlers can set it; this class only
 * stores it.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms {
    public class GridEndErrorCheckingEventArgs : EventArgs {

        private bool _cancel;

        public GridEndErrorCheckingEventArgs() {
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
