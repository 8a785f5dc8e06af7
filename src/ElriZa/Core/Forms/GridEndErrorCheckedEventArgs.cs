/*
 * Carries an initially empty list of error messages for the grid end check. Handlers can add
 * through AddError or through ErrorMessage, which returns the same list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms {
    public class GridEndErrorCheckedEventArgs : EventArgs {

        private List<string> _errorMessage;

        public GridEndErrorCheckedEventArgs() {
            _errorMessage = new List<string>();
        }

        public List<string> ErrorMessage {
            get {
                return _errorMessage;
            }
        }

        public void AddError(string msg) {
            _errorMessage.Add(msg);
        }

    }
}
