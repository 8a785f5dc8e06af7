/*
 * Reads a delimited text file line by line into pairs of entity objects, one for import and one
 * for edit, using the field list in FieldSettingCtrl. Open creates a fresh entity pair for each
 * physical line and parses the line with TextFieldParser. CsvDataReading subscribers can then
 * inspect the raw fields and mark the row to skip, after which a read status is set on both
 * entities. Rows that fail parsing or the column-count check are reported through SetErrorRow and
 * get no field values. Other rows have each non-filler column trimmed and written by reflection,
 * then are passed to OnReadDataEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.VisualBasic.FileIO;
using Norroto.ElriZa.Core.Entity;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.IO
{
    /// <summary>
    /// readEntity must derive from ImportDataCsvEntityBase and have a public parameterless
    /// constructor, because Open builds every instance with Activator.CreateInstance.
    /// </summary>
    public class ImportCsvReader<readEntity> : ImportDataReader<readEntity>
        where readEntity : ImportDataCsvEntityBase
    {
        /// <summary>CSV記事行読込時イベント</summary>
        public event CsvDataReadingEventHandler CsvDataReading;

        /// <summary>項目区切り文字</summary>
        private string _delimiters;

        /// <param name="setting"></param>
        public ImportCsvReader(ImportDataSetting setting) : base(setting)
        {
            // The default is a single comma; Delimiters can replace it before Open is called.
            _delimiters = ",";
        }

        /// <summary>項目区切り文字(デフォルト「,」)</summary>
        public string Delimiters
        {
            get
            {
                return _delimiters;
            }
            set
            {
                _delimiters = value;
            }
        }

        /// <summary>
        /// インポート用以外のデータの初期化(派生クラス用)
        /// </summary>
        /// <param name="entityImp"></param>
        /// <param name="entityEdit"></param>
        protected internal override void InitRecord(readEntity entityImp, readEntity entityEdit)
        {
        }

        /// <summary>
        /// インポート用以外のデータの初期化
        /// </summary>
        /// <param name="entityImp"></param>
        /// <param name="entityEdit"></param>
        protected internal void PreInitRecord(readEntity entityImp, readEntity entityEdit)
        {
            // Calling through base invokes ImportDataReader's own InitRecord directly, so the
            // empty override in this class, and any further override of it, is not what Open runs
            // for each new record.
            base.InitRecord(entityImp, entityEdit);
        }

        /// <summary>
        /// ファイルの読み込み(Shift_JIS)
        /// </summary>
        /// <param name="fpath">ファイルパス</param>
        public void Open(string fpath)
        {
            // Every file opened without an explicit encoding is decoded as shift_jis.
            Open(fpath, "shift_jis");
        }

        /// <summary>
        /// ファイルの読み込み
        /// </summary>
        /// <param name="fpath">ファイルパス</param>
        /// <param name="enc">エンコード</param>
        public void Open(string fpath, string enc)
        {
            List<PropertyInfo> fieldInfoList;
            string readTextLine;
            readEntity entityImp;
            readEntity entityEdit;
            List<object> entityImpList;
            int readRowNo;
            bool isErrorRead;
            string[] readFields;
            CsvDataReadingEventArgs e2;
            ImportDataCsvEntityBase.RecordReadStatusList recordReadStatus;

            InitRead();

            using (System.IO.StreamReader strm = new System.IO.StreamReader(fpath, System.Text.Encoding.GetEncoding(enc)))
            {
                // The property list is fetched once per file and indexed in parallel with
                // FieldSettingCtrl.Fields, so position i of both refers to the same column.
                fieldInfoList = GetEntityPropertyInfoIndex();
                readRowNo = 0;

                // 読込ループ
                while (strm.Peek() != -1)
                {
                    readTextLine = strm.ReadLine();
                    // The row number counts every physical line, including empty and skipped ones;
                    // the checked context throws OverflowException rather than wrapping past
                    // int.MaxValue.
                    readRowNo = checked(readRowNo + 1);

                    entityImp = (readEntity)Activator.CreateInstance(typeof(readEntity));
                    entityEdit = (readEntity)Activator.CreateInstance(typeof(readEntity));
                    // The pair is created and initialised before the empty-line test, so even an
                    // empty line produces entities that get a row number, although they are then
                    // dropped.
                    PreInitRecord(entityImp, entityEdit);

                    // 空行はエラー
                    if (readTextLine == "")
                    {
                        // An empty line is reported as an error and never reaches the parser or
                        // the CsvDataReading event.
                        SetErrorRow(FieldSettingCtrl.ErrorMsg.ErrMsgEmptyLine, readRowNo);
                        entityImp.ReadRowNo = readRowNo;
                        entityEdit.ReadRowNo = readRowNo;
                        continue;
                    }

                    using (TextFieldParser rField = new TextFieldParser(new System.IO.StringReader(readTextLine)))
                    {
                        rField.TextFieldType = FieldType.Delimited;
                        // The whole Delimiters string is passed as one delimiter, so a value such
                        // as ";," splits only on that two-character sequence.
                        rField.SetDelimiters(Delimiters);
                        // Whitespace is kept here so that FieldTrim alone decides trimming for
                        // each field.
                        rField.TrimWhiteSpace = false;

                        // 項目読込
                        isErrorRead = true;
                        readFields = null;
                        try
                        {
                            readFields = rField.ReadFields();
                        }
                        catch (MalformedLineException)
                        {
                            // A malformed line, such as one with an unclosed quote, leaves
                            // readFields null and the flag false, which SetRecordReadStatus turns
                            // into an UnParse error.
                            isErrorRead = false;
                        }

                        // 項目読込イベント
                        e2 = new CsvDataReadingEventArgs();
                        e2.ReadRowNo = readRowNo;
                        e2.ReadFields = readFields;
                        if (isErrorRead)
                        {
                            // Subscribers are only called for lines that parsed, so they can rely
                            // on ReadFields being filled.
                            CsvDataReading?.Invoke(this, e2);
                        }
                        entityImp.IsSkipRow = e2.IsSkipRow;
                        entityEdit.IsSkipRow = e2.IsSkipRow;

                        // 読込ステータスの設定
                        entityImpList = new List<object>();
                        entityImpList.Add(entityImp);
                        entityImpList.Add(entityEdit);
                        // The read status is set after the listener runs, so a row marked to skip
                        // gets no read-status error; both copies share the same row number and
                        // status.
                        recordReadStatus = entityImp.IsSkipRow ? ImportDataCsvEntityBase.RecordReadStatusList.Success : SetRecordReadStatus(readFields, readRowNo, isErrorRead);
                        foreach (ImportDataCsvEntityBase e3 in entityImpList)
                        {
                            e3.ReadRowNo = readRowNo;
                            e3.RecordReadStatus = recordReadStatus;
                        }
                        // エラー行ならば
                        if (entityImp.IsErrorRow) continue;
                        // 対象外行
                        if (entityImp.IsSkipRow) continue;

                        // 項目毎の処理
                        for (int fieldsIndex = 0; fieldsIndex <= FieldSettingCtrl.Fields.Count - 1; fieldsIndex++)
                        {
                            ImportDataField fld = FieldSettingCtrl.Fields[fieldsIndex];
                            if (fld.IsFiller) continue;
                            // The field index is also the column index, so a filler still consumes
                            // its column. For fields [A, filler, B] and the line "x,y,z", A gets x
                            // and B gets z, while y is ignored.
                            string val1 = readFields[fieldsIndex];
                            string val2 = val1;
                            // Both copies start from the same raw text, and FieldTrim may rewrite
                            // either one through ref, so the import and edit entities can end up
                            // holding different strings.
                            FieldTrim(ref val1, ref val2, fld);

                            fieldInfoList[fieldsIndex].SetValue(entityImp, val1, null);
                            fieldInfoList[fieldsIndex].SetValue(entityEdit, val2, null);
                        }

                        // 自動入力項目等の処理
                        ReadDataEntityWroteEventArgs<readEntity> e = new ReadDataEntityWroteEventArgs<readEntity>();
                        // The event args carry both entities for the same row, and
                        // OnReadDataEvents receives them by ref.
                        e.ReadRowNo = readRowNo;
                        e.EntityForImport = entityImp;
                        e.EntityForEdit = entityEdit;
                        // 読込イベント
                        OnReadDataEvents(this, ref e);
                    }
                }
            }
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        public override void Dispose()
        {
            try
            {
            }
            finally
            {
                // Nothing is released here; base.Dispose sits in finally so it runs even if
                // cleanup added to the try block throws.
                base.Dispose();
            }
        }

        /// <summary>
        /// 項目数毎の記事読込ステータスの設定
        /// </summary>
        /// <param name="readFields">読込んだ項目</param>
        /// <param name="readRowNo">読込行</param>
        /// <param name="isFieldParse">全部の項目解析できた</param>
        private ImportDataCsvEntityBase.RecordReadStatusList SetRecordReadStatus(
            string[] readFields,
            int readRowNo,
            bool isFieldParse)
        {
            InputErrorMessageImport errMsg = FieldSettingCtrl.ErrorMsg;
            ImportDataCsvEntityBase.RecordReadStatusList recordReadStatus = default(ImportDataCsvEntityBase.RecordReadStatusList);
            // A parse failure takes priority over the column count, because readFields is null in
            // that case.
            if (isFieldParse == false)
            {
                SetErrorRow(errMsg.ErrMsgFieldUnParse, readRowNo);

                recordReadStatus = ImportDataCsvEntityBase.RecordReadStatusList.UnParse;
            }
            else
            {
                int fieldCount = FieldSettingCtrl.Fields.Count;
                int readCount = 0;

                if (readFields != null)
                {
                    // For example, with five configured fields and the line "a,b,c", readCount is
                    // 3, so the row becomes CountUnder and "$param1$" in the message is replaced
                    // with "5".
                    readCount = readFields.Count();
                }

                if (readCount == fieldCount)
                {
                    recordReadStatus = ImportDataCsvEntityBase.RecordReadStatusList.Success;
                }
                else if (readCount < fieldCount)
                {
                    SetErrorRow(
                        errMsg.ErrMsgFieldCountUnder.Replace("$param1$", fieldCount.ToString()),
                        readRowNo);

                    recordReadStatus = ImportDataCsvEntityBase.RecordReadStatusList.CountUnder;
                }
            }
            // The result is also copied onto both entities by Open, which then reads IsErrorRow to
            // decide whether to stop processing the row.
            return recordReadStatus;
        }

        /// <summary>CSV記事行読込イベントハンドラ</summary>
        public delegate void CsvDataReadingEventHandler(object sender, CsvDataReadingEventArgs e);
    }
}
