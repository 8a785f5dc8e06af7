/*
 * Pairs the cell ending edit with its value as text. Both properties are writable, so a receiver
 * can replace the text or point at another cell. Like the begin-edit args, the class does not
 * derive from EventArgs.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class UserFormatCellEndEditEventArgs
	{
		private string _cellValue;
        private DataGridViewCell _cell;

		public UserFormatCellEndEditEventArgs(DataGridViewCell cell,string cellValue)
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
                this._cell=value;
            }
        }
	}
}
