/*
 * Event arguments passed before a grid cell is checked. They give handlers the cell and grid, say
 * whether user input triggered the check, and hold a Cancel flag that starts false.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms {
    public class CellErrorCheckingEventArgs : CellEventArgsBase {

        private bool _cancel = false;
        private bool _isUserInput = false;

        public CellErrorCheckingEventArgs(DataGridViewCell cell, DataGridViewExBase grid, bool isUserInput)
            : base(cell, grid) {
            _isUserInput = isUserInput;
        }

        /// <summary>
        /// Settable so a handler can mark the check as cancelled; this class only stores the flag.
        /// </summary>
        public bool Cancel {
            get {
                return _cancel;
            }
            set {
                _cancel = value;
            }
        }

        public bool IsUserInput {
            get {
                return _isUserInput;
            }
        }

    }
}
