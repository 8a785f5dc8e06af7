/*
 * Event arguments passed after a grid cell has been checked. They carry the cell and grid to the
 * base class and record whether user input triggered the check. Handlers fill an initially empty
 * list with error messages.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms {
    public class CellErrorCheckedEventArgs : CellEventArgsBase {

        private List<string> _errorMessage;
        private bool _isUserInput = false;

        public CellErrorCheckedEventArgs(DataGridViewCell cell, DataGridViewExBase grid, bool isUserInput)
            : base(cell, grid) {
            _errorMessage = new List<string>();
            _isUserInput = isUserInput;
        }

        /// <summary>
        /// Returns the live list, so messages added here and those added through AddError end up in
        /// the same collection.
        /// </summary>
        public List<string> ErrorMessage {
            get {
                return _errorMessage;
            }
        }

        public bool IsUserInput {
            get {
                return _isUserInput;
            }
        }


        public void AddError(string msg) {
            _errorMessage.Add(msg);
        }
    }
}
