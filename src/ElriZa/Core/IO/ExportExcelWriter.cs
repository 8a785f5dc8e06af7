/*
 * Exports a two-dimensional grid of values to an Excel workbook through late-bound COM automation.
 * OutPutExcel starts Excel and either adds a new workbook or opens filePath and finds the named
 * sheet. It then copies the List<ArrayList> into an object[,], assigns that array to one range and
 * saves. The COM references live in fields shared with SetReadWorksheet and DisposeCom, and the
 * finally block of OutPutExcel releases them and quits Excel, so every call starts its own Excel
 * instance.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Norroto.ElriZa.Core.IO
{
	public class ExportExcelWriter : ExportDataWriter
	{
		private enum SheetFormat
		{
			Normal,

			Moji,

			Other
		}

		private object _excelApplication;

		private object _excelWorkbooks;

		private object _excelWorkbook;

		private object _excelWorksheets;

		private object _excelWorksheet;

		private object _excelRange;

		private object _excelCell1;

		private object _excelCell2;

		public ExportExcelWriter()
		{
			this._excelApplication = null;
			this._excelWorkbooks = null;
			this._excelWorkbook = null;
			this._excelWorksheets = null;
			this._excelWorksheet = null;
			this._excelRange = null;
			this._excelCell1 = null;
			this._excelCell2 = null;
		}

		/// <summary>
		/// Writes to a sheet named sheet1. When writing to an existing file, that sheet must exist
		/// or an exception is thrown.
		/// </summary>
		public bool OutPutExcel(string filePath, List<ArrayList> workList, bool isSaveNewFile)
		{
			this.OutPutExcel(filePath, workList, isSaveNewFile, "sheet1");
			bool result = false;
			return result;
		}

		public bool OutPutExcel(string filePath, List<ArrayList> workList, bool isSaveNewFile, string sheetName)
		{
			try
			{
				// Type.GetTypeFromProgID returns null when Excel is not registered, and
				// CreateInstance then throws before any field is set.
				this._excelApplication = RuntimeHelpers.GetObjectValue(Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application")));
				// With alerts off, Excel does not show confirmation dialogs, such as the one for
				// overwriting an existing file on SaveAs, that would block this unattended call.
				NewLateBinding.LateSet(this._excelApplication, null, "DisplayAlerts", new object[]
				{
					false
				}, null, null);
				this._excelWorkbooks = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelApplication, null, "Workbooks", new object[0], null, null, null));
				// The version string is converted to a decimal, so 12.0 gives 12. This value later
				// chooses the save format.
				decimal version = Conversions.ToDecimal(NewLateBinding.LateGet(this._excelApplication, null, "version", new object[0], null, null, null).ToString());
				if (isSaveNewFile)
				{
					this._excelWorkbook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorkbooks, null, "add", new object[0], null, null, null));
					this._excelWorksheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorkbook, null, "Worksheets", new object[0], null, null, null));
					this._excelWorksheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheets, null, "Item", new object[]
					{
					1
					}, null, null, null));
					NewLateBinding.LateSet(this._excelWorksheet, null, "name", new object[]
					{
					sheetName
					}, null, null);
				}
				else
				{
					this._excelWorkbook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorkbooks, null, "Open", new object[]
					{
					filePath
					}, null, null, null));
					this._excelWorksheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorkbook, null, "Worksheets", new object[0], null, null, null));
					// Sets _excelWorksheet to the sheet with exactly this name, or throws. The
					// finally block still releases whatever was obtained.
					this.SetReadWorksheet(sheetName);
				}
				// The first row fixes the column count. An empty workList makes First throw, and a
				// shorter later row makes the ArrayList indexer throw. For 3 rows of 4 values the
				// array is [3,4].
				int rowCount = workList.Count;
				int columnCount = workList.First<ArrayList>().Count;
				object[,] values = new object[checked(rowCount - 1) + 1, checked(columnCount - 1) + 1];
				int lastRow = checked(rowCount - 1);
				for (int i = 0; i <= lastRow; i = checked(i + 1))
				{
					int lastColumn = checked(columnCount - 1);
					for (int j = 0; j <= lastColumn; j = checked(j + 1))
					{
						values[i, j] = RuntimeHelpers.GetObjectValue(workList[i][j]);
					}
				}
				// Cells(1,1) and Cells(rowCount,columnCount) are the corners of the range, so 3
				// rows of 4 values cover A1:D3.
				this._excelCell1 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheet, null, "cells", new object[]
				{
					1,
					1
				}, null, null, null));
				this._excelCell2 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheet, null, "cells", new object[]
				{
					rowCount,
					columnCount
				}, null, null, null));
				this._excelRange = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheet, null, "Range", new object[]
				{
					this._excelCell1,
					this._excelCell2
				}, null, null, null));
				// The text format @ is set before the values are written, so Excel keeps them as
				// entered: 007 stays 007 instead of becoming the number 7.
				NewLateBinding.LateSet(this._excelRange, null, "NumberFormatLocal", new object[]
				{
					"@"
				}, null, null);
				this.DisposeComObject(ref this._excelCell1);
				this.DisposeComObject(ref this._excelCell2);
				// Assigning the whole array to Value writes every cell in one COM call instead of
				// one call per cell.
				NewLateBinding.LateSet(this._excelRange, null, "Value", new object[]
				{
					values
				}, null, null);
				if (isSaveNewFile)
				{
					// Version 12 or later saves with one file-format argument, and older versions
					// with another.
					if (decimal.Compare(version, new decimal(12)) >= 0)
					{
						NewLateBinding.LateCall(this._excelWorkbook, null, "saveas", new object[]
						{
							filePath,
							56
						}, null, null, null, true);
					}
					else
					{
						NewLateBinding.LateCall(this._excelWorkbook, null, "saveas", new object[]
						{
							filePath,
							43
						}, null, null, null, true);
					}
				}
				else
				{
					NewLateBinding.LateCall(this._excelWorkbook, null, "save", new object[0], null, null, null, true);
				}
			}
			finally
			{
				// Closes the workbook without saving again, quits Excel and nulls every COM field,
				// whether or not the save succeeded.
				this.Dispose();
			}
			bool result = false;
			return result;
		}

		/// <summary>
		/// COM collections are 1-based, so the loop runs from 1 to Count, and each sheet object is
		/// released right after its name is read. _excelWorksheets must already be set.
		/// </summary>
		private List<string> GetWorksheetNames(string fpath)
		{
			List<string> list = new List<string>();
			object releaseCom = null;
			try
			{
				int count = Conversions.ToInteger(NewLateBinding.LateGet(this._excelWorksheets, null, "Count", new object[0], null, null, null));
				for (int index = 1; index <= count; index = checked(index + 1))
				{
					releaseCom = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheets, null, "Item", new object[]
					{
						index
					}, null, null, null));
					string item = Conversions.ToString(NewLateBinding.LateGet(releaseCom, null, "Name", new object[0], null, null, null));
					this.DisposeComObject(ref releaseCom);
					list.Add(item);
				}
			}
			finally
			{
				this.DisposeComObject(ref releaseCom);
			}
			return list;
		}

		/// <summary>
		/// Compares names with Operators.CompareString in binary mode, so a match must be exact,
		/// including case. The temporary reference is released before the comparison, so on a match
		/// the sheet is fetched again by index to keep in _excelWorksheet. If no sheet matches, the
		/// loop ends and an exception naming the sheet is thrown.
		/// </summary>
		private void SetReadWorksheet(string readSName)
		{
			object releaseCom = null;
			try
			{
				int count = Conversions.ToInteger(NewLateBinding.LateGet(this._excelWorksheets, null, "Count", new object[0], null, null, null));
				for (int index = 1; index <= count; index = checked(index + 1))
				{
					releaseCom = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheets, null, "Item", new object[]
					{
						index
					}, null, null, null));
					string sheetName = Conversions.ToString(NewLateBinding.LateGet(releaseCom, null, "Name", new object[0], null, null, null));
					this.DisposeComObject(ref releaseCom);
					if (Operators.CompareString(sheetName, readSName, false) == 0)
					{
						this._excelWorksheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheets, null, "Item", new object[]
						{
							index
						}, null, null, null));
						return;
					}
				}
			}
			finally
			{
				this.DisposeComObject(ref releaseCom);
			}
			throw new Exception("指定されたエクセルシート名 [ " + readSName + " ] が存在しません。");
		}

		/// <summary>
		/// Runs the same exact, case-sensitive scan as SetReadWorksheet, but returns the 1-based
		/// index of the match instead of keeping the sheet. It throws the same exception when no
		/// sheet matches.
		/// </summary>
		private int GetWorksheetIndex(string readSName)
		{
			object releaseCom = null;
			try
			{
				int count = Conversions.ToInteger(NewLateBinding.LateGet(this._excelWorksheets, null, "Count", new object[0], null, null, null));
				for (int index = 1; index <= count; index = checked(index + 1))
				{
					releaseCom = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._excelWorksheets, null, "Item", new object[]
					{
						index
					}, null, null, null));
					string sheetName = Conversions.ToString(NewLateBinding.LateGet(releaseCom, null, "Name", new object[0], null, null, null));
					this.DisposeComObject(ref releaseCom);
					if (Operators.CompareString(sheetName, readSName, false) == 0)
					{
						return index;
					}
				}
			}
			finally
			{
				this.DisposeComObject(ref releaseCom);
			}
			throw new Exception("指定されたエクセルシート名 [ " + readSName + " ] が存在しません。");
		}

		/// <summary>
		/// The base Dispose in the finally block runs even if releasing objects or quitting Excel
		/// throws.
		/// </summary>
		public override void Dispose()
		{
			try
			{
				this.DisposeCom();
			}
			finally
			{
				base.Dispose();
			}
		}

		/// <summary>
		/// Release order goes from child objects to the application. The workbook is closed with
		/// SaveChanges false before its reference is released, and Excel is told to quit before the
		/// application reference is dropped, so no Excel process is left running.
		/// </summary>
		public void DisposeCom()
		{
			// Each release sets its field to null, and Close and Quit check for null first, so a
			// second call finds nothing left to release.
			this.DisposeComObject(ref this._excelRange);
			this.DisposeComObject(ref this._excelWorksheet);
			this.DisposeComObject(ref this._excelWorksheets);
			if (this._excelWorkbook != null)
			{
				NewLateBinding.LateCall(this._excelWorkbook, null, "Close", new object[]
				{
					false
				}, null, null, null, true);
			}
			this.DisposeComObject(ref this._excelWorkbook);
			this.DisposeComObject(ref this._excelWorkbooks);
			if (this._excelApplication != null)
			{
				NewLateBinding.LateCall(this._excelApplication, null, "Quit", new object[0], null, null, null, true);
			}
			this.DisposeComObject(ref this._excelApplication);
		}

		/// <summary>
		/// Marshal.ReleaseComObject returns the wrapper's remaining reference count, so the loop
		/// repeats until that count reaches zero. An object that is not a COM object is not
		/// released. The finally block sets the caller's variable to null in every case, even when
		/// a release throws.
		/// </summary>
		private void DisposeComObject(ref object releaseCom)
		{
			if (releaseCom == null)
			{
				return;
			}
			try
			{
				if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(releaseCom)))
				{
					int num;
					do
					{
						num = Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(releaseCom));
					}
					while (num > 0);
				}
			}
			finally
			{
				releaseCom = null;
			}
		}
	}
}
