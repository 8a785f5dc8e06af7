/*
 * Holds the private helpers behind the extended grid's validation, auto-formatting, Enter/Tab
 * navigation and error bookkeeping. MyDupeCheck and MyMustCheckForCheckBox scan rows and report
 * failures through SetGridErrorItem. AutoFormatEnter strips display formatting when a text cell
 * begins editing, and AutoFormatLeave reapplies it when editing ends. SetMaxLengthBeginEdit and
 * SetMaxLengthEndEdit work as a pair that narrows and then restores a numeric column's input
 * length. MySelectMoveCell walks cells with the IndexInc or IndexDec counters. The error
 * dictionaries _cellErrorInfoList, _rowErrorInfoList and _gridErrorInfo are shared with the
 * clearing helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.My;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms
{
	public partial class DataGridViewExBase : DataGridView, IControlClear, IUserModified
	{
		/// <summary>
		/// Handler signatures for the grid's events; of these, the helpers below raise only
		/// UserFormatCellBeginEdit, UserFormatCellEndEdit, UserRowSelect and CellUserEditError.
		/// </summary>
		public delegate void GridBeginErrorCheckingEventHandler(object sender, GridBeginErrorCheckingEventArgs e);

		public delegate void GridBeginErrorCheckedEventHandler(object sender, GridBeginErrorCheckedEventArgs e);

		public delegate void GridEndErrorCheckingEventHandler(object sender, GridEndErrorCheckingEventArgs e);

		public delegate void GridEndErrorCheckedEventHandler(object sender, GridEndErrorCheckedEventArgs e);

		public delegate void RowErrorCheckingEventHandler(object sender, RowErrorCheckingEventArgs e);

		public delegate void RowErrorCheckedEventHandler(object sender, RowErrorCheckedEventArgs e);

		public delegate void CellErrorCheckingEventHandler(object sender, CellErrorCheckingEventArgs e);

		public delegate void CellErrorCheckedEventHandler(object sender, CellErrorCheckedEventArgs e);

		public delegate void CellUserEditErrorEventHandler(object sender, CellUserEditErrorEventArgs e);

		public delegate void ColumnUserControlSearchEventHandler(object sender, ColumnUserControlSearchEventArgs e);

		public delegate void ColumnSemiAutoSearchEventHandler(object sender, ColumnSemiAutoSearchEventArgs e);

		public delegate void ColumnControlSearchingEventHandler(object sender, ColumnControlSearchingEventArgs e);

		public delegate void ColumnControlSearchedEventHandler(object sender, ColumnControlSearchedEventArgs e);

		public delegate void UserRowSelectEventHandler(object sender, UserRowSelectEventArgs e);

		public delegate void UserFormatCellBeginEditEventHandler(object sender, UserFormatCellBeginEditEventArgs e);

		public delegate void UserFormatCellEndEditEventHandler(object sender, UserFormatCellEndEditEventArgs e);

		public delegate void UserPreDeletingRowEventHandler(object sender, UserPreDeletingRowEventArgs e);

		public enum DeleteEmptyRowsType
		{
			None,
			ForErrorCheckAll
		}

		public enum DrawHeaderSeqList
		{
			None,
			RowNumber,
			RowNumberUnFormat
		}

		/// <summary>
		/// Drives MySelectMoveCell: Right steps columns and carries into rows, Bottom steps only
		/// rows in the same column, and BottomRight steps rows and carries into columns. More
		/// variants keep wrapping until the start cell comes back; NextControl variants pass focus
		/// to the next form control once the last cell is passed.
		/// </summary>
		public enum CellMoveModeType
		{
			GridDefault,
			NoMove,
			EnterRight,
			EnterRightMore,
			EnterRightNextControl,
			EnterBottom,
			EnterBottomMore,
			EnterBottomNextControl,
			EnterBottomRight,
			EnterBottomRightMore,
			EnterBottomRightNextControl
		}

		protected internal enum GridDataExportTypeList
		{
			Csv,
			Xls
		}

		/// <summary>
		/// Moves an index by ref within 0..max and returns false when it wrapped, so the caller can
		/// carry the step into the other axis.
		/// </summary>
		private delegate bool CellCounter(ref int val, int max);

		/// <summary>
		/// IsDupeInput lists key groups separated by '|' and column names separated by ','. For
		/// example, "A,B|C" checks the pair A+B and then C on its own. Returns true when the
		/// setting is empty or no visible row repeats a key; each duplicate adds a grid error.
		/// </summary>
		private bool MyDupeCheck()
		{
			bool result;
			if (IsDupeInput.Length == 0)
			{
				result = true;
			}
			else
			{
				// Parses the setting into one list of column names per key group before any rows
				// are read.
				List<List<string>> list = new List<List<string>>();
				string[] array = IsDupeInput.Split(Conversions.ToChar("|"));
				int num = checked(array.Count() - 1);
				int num2 = 0;
				while (true)
				{
					int num3 = num2;
					int num4 = num;
					if (num3 > num4)
					{
						break;
					}
					List<string> list2 = new List<string>();
					string[] array2 = array[num2].Split(Conversions.ToChar(","));
					int num5 = checked(array2.Count() - 1);
					int num6 = 0;
					while (true)
					{
						int num7 = num6;
						int num8 = num5;
						if (num7 > num8)
						{
							break;
						}
						list2.Add(array2[num6]);
						num6 = checked(num6 + 1);
					}
					list.Add(list2);
					num2 = checked(num2 + 1);
				}
				bool flag = false;
				List<List<string>>.Enumerator enumerator = list.GetEnumerator();
				while (enumerator.MoveNext())
				{
					List<string> current = enumerator.Current;
					// A fresh dictionary per group maps each key to the index of the row where it
					// was first seen.
					Dictionary<string, int> dictionary = new Dictionary<string, int>();
					int num9 = checked(RowCount - 1);
					int num10 = 0;
					while (true)
					{
						int num11 = num10;
						int num12 = num9;
						if (num11 > num12)
						{
							break;
						}
						// The new-row placeholder and hidden rows are left out of the comparison.
						if (!Rows[num10].IsNewRow && Rows[num10].Visible)
						{
							StringBuilder stringBuilder = new StringBuilder();
							bool flag2 = true;
							List<string>.Enumerator enumerator2 = current.GetEnumerator();
							while (enumerator2.MoveNext())
							{
								string current2 = enumerator2.Current;
								// flag2 stays true only when every column of the group is empty
								// for this row.
								if (get_ItemStr(current2, num10).Length > 0)
								{
									flag2 = false;
								}
								stringBuilder.Append(get_ItemStr(current2, num10));
								// A tab and '|' follow every part, so values "1"+"2x" give a
								// different key from "12"+"x".
								stringBuilder.Append(Conversions.ToString('\t')).Append("|");
							}
							// Rows whose key columns are all empty are checked only when
							// _isDupeInputNullError is set.
							if (_isDupeInputNullError || !flag2)
							{
								if (dictionary.ContainsKey(stringBuilder.ToString()))
								{
									flag = true;
									StringBuilder stringBuilder2 = new StringBuilder();
									int num13 = checked(current.Count - 1);
									int num14 = 0;
									while (true)
									{
										int num15 = num14;
										int num16 = num13;
										if (num15 > num16)
										{
											break;
										}
										// Group entries are used as column names here, so they
										// must match Columns names exactly.
										stringBuilder2.Append(Columns[current[num14]].HeaderText);
										if (num14 < checked(current.Count - 1))
										{
											stringBuilder2.Append("、");
										}
										num14 = checked(num14 + 1);
									}
									// Row numbers are reported 1-based. For example, if rows 0 and
									// 2 share a key, the message cites rows 1 and 3.
									SetGridErrorItem(MyForm().MyErrMessage.ErrMsgGridDupe.Replace("$param1$", stringBuilder2.ToString()).Replace("$param2$", Conversions.ToString(checked(dictionary[stringBuilder.ToString()] + 1)) + "行目、" + Conversions.ToString(checked(num10 + 1)) + "行目"));
								}
								else
								{
									// Only the first occurrence is stored, so a third copy is also
									// reported against that first row.
									dictionary.Add(stringBuilder.ToString(), num10);
								}
							}
						}
						num10 = checked(num10 + 1);
					}
				}
				result = !flag;
			}
			return result;
		}

		/// <summary>
		/// Each visible check-box column with IsMustCheck needs at least one checked non-new row,
		/// hidden rows included. Every column that fails adds its own grid error. An empty grid
		/// passes.
		/// </summary>
		private bool MyMustCheckForCheckBox()
		{
			bool result;
			if (RowCount == 0)
			{
				result = true;
			}
			else
			{
				bool flag = false;
				int num = checked(Columns.Count - 1);
				int num2 = 0;
				while (true)
				{
					int num3 = num2;
					int num4 = num;
					if (num3 > num4)
					{
						break;
					}
					if (Columns[num2] is DataGridViewCheckBoxColumnExBase && Columns[num2].Visible && ((DataGridViewCheckBoxColumnExBase)Columns[num2]).IsMustCheck)
					{
						bool flag2 = false;
						int num5 = checked(Rows.Count - 1);
						int num6 = 0;
						while (true)
						{
							int num7 = num6;
							int num8 = num5;
							if (num7 > num8)
							{
								break;
							}
							// The first checked row is enough, so the scan of this column stops
							// there.
							if (!Rows[num6].IsNewRow && Conversions.ToBoolean(base[num2, num6].FormattedValue))
							{
								flag2 = true;
								break;
							}
							num6 = checked(num6 + 1);
						}
						if (!flag2)
						{
							flag = true;
							SetGridErrorItem("選択項目(チェックボックス)が１つも選択(チェック)されていません。項目を選択してください。");
						}
					}
					num2 = checked(num2 + 1);
				}
				if (flag)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Runs when editing starts and undoes what AutoFormatLeave added, so the user edits the
		/// bare value. Null or empty values are left alone.
		/// </summary>
		private void AutoFormatEnter(DataGridViewTextBoxColumnExBase colText, int col, int row)
		{
			if (colText.IsAutoFormat != DataGridViewTextBoxColumnExBase.AutoFormatList.None && base[col, row].Value != null && ((string)base[col, row].Value).Length != 0)
			{
				string text = (string)base[col, row].Value;
				switch (colText.IsAutoFormat)
				{
				case DataGridViewTextBoxColumnExBase.AutoFormatList.PadZero:
					// Leading zeros are dropped, but the last character is kept. For example,
					// "000120" becomes "120" and "0000" becomes "0", not an empty string.
					if (SharedCheck.IsNumber(text) && text.Length > 1)
					{
						base[col, row].Value = text.Substring(0, checked(text.Length - 1)).TrimStart(Conversions.ToChar("0")) + text.Substring(checked(text.Length - 1));
					}
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYYYYMMDD:
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYYYYMM:
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYYMMDD:
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateMMDD:
					// Slashes are removed so the user edits plain digits.
					base[col, row].Value = (object)text.Replace("/", "");
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.PadRightSpace:
				case DataGridViewTextBoxColumnExBase.AutoFormatList.TrimStartPadRightSpace:
					// Trailing padding spaces are trimmed, but the first character is kept, so "AB
					// " becomes "AB" and an all-space value remains a single space.
					if (text.Length > 1)
					{
						base[col, row].Value = text.Substring(0, 1) + text.Substring(1).TrimEnd(Conversions.ToChar(" "));
					}
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.UserFormat:
				{
					UserFormatCellBeginEditEventArgs t = new UserFormatCellBeginEditEventArgs(base[col, row], text);
					UserFormatCellBeginEditEventHandler userFormatCellBeginEditEvent = UserFormatCellBeginEditEvent;
					if (userFormatCellBeginEditEvent != null)
					{
						userFormatCellBeginEditEvent(this, t);
					}
					// Whatever CellValue holds after the handlers run is written back to the cell.
					base[col, row].Value = t.CellValue;
					break;
				}
				}
			}
		}

		/// <summary>
		/// Runs when editing ends and applies the column's display format to a non-empty value. It
		/// is the counterpart of AutoFormatEnter.
		/// </summary>
		private void AutoFormatLeave(DataGridViewTextBoxColumnExBase colText, int col, int row)
		{
			if (colText.IsAutoFormat != DataGridViewTextBoxColumnExBase.AutoFormatList.None && base[col, row].Value != null && ((string)base[col, row].Value).Length != 0)
			{
				string text = (string)base[col, row].Value;
				switch (colText.IsAutoFormat)
				{
				case DataGridViewTextBoxColumnExBase.AutoFormatList.PadZero:
					if (SharedCheck.IsNumber(text))
					{
						// Pads numbers to the column's MaxInputLength; with a length of 5, "12"
						// becomes "00012". Non-numeric text is left unchanged.
						base[col, row].Value = (object)text.PadLeft(colText.MaxInputLength, Conversions.ToChar("0"));
					}
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYYYYMMDD:
					if ((text.Length == 2 || text.Length == 4) && colText.IsShortCutInput)
					{
						// With IsShortCutInput, 2 digits are taken as the day and prefixed with
						// the current year and month. 4 digits are taken as month and day and
						// prefixed with the current year.
						text = DateAndTime.Now.ToString("yyyyMMdd").Substring(0, checked(8 - text.Length)) + text;
					}
					base[col, row].Value = (object)SharedFormat.DateYmdF(text);
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYYYYMM:
					if (text.Length == 2 && colText.IsShortCutInput)
					{
						// Two typed digits are taken as the month within the current year.
						text = DateAndTime.Now.ToString("yyyy") + text;
					}
					base[col, row].Value = (object)SharedFormat.DateYmF(text);
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYYMMDD:
					if ((text.Length == 2 || text.Length == 4) && colText.IsShortCutInput)
					{
						// Same shortcut as the eight-digit form, but built on the six-character
						// yyMMdd of today, so 6 minus the typed length gives the prefix size.
						text = DateAndTime.Now.ToString("yyMMdd").Substring(0, checked(6 - text.Length)) + text;
					}
					base[col, row].Value = (object)SharedFormat.DateSYmdF(text);
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.DateMMDD:
					if (text.Length == 2 && colText.IsShortCutInput)
					{
						// Two typed digits are taken as the day within the current month.
						text = DateAndTime.Now.ToString("MM") + text;
					}
					base[col, row].Value = (object)SharedFormat.DateMdF(text);
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.PadRightSpace:
					if (text.Length > 0)
					{
						// Pads with spaces to the column's MaxInputLength.
						base[col, row].Value = (object)text.PadRight(colText.MaxInputLength, Conversions.ToChar(" "));
					}
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.TrimStartPadRightSpace:
					if (text.Length > 0)
					{
						// Leading spaces are removed before padding.
						base[col, row].Value = (object)text.TrimStart(Conversions.ToChar(" ")).PadRight(colText.MaxInputLength, Conversions.ToChar(" "));
					}
					break;
				case DataGridViewTextBoxColumnExBase.AutoFormatList.UserFormat:
				{
					UserFormatCellEndEditEventArgs t = new UserFormatCellEndEditEventArgs(base[col, row], text);
					UserFormatCellEndEditEventHandler userFormatCellEndEditEvent = UserFormatCellEndEditEvent;
					if (userFormatCellEndEditEvent != null)
					{
						userFormatCellEndEditEvent(this, t);
					}
					base[col, row].Value = t.CellValue;
					break;
				}
				}
			}
		}

		/// <summary>
		/// Only Numeric columns are affected. The limit counts one slot for a minus sign when
		/// negatives are allowed and one for the decimal point when decimals exist, plus the
		/// integer and decimal digits. For example, 5 integer and 2 decimal digits with minus
		/// allowed gives 1+1+5+2=9.
		/// </summary>
		private void SetMaxLengthBeginEdit(DataGridViewTextBoxColumnExBase clmText, int col, int row)
		{
			int num = 0;
			switch (clmText.ErrorCheckType)
			{
			case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
			{
				if (clmText.IsNumericMinus)
				{
					num = checked(num + 1);
				}
				if (clmText.MaxNumericSyosu > 0)
				{
					num = checked(num + 1);
				}
				num = checked(num + clmText.MaxNumericSeisu);
				num = checked(num + clmText.MaxNumericSyosu);
				string itemStr = get_ItemStr(col, row);
				// The limit is raised to the current text length when that is longer.
				if (itemStr.Length > num)
				{
					clmText.MaxInputLength = itemStr.Length;
				}
				else
				{
					clmText.MaxInputLength = num;
				}
				break;
			}
			}
		}

		/// <summary>
		/// MaxInputLength belongs to the whole column, so it is raised back to 32767 after a
		/// numeric edit. Otherwise the begin-edit limit would remain for other cells of the column.
		/// </summary>
		private void SetMaxLengthEndEdit(DataGridViewTextBoxColumnExBase clmText, int col, int row)
		{
			int maxInputLength = clmText.MaxInputLength;
			switch (clmText.ErrorCheckType)
			{
			case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
				maxInputLength = 32767;
				clmText.MaxInputLength = maxInputLength;
				break;
			}
		}

		private bool MySelectNextCell(int colStart, int rowStart, CellMoveModeType move)
		{
			return MySelectMoveCell(colStart, rowStart, move, IndexInc);
		}

		private bool MySelectBackCell(int colStart, int rowStart, CellMoveModeType move)
		{
			return MySelectMoveCell(colStart, rowStart, move, IndexDec);
		}

		/// <summary>
		/// The nested loops allow at most ColumnCount×RowCount steps, so the search ends even when
		/// no cell qualifies. A cell is accepted only if its column is an IInputGridColumn with
		/// CellTabStop and IsCellEdit allows it. Modes not listed in the switch move nothing, so
		/// the start cell itself is tested.
		/// </summary>
		private bool MySelectMoveCell(int colStart, int rowStart, CellMoveModeType move, CellCounter counter)
		{
			int val = colStart;
			int val2 = rowStart;
			int max = checked(ColumnCount - 1);
			int max2 = checked(RowCount - 1);
			bool result = false;
			int columnCount = ColumnCount;
			int num = 1;
			while (true)
			{
				int num2 = num;
				int num3 = columnCount;
				if (num2 > num3)
				{
					break;
				}
				int rowCount = RowCount;
				int num4 = 1;
				while (true)
				{
					int num5 = num4;
					int num6 = rowCount;
					if (num5 > num6)
					{
						break;
					}
					switch (move)
					{
					case CellMoveModeType.EnterRight:
						// The row counter runs only after the column wraps. For example, on 3
						// columns, moving forward from (2,0) wraps to column 0 and steps to row 1.
						if (!counter(ref val, max) && !counter(ref val2, max2))
						{
							return false;
						}
						break;
					case CellMoveModeType.EnterRightMore:
						if (!counter(ref val, max))
						{
							// The row wrap result is ignored, so the walk keeps circling the grid
							// until it reaches the start cell again or the step budget runs out.
							counter(ref val2, max2);
							if (val == colStart & val2 == rowStart)
							{
								return false;
							}
						}
						break;
					case CellMoveModeType.EnterRightNextControl:
						if (!counter(ref val, max) && !counter(ref val2, max2))
						{
							return FindForm().SelectNextControl(this, true, true, true, true);
						}
						break;
					case CellMoveModeType.EnterBottom:
						if (!counter(ref val2, max2))
						{
							return false;
						}
						break;
					case CellMoveModeType.EnterBottomMore:
						// Only the row moves, wrapping within the same column, until it returns to
						// the starting row.
						counter(ref val2, max2);
						if (val == colStart & val2 == rowStart)
						{
							return false;
						}
						break;
					case CellMoveModeType.EnterBottomNextControl:
						if (!counter(ref val2, max2))
						{
							return FindForm().SelectNextControl(this, true, true, true, true);
						}
						break;
					case CellMoveModeType.EnterBottomRight:
						// Rows are stepped first and carry into columns, which is the reverse of
						// EnterRight.
						if (!counter(ref val2, max2) && !counter(ref val, max))
						{
							return false;
						}
						break;
					case CellMoveModeType.EnterBottomRightMore:
						if (!counter(ref val2, max2))
						{
							counter(ref val, max);
							if (val == colStart & val2 == rowStart)
							{
								return false;
							}
						}
						break;
					case CellMoveModeType.EnterBottomRightNextControl:
						if (!counter(ref val2, max2) && !counter(ref val, max))
						{
							return FindForm().SelectNextControl(this, true, true, true, true);
						}
						break;
					}
					// result is reused as the tab-stop flag for the candidate cell.
					result = false;
					if (Columns[val] is IInputGridColumn)
					{
						result = ((IInputGridColumn)Columns[val]).CellTabStop;
					}
					if (IsCellEdit(val, val2) & result)
					{
						// If setting CurrentCell throws, the move fails and the method returns
						// false.
						try
						{
							CurrentCell = base[val, val2];
						}
						catch (Exception)
						{
							return false;
						}
						return true;
					}
					num4 = checked(num4 + 1);
				}
				num = checked(num + 1);
			}
			return false;
		}

		/// <summary>
		/// Wraps to 0 past max. For example, with max 4, val 4 becomes 0 and the result is false.
		/// </summary>
		private bool IndexInc(ref int val, int max)
		{
			val = checked(val + 1);
			bool result;
			if (val > max)
			{
				val = 0;
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Wraps to max below 0. For example, val 0 becomes max and the result is false.
		/// </summary>
		private bool IndexDec(ref int val, int max)
		{
			val = checked(val - 1);
			bool result;
			if (val < 0)
			{
				val = max;
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Error messages, the error provider and search-key settings are all read from the
		/// FormExBase that hosts the grid.
		/// </summary>
		private FormExBase MyForm()
		{
			return (FormExBase)FindForm();
		}

		/// <summary>
		/// Both the stored error info and the visible error text are cleared.
		/// </summary>
		private void ClearCellErrorItem(DataGridViewCell cell)
		{
			if (_cellErrorInfoList.ContainsKey(cell))
			{
				_cellErrorInfoList.Remove(cell);
			}
			cell.ErrorText = "";
		}

		private void ClearRowErrorItem(DataGridViewRow row)
		{
			if (_rowErrorInfoList.ContainsKey(row))
			{
				_rowErrorInfoList.Remove(row);
			}
			row.ErrorText = "";
		}

		/// <summary>
		/// The dictionaries are replaced with new instances. The grid-level error, the form's error
		/// provider text and the error text of every non-new row and its cells are then blanked.
		/// </summary>
		private void ClearAllErrorItem()
		{
			_cellErrorInfoList = new Dictionary<DataGridViewCell, InputErrorInfo>();
			_rowErrorInfoList = new Dictionary<DataGridViewRow, InputErrorInfo>();
			_gridErrorInfo = new InputErrorInfo();
			MyForm().MyErrProvider.SetError(this, "");
			int num = checked(RowCount - 1);
			int num2 = 0;
			while (true)
			{
				int num3 = num2;
				int num4 = num;
				if (num3 > num4)
				{
					break;
				}
				if (!Rows[num2].IsNewRow)
				{
					Rows[num2].ErrorText = "";
					int num5 = checked(Columns.Count - 1);
					int num6 = 0;
					while (true)
					{
						int num7 = num6;
						int num8 = num5;
						if (num7 > num8)
						{
							break;
						}
						base[num6, num2].ErrorText = "";
						num6 = checked(num6 + 1);
					}
				}
				num2 = checked(num2 + 1);
			}
		}

		/// <summary>
		/// When the data source changes, combo text is refreshed, check-box colours are redrawn and
		/// the top cell is selected, in that order.
		/// </summary>
		private void BindingSourceDataSourceChanged(object sender, EventArgs e)
		{
			ExcuteCellLinkTextToComboRefresh();
			DrawCheckBoxBackColor();
			SelectTopCell();
		}

		/// <summary>
		/// True only for key code 13 with neither Ctrl nor Alt held; Shift does not block it.
		/// </summary>
		private bool IsMustEnterKeyProcess(int keyCode)
		{
			bool result;
			if (My.MyProject.Computer.Keyboard.CtrlKeyDown || My.MyProject.Computer.Keyboard.AltKeyDown)
			{
				result = false;
			}
			else if (keyCode != 13)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// The grid handles Tab itself only when StandardTab is off, _isAutomaticTabKey is on, Ctrl
		/// and Alt are up and the key code is 9.
		/// </summary>
		private bool IsMustTabKeyProcess(int keyCode)
		{
			bool result;
			if (StandardTab)
			{
				result = false;
			}
			else if (!_isAutomaticTabKey)
			{
				result = false;
			}
			else if (My.MyProject.Computer.Keyboard.CtrlKeyDown || My.MyProject.Computer.Keyboard.AltKeyDown)
			{
				result = false;
			}
			else if (keyCode != 9)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Every modifier must match the form's setting exactly. If only Ctrl is configured, the
		/// search key pressed without Ctrl, or with Ctrl+Shift, returns false.
		/// </summary>
		private bool IsMustControlSearch(IControlSearch iSearch, Keys keyDownChar)
		{
			bool result;
			if (iSearch.ControlSearchMode == ControlSearchModeList.None)
			{
				result = false;
			}
			else
			{
				FormExBase formExBase = MyForm();
				if (My.MyProject.Computer.Keyboard.CtrlKeyDown != formExBase.ControlSearchUseCtrlKey)
				{
					result = false;
				}
				else if (My.MyProject.Computer.Keyboard.AltKeyDown != formExBase.ControlSearchUseAltKey)
				{
					result = false;
				}
				else if (My.MyProject.Computer.Keyboard.ShiftKeyDown != formExBase.ControlSearchUseShiftKey)
				{
					result = false;
				}
				else if (keyDownChar != formExBase.ControlSearchKey)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the names of visible, editable columns of the three extended column types, in
		/// column order.
		/// </summary>
		private List<string> GetModifiedTargetColumn()
		{
			List<string> list = new List<string>();
			int num = checked(Columns.Count - 1);
			int num2 = 0;
			while (true)
			{
				int num3 = num2;
				int num4 = num;
				if (num3 > num4)
				{
					break;
				}
				System.Windows.Forms.DataGridViewColumn column = Columns[num2];
				if (!column.ReadOnly && column.Visible && (column is DataGridViewTextBoxColumnExBase || column is DataGridViewComboBoxColumnExBase || column is DataGridViewCheckBoxColumnExBase))
				{
					list.Add(column.Name);
				}
				num2 = checked(num2 + 1);
			}
			return list;
		}

		private void RaiseUserRowSelectEvent(int row)
		{
			// The event fires only when the grid has rows and a current cell.
			if (Rows.Count >= 1 && CurrentCell != null)
			{
				UserRowSelectEventArgs e = new UserRowSelectEventArgs(Rows[row]);
				UserRowSelectEventHandler userRowSelectEvent = UserRowSelectEvent;
				if (userRowSelectEvent != null)
				{
					userRowSelectEvent(this, e);
				}
			}
		}

		/// <summary>
		/// Returns false only when confirmation is enabled and the user answers No. With
		/// confirmation off, deletion always proceeds.
		/// </summary>
		private bool RowDeleteMsg()
		{
			bool result;
			if (_isRowDeleteMsg && MessageBoxExBase.ShowQues("指定された行を削除してもよろしいですか？", !_isRowDeleteMsgBtnYes) == DialogResult.No)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Commits the pending edit and then validates the current cell. Returns true when the edit
		/// passes, and false after a failed check.
		/// </summary>
		private bool DoCheckUserEdit(object cellValue)
		{
			bool result;
			try
			{
				// _isDoCheckAction marks the commit as coming from this check, and finally resets
				// it even when EndEdit throws.
				_isDoCheckAction = true;
				EndEdit();
			}
			catch (InvalidOperationException)
			{
				// An InvalidOperationException from EndEdit is treated as a pass.
				return true;
			}
			finally
			{
				_isDoCheckAction = false;
			}
			// Validation runs here only when IsDoCheckCellEndEdit is off and the check mode is
			// AllCheck. Combo cells are checked against the value passed in rather than
			// CurrentCell.Value.
			if (!IsDoCheckCellEndEdit && _runErrorCheck == ControlErrorCheckMode.AllCheck && !ErrorCheckCell(CurrentCellAddress.X, CurrentCellAddress.Y, CurrentCell is DataGridViewComboBoxCell ? cellValue : CurrentCell.Value, true))
			{
				CellUserEditErrorEventArgs e = new CellUserEditErrorEventArgs(CurrentCell, true);
				CellUserEditErrorEventHandler cellUserEditErrorEvent = CellUserEditErrorEvent;
				if (cellUserEditErrorEvent != null)
				{
					cellUserEditErrorEvent(this, e);
				}
				result = false;
			}
			else if (this[CurrentCell])
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
	}
}
