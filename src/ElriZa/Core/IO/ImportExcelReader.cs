/*
 * Reads one worksheet of an Excel workbook through late-bound COM automation of Excel.Application
 * and turns each sheet row into a pair of entities, one for import and one for editing. Open
 * starts Excel, then calls SetReadWorksheet, SetMaxSheetRows and SetCellsEntity in that order,
 * each relying on COM objects or the row count stored in fields by the step before. Rows are
 * fetched in blocks of ReadLines rows as one Range value array. Each row raises ExcelDataReading,
 * whose handler can end reading, before OnReadDataEvents receives it. Open and GetWorksheetNames
 * each start their own Excel instance and release every COM field through DisposeCom in finally.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using Norroto.ElriZa.Core.Entity;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.IO
{

    /// <summary>
    /// Excel読み込みオブジェクトのクラスです。
    /// </summary>
    public class ImportExcelReader<readEntity> : ImportDataReader<readEntity>
        where readEntity : ImportDataExcelEntityBase
    {
        // ***************************************************************)
        // 定義部
        // ***************************************************************)
        public delegate void ExcelDataReadingEventHandler(object sender, ExcelDataReadingEventArgs<readEntity> e);
        /// <summary>
        /// Backing delegate for ExcelDataReading; it is null while no handler is attached, which
        /// SetCellsEntity checks before raising the event.
        /// </summary>
        private ExcelDataReadingEventHandler ExcelDataReadingEvent;
        /// <summary>
        /// Row count of the chosen sheet's Rows collection, set by SetMaxSheetRows during Open; it
        /// stays 0 until then.
        /// </summary>
        private int _maxSheetRows;
        /// <summary>
        /// Block size for SetCellsEntity: how many sheet rows are fetched in a single Range read.
        /// </summary>
        private int _readLines;
        /// <summary>
        /// These five COM references form the chain application, Workbooks, Workbook, Worksheets,
        /// Worksheet; DisposeCom releases them in reverse order and sets each back to null.
        /// </summary>
        private object _excelApplication;
        private object _excelWorkbooks;
        private object _excelWorkbook;
        private object _excelWorksheets;
        private object _excelWorksheet;

        // ***************************************************************)
        // イベント部
        // ***************************************************************)
        // Excelデータを1行読み取った時発生するイベント
        public event ExcelDataReadingEventHandler ExcelDataReading
        {
            // Adds the handler without a lock: the combined delegate is swapped in with
            // CompareExchange, and if another thread changed the field after it was read, the loop
            // repeats with the newer value.
            add
            {
                ExcelDataReadingEventHandler ExcelDataReadingEventHandler_Current = ExcelDataReadingEvent;
                ExcelDataReadingEventHandler ExcelDataReadingEventHandler_Temp;
                do
                {
                    ExcelDataReadingEventHandler_Temp = ExcelDataReadingEventHandler_Current;
                    ExcelDataReadingEventHandler newValue = (ExcelDataReadingEventHandler)System.Delegate.Combine(ExcelDataReadingEventHandler_Temp, value);
                    ExcelDataReadingEventHandler_Current = System.Threading.Interlocked.CompareExchange(ref ExcelDataReadingEvent, newValue, ExcelDataReadingEventHandler_Temp);
                } while (ExcelDataReadingEventHandler_Current != ExcelDataReadingEventHandler_Temp);
            }
            // Removes the handler with the same compare-and-swap retry loop as add, using
            // Delegate.Remove.
            remove
            {
                ExcelDataReadingEventHandler ExcelDataReadingEventHandler_Current = ExcelDataReadingEvent;
                ExcelDataReadingEventHandler ExcelDataReadingEventHandler_Temp;
                do
                {
                    ExcelDataReadingEventHandler_Temp = ExcelDataReadingEventHandler_Current;
                    ExcelDataReadingEventHandler newValue = (ExcelDataReadingEventHandler)System.Delegate.Remove(ExcelDataReadingEventHandler_Temp, value);
                    ExcelDataReadingEventHandler_Current = System.Threading.Interlocked.CompareExchange(ref ExcelDataReadingEvent, newValue, ExcelDataReadingEventHandler_Temp);
                } while (ExcelDataReadingEventHandler_Current != ExcelDataReadingEventHandler_Temp);
            }
        }

        // ***************************************************************)
        // コンストラクト部
        // ***************************************************************)
        // -------------------------------------------------------
        // メソッド：ImportExcelReader(Excel取込み設定用)
        // -------------------------------------------------------
        public ImportExcelReader(Forms.ImportDataSetting setting)
            : base(setting)
        {
            _maxSheetRows = 0;
            // Default block size, which can be changed through ReadLines before Open.
            _readLines = 5000;

            _excelApplication = null;
            _excelWorkbooks = null;
            _excelWorkbook = null;
            _excelWorksheets = null;
            _excelWorksheet = null;
        }

        // ***************************************************************)
        // プロパティ部
        // ***************************************************************)
        // -------------------------------------------------------
        // プロパティ：エクセルのMaxRows
        // -------------------------------------------------------
        public int MaxSheetRows
        {
            get
            {
                return _maxSheetRows;
            }
        }

        // -------------------------------------------------------
        // プロパティ：エクセルの読取り行数
        // -------------------------------------------------------
        public int ReadLines
        {
            get
            {
                return _readLines;
            }
            // SetCellsEntity reads this value each time it computes the end of a block, so the
            // value set before Open governs the block size.
            set
            {
                _readLines = value;
            }
        }

        // ***************************************************************)
        // メソッド部
        // ***************************************************************)
        // -------------------------------------------------------
        // メソッド：Excelファイルを開く
        // -------------------------------------------------------
        public void Open(string fpath, string sheetName)
        {
            // 初期設定をする
            InitRead();

            // The finally block runs DisposeCom whether reading completes, a handler ends it early
            // or an exception is thrown, such as the missing-sheet exception from
            // SetReadWorksheet.
            try
            {
                // Excelを開く
                _excelApplication = RuntimeHelpers.GetObjectValue(Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application")));
                _excelWorkbooks = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(_excelApplication, null, "Workbooks", new object[0], null, null, null));
                // CopyBack marks the argument as by-reference, so the late binder may write an
                // updated value back into Args, which is then copied to fpath.
                object[] Args = new object[] { fpath };
                bool[] CopyBack = new bool[] { true };
                _excelWorkbook = NewLateBinding.LateGet(_excelWorkbooks, null, "Open", Args, null, null, CopyBack);
                if (CopyBack[0])
                {
                    fpath = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(string));
                }
                // The Worksheets collection must be stored before the helper calls, since
                // SetReadWorksheet searches it and the later steps use the sheet it selects.
                _excelWorksheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(_excelWorkbook, null, "Worksheets", new object[0], null, null, null));
                // 指定シート名の取得
                SetReadWorksheet(sheetName);
                // 指定シートの最大行数を取得
                SetMaxSheetRows();
                // 指定シートのセルを取得して格納する
                SetCellsEntity();
            }
            finally
            {
                // 最後にExcelを閉じる。
                DisposeCom();
            }
        }

        // -------------------------------------------------------
        // メソッド：Excelファイルを開いてシート名を取得する
        // -------------------------------------------------------
        public List<string> GetWorksheetNames(string fpath)
        {
            // The list is returned even when empty; an exception while opening or reading
            // propagates after DisposeCom has run.
            List<string> retNames = new List<string>();

            try
            {
                // Excelを開く
                _excelApplication = RuntimeHelpers.GetObjectValue(Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application")));
                _excelWorkbooks = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(_excelApplication, null, "Workbooks", new object[0], null, null, null));

                object[] Args = new object[] { fpath };
                bool[] CopyBack = new bool[] { true };
                _excelWorkbook = NewLateBinding.LateGet(_excelWorkbooks, null, "Open", Args, null, null, CopyBack);
                if (CopyBack[0])
                {
                    fpath = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(string));
                }
                _excelWorksheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(_excelWorkbook, null, "Worksheets", new object[0], null, null, null));

                // Holds the current sheet while its name is read; the inner finally releases it if
                // an exception leaves one unreleased.
                object excelWorksheets = null;
                try
                {
                    int Count = Conversions.ToInteger(NewLateBinding.LateGet(_excelWorksheets, null, "Count", new object[0], null, null, null));
                    // Worksheets.Item is 1-based, so indices run from 1 through Count and names
                    // are added in collection order.
                    for (int index = 1; index <= Count; ++index)
                    {
                        Args = new object[] { index };
                        CopyBack = new bool[] { true };
                        excelWorksheets = NewLateBinding.LateGet(_excelWorksheets, null, "Item", Args, null, null, CopyBack);

                        if (CopyBack[0])
                        {
                            index = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(int));
                        }
                        excelWorksheets = RuntimeHelpers.GetObjectValue(excelWorksheets);
                        string SheetName = Conversions.ToString(NewLateBinding.LateGet(excelWorksheets, null, "Name", new object[0], null, null, null));
                        // Each sheet object is released right after its name is read, so at most
                        // one sheet reference is held at a time.
                        DisposeComObject(ref (excelWorksheets));
                        retNames.Add(SheetName);
                    }
                }
                finally
                {
                    // EXCELを解放する
                    DisposeComObject(ref (excelWorksheets));
                }
            }
            finally
            {
                // 最後にExcelを閉じる。
                DisposeCom();
            }

            return retNames;
        }

        // ******************************
        // Disposeメソッド
        // ******************************
        public override void Dispose()
        {
            // DisposeCom runs first and base.Dispose runs in finally, so the base cleanup still
            // happens if releasing Excel throws.
            try
            {
                // 最後にExcelを閉じる。
                DisposeCom();
            }
            finally
            {
                base.Dispose();
            }
        }

        // -------------------------------------------------------
        // メソッド：Excelの解放処理
        // -------------------------------------------------------
        public void DisposeCom()
        {
            // EXCELを解放する
            DisposeComObject(ref (_excelWorksheet));
            // Children are released before their parents: sheet, sheet collection, workbook,
            // workbook collection, then the application.
            DisposeComObject(ref (_excelWorksheets));
            if (_excelWorkbook != null)
            {
                // Close is passed false for SaveChanges, so the workbook is closed without saving;
                // the final true argument makes the late binder ignore the return value.
                NewLateBinding.LateCall(_excelWorkbook, null, "Close", new object[] { false }, null, null, null, true);
            }
            DisposeComObject(ref (_excelWorkbook));
            DisposeComObject(ref (_excelWorkbooks));
            if (_excelApplication != null)
            {
                // Quit ends the Excel instance started by Open or GetWorksheetNames; the null
                // checks let DisposeCom run on a partly built chain, and a second call finds every
                // field null and does nothing.
                NewLateBinding.LateCall(_excelApplication, null, "Quit", new object[0], null, null, null, true);
            }
            DisposeComObject(ref (_excelApplication));
        }

        // -------------------------------------------------------
        // メソッド：comとobject解放処理
        // -------------------------------------------------------
        private void DisposeComObject(ref object releaseCom)
        {
            // A null reference is ignored, which is how DisposeCom skips objects that were never
            // created or were already released.
            if (releaseCom != null)
            {
                try
                {
                    // A value that is not a COM object is not released, but the reference is still
                    // cleared.
                    if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(releaseCom)))
                    {
                        int num = 0;
                        // ReleaseComObject returns the remaining reference count of the runtime
                        // wrapper; looping until it reaches 0 drops every reference the wrapper
                        // holds.
                        do
                        {
                            num = Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(releaseCom));
                        } while (num > 0);
                    }
                }
                finally
                {
                    // Clearing the caller's variable in finally keeps it from pointing at a
                    // released wrapper, even if the release throws.
                    releaseCom = null;
                }
            }
        }

        // -------------------------------------------------------
        // 処理：指定シート名からワークシートを取得する
        // -------------------------------------------------------
        private void SetReadWorksheet(string readSName)
        {
            // Temporary sheet reference used only to read each name; the matching sheet is fetched
            // again into _excelWorksheet so this one can always be released.
            object excelWorksheets = null;
            // If the loop ends without a match, including when the workbook has no sheets, control
            // passes through finally to the exception naming the missing sheet.
            try
            {
                int Count = Conversions.ToInteger(NewLateBinding.LateGet(_excelWorksheets, null, "Count", new object[0], null, null, null));
                for (int index = 1; index <= Count; ++index)
                {
                    object[] Args = new object[] { index };
                    bool[] CopyBack = new bool[] { true };
                    excelWorksheets = NewLateBinding.LateGet(_excelWorksheets, null, "Item", Args, null, null, CopyBack);

                    if (CopyBack[0])
                    {
                        index = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(int));
                    }
                    excelWorksheets = RuntimeHelpers.GetObjectValue(excelWorksheets);
                    string SheetName = Conversions.ToString(NewLateBinding.LateGet(excelWorksheets, null, "Name", new object[0], null, null, null));
                    DisposeComObject(ref (excelWorksheets));

                    // 指定シート名か判定する
                    if (Operators.CompareString(SheetName, readSName, false) != 0)
                    {
                        // Names are compared with CompareString and TextCompare set to false, a
                        // binary comparison, so a name that differs only in case does not match;
                        // the first matching index wins.
                        continue;
                    }

                    Args = new object[] { index };
                    CopyBack = new bool[] { true };
                    // The match is fetched again by index and kept in _excelWorksheet, to be
                    // released later by DisposeCom rather than here.
                    _excelWorksheet = NewLateBinding.LateGet(_excelWorksheets, null, "Item", Args, null, null, CopyBack);

                    if (CopyBack[0])
                    {
                        index = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(int));
                    }
                    // Returning inside try still runs finally, where the temporary is already null
                    // after its release above.
                    return;
                }
            }
            finally
            {
                // EXCELを解放する
                DisposeComObject(ref excelWorksheets);
            }

            // 指定シート名がなかった場合例外
            throw new Exception("指定されたエクセルシート名 [ " + readSName + " ] が存在しません。");
        }

        // -------------------------------------------------------
        // 処理：シートの全行数を取得する
        // -------------------------------------------------------
        private void SetMaxSheetRows()
        {
            object excelRows = null;
            try
            {
                excelRows = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(_excelWorksheet, null, "Rows", new object[0], null, null, null));
                // Rows.Count of a worksheet counts the sheet's whole row range, not only rows
                // holding data, so SetCellsEntity reads up to that row unless a handler ends
                // reading.
                _maxSheetRows = Conversions.ToInteger(NewLateBinding.LateGet(excelRows, null, "Count", new object[0], null, null, null));
            }
            finally
            {
                // EXCELを解放する
                DisposeComObject(ref excelRows);
            }
        }

        // -------------------------------------------------------
        // 処理：Excelエントリに取り込む処理
        // -------------------------------------------------------
        private void SetCellsEntity()
        {
            // startRow and overTopRow bound the current block, 1-based and inclusive; readRowNo
            // counts rows across blocks and so equals the sheet row number, because blocks start
            // at row 1 and follow each other without gaps.
            int startRow = 0;
            int overTopRow = 0;
            int readRowNo = 0;

            // リフレクション
            List<System.Reflection.PropertyInfo> props = GetEntityPropertyInfoIndex();

            // With ReadLines 5000 and 12000 rows the blocks are 1–5000, 5001–10000 and
            // 10001–12000, after which overTopRow equals _maxSheetRows and the check below breaks
            // out; with 0 rows it breaks before reading anything.
            while (_maxSheetRows >= startRow)
            {
                if (overTopRow >= _maxSheetRows)
                {
                    break;
                }

                // 開始行数を取得
                startRow = overTopRow + 1;

                // 終了行数取得
                overTopRow = overTopRow + _readLines;
                // The last block is cut at the sheet's final row.
                if (overTopRow > _maxSheetRows)
                {
                    overTopRow = _maxSheetRows;
                }

                // 開始位置のセルを取得する
                object[] Args = new object[] { startRow, 1 };
                // Only the row argument is marked for copy-back; the column is fixed at 1.
                bool[] CopyBack = new bool[] { true, false };
                object excelCellsRemarkStart = NewLateBinding.LateGet(_excelWorksheet, null, "Cells", Args, null, null, CopyBack);

                if (CopyBack[0])
                {
                    startRow = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(int));
                }

                // Each COM object obtained for a block is wrapped in ReleaseCom inside using, so
                // its Dispose runs when the block ends, including on the early return when a
                // handler sets IsReadEnd.
                using (ReleaseCom comExcelCellsRemarkStart = new ReleaseCom(RuntimeHelpers.GetObjectValue(excelCellsRemarkStart)))
                {
                    // 終了位置のセルを取得する
                    Args = new object[] { overTopRow, FieldSettingCtrl.Fields.Count };
                    // The end cell sits in the column equal to the number of configured fields, so
                    // the range spans columns 1 through Fields.Count, one column per field in
                    // order.
                    CopyBack = new bool[] { true, false };
                    object excelCellsRemarkOver = NewLateBinding.LateGet(_excelWorksheet, null, "Cells", Args, null, null, CopyBack);

                    if (CopyBack[0])
                    {
                        overTopRow = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(int));
                    }

                    // Rangeを取得
                    using (ReleaseCom comExcelCellsRemarkOver = new ReleaseCom(RuntimeHelpers.GetObjectValue(excelCellsRemarkOver)))
                    using (ReleaseCom comExcelWorksheetRange = new ReleaseCom(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(_excelWorksheet, null, "Range", new object[] { comExcelCellsRemarkStart.Com, comExcelCellsRemarkOver.Com }, null, null, null))))
                    {
                        // Reading Value of the whole range fetches every cell of the block in one
                        // COM call as a 2-D array indexed from 1, rows first, then columns.
                        object[,] cellValues = (object[,])NewLateBinding.LateGet(comExcelWorksheetRange.Com, null, "Value", new object[0], null, null, null);
                        // UBound on dimension 1 gives the number of rows in the block, for example
                        // 5000 for a full block or 2000 for the last block of the 12000-row case.
                        int num3 = Information.UBound(cellValues, 1);
                        for (int i = 1; i <= num3; i++)
                        {
                            readRowNo++;

                            // インポート内容/編集内容
                            readEntity entityImp = (readEntity)Activator.CreateInstance(typeof(readEntity));
                            // Two separate instances are filled from the same cells: the import
                            // entity gets val and the edit entity gets valTmp, which may differ
                            // after trimming.
                            readEntity entityEdit = (readEntity)Activator.CreateInstance(typeof(readEntity));

                            // Excelのシート行数をセットする
                            List<object> entity = new List<object>();
                            {
                                entity.Add(entityImp);
                                entity.Add(entityEdit);
                            }
                            foreach (ImportDataExcelEntityBase entityEach in entity)
                            {
                                // Both entities carry the same sheet row number.
                                entityEach.ReadRowNo = readRowNo;
                            }

                            // Excelの列数分、ループする
                            for (int ii = 1; ii <= FieldSettingCtrl.Fields.Count; ii++)
                            {
                                ImportDataField fieldEntity = FieldSettingCtrl.Fields[(ii - 1)];
                                // Filler columns are part of the range but never stored; their
                                // index still counts, so props stays aligned with Fields by
                                // position.
                                if (fieldEntity.IsFiller) continue;

                                // 取出し
                                string val = "";
                                // An empty cell comes back as null and is stored as an empty
                                // string; other values go through ToString, so numbers and dates
                                // arrive in their default string form.
                                if (cellValues[i, ii] != null)
                                {
                                    val = cellValues[i, ii].ToString();
                                }

                                // Clone
                                string valTmp = val;

                                // Trim処理
                                FieldTrim(fieldEntity.FieldTrim, ref val, ref valTmp);

                                // Excelエントリーのスキーマに合わす
                                props[ii - 1].SetValue(entityImp, val, null);
                                // props is indexed by field position, so field n (1-based) is
                                // written through props[n-1], as a string, on both entities.
                                props[ii - 1].SetValue(entityEdit, valTmp, null);
                            }

                            // The event arguments carry only the import entity and the row number;
                            // a handler sets IsReadEnd to stop reading.
                            ExcelDataReadingEventArgs<readEntity> e = new ExcelDataReadingEventArgs<readEntity>();
                            e.ReadRowNo = readRowNo;
                            e.EntityForImport = Conversions.ToGenericParameter<readEntity>(entityImp);
                            // イベント：Excel読み込みイベントに処理を移譲
                            ExcelDataReadingEventHandler ExcelDataReadingEventHandler_Temp = ExcelDataReadingEvent;
                            if (ExcelDataReadingEventHandler_Temp != null)
                            {
                                // When a handler sets IsReadEnd the method returns at once: this
                                // row is not passed on and no later block is fetched, and Open's
                                // finally then releases Excel.
                                ExcelDataReadingEventHandler_Temp(this, e);
                            }

                            // イベント：読込みステータスが尚継続可能であれば
                            if (!e.IsReadEnd)
                            {
                                // イベント
                                ReadDataEntityWroteEventArgs<readEntity> eEv = new ReadDataEntityWroteEventArgs<readEntity>();
                                eEv.ReadRowNo = readRowNo;
                                eEv.EntityForImport = Conversions.ToGenericParameter<readEntity>(entityImp);
                                eEv.EntityForEdit = Conversions.ToGenericParameter<readEntity>(entityEdit);

                                // Rows reach OnReadDataEvents only after the ExcelDataReading
                                // handlers have run without ending the read; the arguments are
                                // passed by ref.
                                OnReadDataEvents(this, ref eEv);
                            }
                            else
                            {
                                // 終了
                                return;
                            }
                        }
                        continue;
                    }
                }
            }
        }
    }
}
