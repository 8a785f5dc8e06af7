/*
 * Gives the cell entering edit and its value as text. Both are writable, so a receiver may swap in
 * different text or even another cell. The class does not derive from EventArgs.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class UserFormatCellBeginEditEventArgs
	{
		private string _cellValue;

		private DataGridViewCell _cell;

		public UserFormatCellBeginEditEventArgs(DataGridViewCell cell, string cellValue)
		{
			_cellValue = null;
			_cell = null;

			this._cell = cell;

			this._cellValue = cellValue;
		}

		public string CellValue
		{
			get
			{
				return this._cellValue;
			}
			set
			{
				this._cellValue = value;
			}
		}

		public DataGridViewCell Cell
		{
			get
			{
				return this._cell;
			}
			set
			{
				this._cell = value;
			}
		}
	}
}
