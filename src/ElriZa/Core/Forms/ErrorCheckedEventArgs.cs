/*
 * Collects error messages from a completed check in a list that starts empty and is exposed
 * directly.
 */
using System;
using System.Collections.Generic;

namespace Norroto.ElriZa.Core.Forms {
    public class ErrorCheckedEventArgs : EventArgs {

        private List<string> _errorMessage;

        public ErrorCheckedEventArgs() {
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
        /// <summary>
        /// Joins msg, the two characters backslash and n, and subMsg in parentheses, so
        /// ("Required", "Name") gives Required\n(Name). ErrorProviderExBase.SetError turns that
        /// escape into a real line break.
        /// </summary>
        public void AddError(string msg, string subMsg) {
            _errorMessage.Add(msg + "\\n(" + subMsg + ")");
        }
    }
}
