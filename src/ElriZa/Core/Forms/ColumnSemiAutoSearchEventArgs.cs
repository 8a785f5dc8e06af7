/*
 * Semi-auto search args for a grid column. The base holds the parameter entity and the result
 * list, and this class adds the column, which only this assembly or subclasses may reassign.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class ColumnSemiAutoSearchEventArgs : SemiAutoSearchEventArgs
	{
		private System.Windows.Forms.DataGridViewColumn _column;

		public ColumnSemiAutoSearchEventArgs(object paramEntity, System.Windows.Forms.DataGridViewColumn col)
			: base(paramEntity)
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
