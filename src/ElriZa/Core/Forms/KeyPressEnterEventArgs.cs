/*
 * Event arguments for an Enter key press. They hold a MoveCancel flag that starts false and that
 * handlers can set.
 */
using System;

namespace Norroto.ElriZa.Core.Forms {

    public class KeyPressEnterEventArgs : EventArgs {

        private bool _moveCancel;

        public KeyPressEnterEventArgs() {
            _moveCancel = false;
        }

        public bool MoveCancel {
            get {
                return _moveCancel;
            }
            set {
                _moveCancel = value;
            }
        }
    }
}
