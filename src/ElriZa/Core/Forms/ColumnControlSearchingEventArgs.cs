/*
 * Search-starting args for a grid column. It adds the column to the base's data source and dialog
 * slots, and only this assembly or subclasses may reassign the column.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class ColumnControlSearchingEventArgs : ControlSearchingEventArgs
	{
		private System.Windows.Forms.DataGridViewColumn _column;

		public ColumnControlSearchingEventArgs(System.Windows.Forms.DataGridViewColumn col)
			: base()
		{
			_column = null;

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
	}
}
