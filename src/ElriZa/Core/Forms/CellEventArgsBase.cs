/*
 * Base for cell event args: it holds a cell and its grid. Column, row, indices, bound item and
 * text are derived from the cell's indices on each property read, so they follow the grid's state
 * at read time.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public abstract class CellEventArgsBase : EventArgs
	{
		private DataGridViewExBase _dgv;

		private DataGridViewCell _cell;

		public CellEventArgsBase(DataGridViewCell cell, DataGridViewExBase dgv)
		{
			_cell = cell;
			_dgv = dgv;
		}

		/// <summary>
		/// 対象のセル
		/// </summary>
		public DataGridViewCell Cell
		{
			get
			{
				return _cell;
			}
		}

		/// <summary>
		/// 対象のカラム
		/// </summary>
		public System.Windows.Forms.DataGridViewColumn Col
		{
			get
			{
				// Indexing by the cell's ColumnIndex means that a cell outside the grid (index -1)
				// makes this property and ColName throw.
				return _dgv.Columns[_cell.ColumnIndex];
			}
		}

		/// <summary>
		/// 現在のセルのColumnName
		/// </summary>
		public string ColName
		{
			get
			{
				return _dgv.Columns[Cell.ColumnIndex].Name;
			}
		}

		/// <summary>
		/// 対象のカラム
		/// </summary>
		public int ColIndex
		{
			get
			{
				return Cell.ColumnIndex;
			}
		}

		/// <summary>
		/// 現在のセルの行情報
		/// </summary>
		public DataGridViewRow Row
		{
			get
			{
				return _dgv.Rows[_cell.RowIndex];
			}
		}

		/// <summary>
		/// 現在のRowIndex
		/// </summary>
		public int RowIndex
		{
			get
			{
				return Cell.RowIndex;
			}
		}

		/// <summary>
		/// 行に結合されたデータ
		/// </summary>
		public object DataBoundItem
		{
			get
			{
				return this._dgv.Rows[this.Cell.RowIndex].DataBoundItem;
			}
		}

		/// <summary>
		/// セルの値を文字列で返す
		/// </summary>
		public string CellValueChar
		{
			get
			{
				// Null becomes an empty string, and any other value uses its ToString; for
				// example, 12 gives "12".
				if (_cell.Value == null)
				{
					return "";
				}
				else
				{
					return _cell.Value.ToString();
				}
			}
		}
	}
}
