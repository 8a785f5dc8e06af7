/*
 * Event args naming the cell whose user edit failed and whether to show an error popup; both are
 * fixed at construction.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class CellUserEditErrorEventArgs : EventArgs
	{
		private DataGridViewCell _cell;

		private bool _isShowErrorPopup;

		public CellUserEditErrorEventArgs(DataGridViewCell cell)
		{
			_isShowErrorPopup = true;
			this._cell = cell;
			this._isShowErrorPopup = true;
		}

		/// <summary>
		/// The one-argument constructor always requests the popup, while this one lets the caller
		/// turn it off.
		/// </summary>
		public CellUserEditErrorEventArgs(DataGridViewCell cell, bool isPopup)
		{
			_isShowErrorPopup = true;
			this._cell = cell;
			this._isShowErrorPopup = isPopup;
		}

		public DataGridViewCell Cell
		{
			get
			{
				return this._cell;
			}
		}

		public bool IsShowErrorPopup
		{
			get
			{
				return this._isShowErrorPopup;
			}
		}
	}
}
