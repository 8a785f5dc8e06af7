/*
 * Read-only carrier of the row the user selected, exposed through the lowercase selectedRow
 * property.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class UserRowSelectEventArgs : EventArgs
	{
		private DataGridViewRow _selectedRow;

		public UserRowSelectEventArgs(DataGridViewRow selectedRow)
		{
			this._selectedRow = selectedRow;
		}

		public DataGridViewRow selectedRow
		{
			get
			{
				return this._selectedRow;
			}
		}
	}
}
