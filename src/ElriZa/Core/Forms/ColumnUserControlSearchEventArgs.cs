using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	/// <summary>
	/// Holds a grid column for a search done by a user control, with a Cancel flag starting false
	/// and a SearchValue starting null that any receiver may set. The column can be reassigned only
	/// within this assembly or by subclasses, and the class does not derive from EventArgs.
	/// </summary>
	public class ColumnUserControlSearchEventArgs
	{
		private System.Windows.Forms.DataGridViewColumn _column;

		private bool _cancel;

		private object _searchValue;

		public ColumnUserControlSearchEventArgs(System.Windows.Forms.DataGridViewColumn col)
		{
			_column = null;

			this._cancel = false;

			this._searchValue = null;

			this._column = col;
		}

		public System.Windows.Forms.DataGridViewColumn Column
		{
			get
			{
				return this._column;
			}
			protected internal set
			{
				this._column = value;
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

		public object SearchValue
		{
			get
			{
				return this._searchValue;
			}
			set
			{
				_searchValue = value;
			}
		}
	}
}
