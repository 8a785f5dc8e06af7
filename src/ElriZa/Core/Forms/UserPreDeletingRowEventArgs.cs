/*
 * Raised with the row about to be deleted. Cancel starts false, and a receiver sets it true to ask
 * that the deletion not happen. The row itself is read-only.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class UserPreDeletingRowEventArgs : EventArgs
	{
		private DataGridViewRow _row;

        private bool _cancel;

		public UserPreDeletingRowEventArgs(DataGridViewRow row)
		{
            this._cancel = false;

            this._row = row;
		}

		public DataGridViewRow Row
		{
			get
			{
				return this._row;
            }
		}

        public bool Cancel
        {
            get
            {
                return this._cancel;
            }
            set
            {
                this._cancel = value;
            }
        }
	}
}
