/*
 * Tells receivers whether a search icon serves several controls, judged once from the count of the
 * given name list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
    public class SearchIconClickEventArgs : EventArgs
	{
        private bool _isManySearchControl;

		public SearchIconClickEventArgs(List<string> controls)
		{
            _isManySearchControl = false;

            // Only a count of 2 or more gives true; 0 or 1 gives false, and a null list throws.
            if (controls.Count > 1)
            {
                _isManySearchControl=true;
            }
            else
            {
                _isManySearchControl = false;
            }
		}

        public bool isManySearchControl
        {
            get
            {
                return this._isManySearchControl;
            }
        }
	}
}
