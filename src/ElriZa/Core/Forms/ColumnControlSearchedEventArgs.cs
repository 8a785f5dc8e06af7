/*
 * Search-finished args for a grid column. The base copies the search outcome from the window
 * parameters, and this class adds the column, which only this assembly or subclasses may reassign.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class ColumnControlSearchedEventArgs : ControlSearchedEventArgs
	{
		private System.Windows.Forms.DataGridViewColumn _column;

		public ColumnControlSearchedEventArgs(System.Windows.Forms.DataGridViewColumn col, EasySearchWindowParams param)
			: base(param)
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
