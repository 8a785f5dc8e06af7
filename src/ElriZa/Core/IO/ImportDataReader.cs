/*
 * Collects imported rows as pairs of entities, checks each field against its ImportDataSetting
 * definition and gathers error entries for display. A read starts with InitRead; each row's import
 * and edit entity then go to OnReadDataEvents, which registers the row, raises
 * ReadDataEntityWrote, runs the automatic checks and raises ReadDataErrorChecked. Rows are
 * numbered from 1, and row n sits at index n-1 of the import list, the edit list and the error
 * flags, which InitRecord extends together. Checks read the edit entity, and every failure is
 * recorded through SetErrorField, SetErrorRow or SetErrorTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using Norroto.ElriZa.Core.Entity;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.IO
{
    /// <summary>
    /// インポートデータファイルの読込みを行うクラス
    /// </summary>
    public abstract class ImportDataReader<readEntity> : IDisposable where readEntity : ImportDataEntityBase
    {
        /// <summary>
        /// 読込んだデータを１件読込む度に発生するEvent
        /// </summary>
        public event ReadDataEntityWroteEventHandler ReadDataEntityWrote;
        /// <summary>
        /// 読込んだデータを１件読込む度に発生するEventの型定義
        /// </summary>
        public delegate void ReadDataEntityWroteEventHandler(object sender, ref ReadDataEntityWroteEventArgs<readEntity> e);

        /// <summary>
        /// チェックを加えて１件読み込んだ度に発生するEvent
        /// </summary>
        public event ReadDataErrorCheckedEventHandler ReadDataErrorChecked;
        /// <summary>
        /// チェックを加えて１件読み込んだ度に発生するEventの型定義
        /// </summary>
        public delegate void ReadDataErrorCheckedEventHandler(object sender, ref ReadDataErrorCheckedEventArgs<readEntity> e);


        /// <summary>
        /// Field definitions keyed by FieldName, or by "Filler" plus the column index for filler
        /// columns, so several fillers can coexist; only the constructor fills it.
        /// </summary>
        private Dictionary<string, ImportDataField> _fieldSetting = new Dictionary<string, ImportDataField>();
        /// <summary>
        /// The setting whose Fields list defines column order; each field's ColIndex is its
        /// position in that list.
        /// </summary>
        private ImportDataSetting _fieldSettingCtrl;
        /// <summary>
        /// Import entities in read order, with row n at index n-1; kept parallel with
        /// _entityListForEdit and _isErrorRow, which InitRecord extends together.
        /// </summary>
        private List<readEntity> _entityListForImport = new List<readEntity>();
        /// <summary>
        /// Edit-side entities; the field checks read their values, and ReadRows is this list's
        /// Count, so skipped rows are included.
        /// </summary>
        private List<readEntity> _entityListForEdit = new List<readEntity>();
        /// <summary>
        /// Every error entry recorded for the current read, whether field, row or table;
        /// InitImportErrorList reuses field entries per row and field.
        /// </summary>
        private List<InputErrorInfoImport> _importErrorList = new List<InputErrorInfoImport>();
        /// <summary>
        /// One flag per registered row, set by SetErrorField and SetErrorRow; table errors leave it
        /// untouched.
        /// </summary>
        private List<bool> _isErrorRow = new List<bool>();
        /// <summary>
        /// Number of rows not flagged IsSkipRow, counted in OnReadDataEvents before any check runs,
        /// so rows that later fail checks are still included.
        /// </summary>
        private int _isEnableRows = 0;


        /// <summary>
        /// Gives each field its list position as ColIndex and indexes it. Example: fields Code, a
        /// filler and Name get ColIndex 0, 1, 2 and keys "Code", "Filler1", "Name". A non-filler
        /// with a blank or whitespace-only name, a name starting with "Filler", or a repeated name
        /// throws, so a real field never clashes with a generated filler key and Dictionary.Add
        /// never meets a duplicate.
        /// </summary>
        public ImportDataReader(ImportDataSetting setting)
        {
            _fieldSettingCtrl = setting;
            for (int i = 0; i <= (_fieldSettingCtrl.Fields.Count - 1); i++)
            {
                ImportDataField fld = _fieldSettingCtrl.Fields[i];
                fld.ColIndex = i;
                if (fld.IsFiller)
                {
                    _fieldSetting.Add("Filler" + i, fld);
                }
                else
                {
                    if (fld.FieldName.TrimStart().Length == 0)
                    {
                        throw new Exception("ImportDataSettingコントロールが[ IsFiller = False]に設定されている場合は、[ FieldName ]にブランク以外を設定してください。");
                    }
                    // The length test keeps Substring from throwing on names shorter than
                    // "Filler".
                    if (fld.FieldName.Length >= "Filler".Length && fld.FieldName.Substring(0, "Filler".Length) == "Filler")
                    {
                        throw new Exception("ImportDataSettingコントロールが[ IsFiller = False]に設定されている場合は、[ FieldName ]の先頭には[ Filler ]以外の文字を設定してください。");
                    }
                    if (_fieldSetting.ContainsKey(fld.FieldName))
                    {
                        throw new Exception($"ImportDataSettingコントロールの[ FieldName ]に重複した文字が設定されています。[ FieldName：{fld.FieldName} ]");
                    }
                    _fieldSetting.Add(fld.FieldName, fld);
                }
            }
        }

        /// <summary>
        /// 読込みを行った行数。Header行は含まない
        /// </summary>
        public int ReadRows
        {
            get
            {
                // Every row passed to OnReadDataEvents is counted, skipped or not, because
                // InitRecord adds it before the skip flag is read.
                return _entityListForEdit.Count;
            }
        }

        /// <summary>
        /// エラー無しで読込みを行った行数
        /// </summary>
        public int ReadEnableRows
        {
            get
            {
                // Counts rows not marked to skip, whether or not their field checks passed; see
                // OnReadDataEvents.
                return _isEnableRows;
            }
        }

        #region Index、Key、Property
        /// <summary>
        /// インポート用Entity。Rowは１からの行数
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("EntityImport")]
        public readEntity this[int row]
        {
            get
            {
                // Row 1 maps to index 0; row 0, negative rows and rows past the last return null
                // instead of throwing.
                if (ContainsRowEntityListForImport(row) == false)
                {
                    return null;
                }
                return _entityListForImport[row - 1];
            }
        }

        /// <summary>
        /// 編集用Entity。ＢＩＮＤに使用する。Rowは１からの行数
        /// </summary>
        public readEntity get_EntityEdit(int row)
        {
            // Same 1-based lookup against the edit list; out-of-range rows give null.
            if (ContainsRowEntityListForEdit(row) == false)
            {
                return null;
            }
            return _entityListForEdit[row - 1];
        }

        /// <summary>
        /// Filler fields are stored under "Filler" plus their column index, not their FieldName; an
        /// unknown name throws KeyNotFoundException from the dictionary indexer, and the checks and
        /// error setters rely on this lookup.
        /// </summary>
        public ImportDataField get_FieldSetting(string name)
        {
            return _fieldSetting[name];
        }

        /// <summary>
        /// インポート用Entity。編集を行う場合はEntityListForEditを使用する
        /// </summary>
        public List<readEntity> EntityListForImport
        {
            get
            {
                return _entityListForImport;
            }
            protected internal set
            {
                // Replacing either list breaks the row-number link to the other list and to the
                // error flags unless the new list has matching rows in matching order.
                _entityListForImport = value;
            }
        }

        /// <summary>
        /// 編集用Entity。ＢＩＮＤに使用する
        /// </summary>
        public List<readEntity> EntityListForEdit
        {
            get
            {
                return _entityListForEdit;
            }
            protected internal set
            {
                _entityListForEdit = value;
            }
        }

        /// <summary>
        /// ImportDataSettingコントロール
        /// </summary>
        protected internal ImportDataSetting FieldSettingCtrl
        {
            get
            {
                return _fieldSettingCtrl;
            }
            set
            {
                _fieldSettingCtrl = value;
            }
        }
        #endregion

        #region Entityにアクセスする為のPropertyInfoの取得

        /// <summary>
        /// EntityにMapping取得したProperty情報をIndex(0から始まる項目の引取順)をKey値として登録したListを返却する
        /// </summary>
        protected internal List<PropertyInfo> GetEntityPropertyInfoIndex()
        {
            // Returns one entry per setting field in column order, so list index i matches
            // ColIndex i. Activator.CreateInstance needs readEntity to have a public parameterless
            // constructor, and a field with no matching public property leaves a null entry
            // instead of shifting the later ones.
            var indexList = new List<PropertyInfo>();
            object entity = Activator.CreateInstance(typeof(readEntity));
            for (int i = 0; i <= (_fieldSettingCtrl.Fields.Count - 1); i++)
            {
                ImportDataField fld = _fieldSettingCtrl.Fields[i];
                PropertyInfo pInfo = entity.GetType().GetProperty(fld.FieldName);
                indexList.Add(pInfo);
                fld = null;
            }
            return indexList;
        }

        /// <summary>
        /// EntityにMapping取得したProperty情報をKey値として登録したDictionaryを返却する
        /// </summary>
        protected internal Dictionary<string, PropertyInfo> GetEntityPropertyInfoKey()
        {
            // Keys by the raw FieldName from the setting, unlike _fieldSetting, which renames
            // fillers; Dictionary.Add throws if two fields share a FieldName.
            var keyDic = new Dictionary<string, PropertyInfo>();
            object entity = Activator.CreateInstance(typeof(readEntity));
            for (int i = 0; i <= (_fieldSettingCtrl.Fields.Count - 1); i++)
            {
                ImportDataField fld = _fieldSettingCtrl.Fields[i];
                PropertyInfo pInfo = entity.GetType().GetProperty(fld.FieldName);
                keyDic.Add(_fieldSettingCtrl.Fields[i].FieldName, pInfo);
                fld = null;
            }
            return keyDic;
        }

        #endregion

        /// <summary>
        /// 読込みデータのInit
        /// </summary>
        protected internal virtual void InitRead()
        {
            // Starts a new read from empty; without it row numbers would continue after the
            // previous read and old errors and counts would remain.
            _entityListForImport = new List<readEntity>();
            _entityListForEdit = new List<readEntity>();
            _importErrorList = new List<InputErrorInfoImport>();
            _isErrorRow = new List<bool>();
            _isEnableRows = 0;
        }

        /// <summary>
        /// 読込みRowのInit
        /// </summary>
        protected internal virtual void InitRecord(readEntity entityImp, readEntity entityEdit)
        {
            // Adds the row to all three parallel lists at once with a cleared error flag, so row n
            // is addressable in each; overrides must keep this for the 1-based lookups to stay
            // aligned.
            EntityListForImport.Add(entityImp);
            EntityListForEdit.Add(entityEdit);
            _isErrorRow.Add(false);
        }

        /// <summary>
        /// 読込みの度に発生するEventをRaise
        /// </summary>
        protected internal void OnReadDataEvents(object sender, ref ReadDataEntityWroteEventArgs<readEntity> e)
        {
            // The row must be registered first: handlers of ReadDataEntityWrote and the checks
            // below call SetErrorField and IsErrorRow, which index _isErrorRow by row number and
            // would fail for an unregistered row.
            InitRecord(e.EntityForImport, e.EntityForEdit);
            // The args go by ref, so a handler can set IsSkipRow or even swap in another args
            // object; everything below reads the args as the handler left them.
            ReadDataEntityWrote?.Invoke(sender, ref e);

            // Both entities carry the final skip flag, while skipped rows still stay in the lists
            // and in ReadRows.
            e.EntityForImport.IsSkipRow = e.IsSkipRow;
            e.EntityForEdit.IsSkipRow = e.IsSkipRow;
            // Skipped rows get no count, no automatic check and no ReadDataErrorChecked event.
            if (e.IsSkipRow == false)
            {
                _isEnableRows += 1;
                if (FieldSettingCtrl.IsAutoFieldsCheck)
                {
                    // Uses e.ReadRowNo as the 1-based row, so the caller must pass the position
                    // InitRecord just appended; with IsAutoFieldsCheck off, only handlers decide
                    // the row's errors.
                    ErrorCheckRow(e.ReadRowNo);
                }
                // Raised after the automatic checks, so its handlers can see those errors through
                // IsErrorField or IsErrorRow and add cross-field ones with SetErrorRow.
                var eCheck = new ReadDataErrorCheckedEventArgs<readEntity>();
                eCheck.ReadRowNo = e.ReadRowNo;
                eCheck.EntityForImport = e.EntityForImport;
                eCheck.EntityForEdit = e.EntityForEdit;
                ReadDataErrorChecked?.Invoke(sender, ref eCheck);
            }
        }

        #region チェック処理

        /// <summary>
        /// データが1件以上取込まれているかのチェックを実行する
        /// </summary>
        /// <param name="isShowMsg">TRUE:メッセージ表示有/FALSE:メッセージ表示無</param>
        /// <returns>TRUE:エラー無/FALSE:データが１件も取込まれていない</returns>
        public bool ErrorCheckDataCount(bool isShowMsg)
        {
            // Uses the non-skipped count, so a read whose rows were all skipped reports no data
            // even though ReadRows is above zero.
            if (_isEnableRows >= 1)
            {
                return true;
            }
            if (isShowMsg)
            {
                // The message text comes from the setting's ErrorMsg.
                MessageBoxExBase.ShowError(_fieldSettingCtrl.ErrorMsg.ErrMsgNoImportData);
            }
            return false;
        }

        /// <summary>
        /// 単独項目のチェックを実行する
        /// </summary>
        /// <param name="row">1から始まる行数</param>
        /// <param name="name">ImportDataFieldのFieldNameの項目名</param>
        /// <returns>TRUE:エラー無/FALSE:エラー有 </returns>
        public bool ErrorCheckField(int row, string name)
        {
            // The value comes from the edit entity, not the import entity, so edits made after
            // reading are what get checked; SharedReflection.GetProperty selects the property by
            // FieldName.
            var eValue = SharedReflection.GetProperty(EntityListForEdit[row - 1], name).ToString();
            int colIndex = get_FieldSetting(name).ColIndex;
            ImportDataField fldInfo = get_FieldSetting(name);

            // An optional field left empty passes at once and skips every later check.
            if (fldInfo.IsMustInput == false && eValue.Length == 0)
            {
                return true;
            }
            // Checks run in a fixed order and stop at the first failure, so one call records at
            // most one error for the field: required, length, character type, then range. Example:
            // MaxLength 5 with value "123456" fails the length check, and a Number type check is
            // never reached.
            if (CheckMustInput(eValue, fldInfo, row) == false)
            {
                return false;
            }
            if (eValue.Length == 0)
            {
                return true;
            }

            if (CheckLength(eValue, fldInfo, row) == false)
            {
                return false;
            }
            // With ErrorCheckType None the range check is skipped as well, because range bounds
            // are only applied after the type check.
            if (get_FieldSetting(name).ErrorCheckType == ImportDataField.ErrorCheckTypeList.None)
            {
                return true;
            }
            if (CheckFieldType(eValue, fldInfo, row) == false)
            {
                return false;
            }
            // Range runs after the type check, so a Numeric field reaches decimal.Parse in
            // CheckRangeBase only with text that IsNumeric accepted.
            if (CheckRange(eValue, fldInfo, row) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 行のチェックを実行する
        /// </summary>
        /// <param name="row">1から始まる行数</param>
        /// <returns>TRUE:エラー無/FALSE:エラー有 </returns>
        public bool ErrorCheckRow(int row)
        {
            int eCount = 0;
            // Unlike ErrorCheckField, this does not stop at the first failing field: every
            // non-filler field is checked, so all of the row's field errors are recorded in one
            // pass.
            for (int i = 0; i <= (_fieldSettingCtrl.Fields.Count - 1); i++)
            {
                if (_fieldSettingCtrl.Fields[i].IsFiller) continue;
                if (!ErrorCheckField(row, _fieldSettingCtrl.Fields[i].FieldName))
                {
                    eCount += 1;
                }
            }
            // The count is only tested against zero; the number of failing fields is not returned.
            if (eCount >= 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// MustInputの入力チェックを行う
        /// </summary>
        /// <param name="src">input value</param>
        /// <param name="fldInfo">ImportDataField</param>
        /// <param name="row">row No.</param>
        /// <returns>TRUE:OK/FALSE:NG</returns>
        public bool CheckMustInput(string src, ImportDataField fldInfo, int row)
        {
            // Applies only to fields marked IsMustInput; CheckMustInputForce below ignores that
            // flag.
            if (fldInfo.IsMustInput && src.Length == 0)
            {
                SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgMustInput, fldInfo.FieldName, row);
                return false;
            }
            return true;
        }

        /// <summary>
        /// MustInputの入力チェックを行う(強制Useメソッド)
        /// </summary>
        /// <param name="src">input value</param>
        /// <param name="fldInfo">ImportDataField</param>
        /// <param name="row">row No.</param>
        /// <returns>TRUE:OK/FALSE:NG</returns>
        public bool CheckMustInputForce(string src, ImportDataField fldInfo, int row)
        {
            // Fails on empty text whatever IsMustInput says, for callers needing a required check
            // on a field set as optional; records the same must-input message.
            if (src.Length == 0)
            {
                SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgMustInput, fldInfo.FieldName, row);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字列長のチェックを行う
        /// </summary>
        /// <param name="src">input value</param>
        /// <param name="fldInfo">ImportDataField</param>
        /// <param name="row">row No.</param>
        /// <returns>TRUE:OK/FALSE:NG</returns>
        public bool CheckLength(string src, ImportDataField fldInfo, int row)
        {
            string msg = "";
            string byteSuffix = "";
            int length = src.Length;                    // 文字数
            // With IsLengthSJis the limits are compared with the byte count from
            // SharedString.GetByteCount instead of the character count, and the messages add "
            // Byte" after each number.
            if (fldInfo.IsLengthSJis)
            {
                length = SharedString.GetByteCount(src);    // ByteCount数
                byteSuffix = " Byte";
            }
            // A MinLength of zero or less means only the upper limit applies. Example: MaxLength
            // 10 with a 12-character value puts "10以下" into $param1$ of ErrMsgLengthRangeS.
            if (fldInfo.MinLength <= 0)
            {
                if (length <= fldInfo.MaxLength)
                {
                    return true;
                }
                msg = FieldSettingCtrl.ErrorMsg.ErrMsgLengthRangeS;
                msg = msg.Replace("$param1$", fldInfo.MaxLength + byteSuffix + "以下");
                SetErrorField(msg, fldInfo.FieldName, row);
                return false;
            }
            // Both limits are inclusive.
            if (fldInfo.MinLength <= length && length <= fldInfo.MaxLength)
            {
                return true;
            }
            // Equal limits mean a fixed length, reported with the single-value message. Example:
            // MinLength and MaxLength 3 with value "ab" gives $param1$ "3", or "3 Byte" in byte
            // mode; different limits go into ErrMsgLengthRangeW as $param1$ and $param2$.
            if (fldInfo.MinLength == fldInfo.MaxLength)
            {
                msg = FieldSettingCtrl.ErrorMsg.ErrMsgLengthRangeS;
                msg = msg.Replace("$param1$", fldInfo.MinLength + byteSuffix);
            }
            else
            {
                msg = FieldSettingCtrl.ErrorMsg.ErrMsgLengthRangeW;
                msg = msg.Replace("$param1$", fldInfo.MinLength + byteSuffix);
                msg = msg.Replace("$param2$", fldInfo.MaxLength + byteSuffix);
            }
            SetErrorField(msg, fldInfo.FieldName, row);
            return false;
        }

        /// <summary>
        /// 文字種のチェックを行う
        /// </summary>
        /// <param name="src">input value</param>
        /// <param name="fldInfo">ImportDataField</param>
        /// <param name="row">row No.</param>
        /// <returns>TRUE:OK/FALSE:NG</returns>
        public bool CheckFieldType(string src, ImportDataField fldInfo, int row)
        {
            // ErrorCheckType values with no case here, such as None, pass.
            switch (fldInfo.ErrorCheckType)
            {
                case ImportDataField.ErrorCheckTypeList.Number:                // 半角数字
                    if (!SharedCheck.IsNumber(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgNumberOnly, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.Numeric:               // 数値
                    // The message fills $param1$ with MaxNumericSeisu, $param2$ with
                    // MaxNumericSyosu and $param3$ with whether a minus sign is allowed, the same
                    // settings passed to IsNumeric.
                    if (!SharedCheck.IsNumeric(src, fldInfo.IsNumericMinus, fldInfo.MaxNumericSeisu, fldInfo.MaxNumericSyosu))
                    {
                        string msg = FieldSettingCtrl.ErrorMsg.ErrMsgNumericOnly;
                        msg = msg.Replace("$param1$", fldInfo.MaxNumericSeisu.ToString());
                        msg = msg.Replace("$param2$", fldInfo.MaxNumericSyosu.ToString());
                        if (fldInfo.IsNumericMinus)
                        {
                            msg = msg.Replace("$param3$", "入力可能");
                        }
                        else
                        {
                            msg = msg.Replace("$param3$", "入力不可");
                        }
                        SetErrorField(msg, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.NarrowChar:            // 文字
                    if (!SharedCheck.IsNarrowChar(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgNarrowCharOnly, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.WideChar:              // 全角文字
                    if (!SharedCheck.IsWideChar(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgWideCharOnly, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.LowerNarrowChar:       // 半角アルファベット(小文字)
                    // The value must pass both the narrow-character test and the lower-case test;
                    // UpperNarrowChar below pairs the narrow test with the upper-case test.
                    if (!(SharedCheck.IsNarrowChar(src) & SharedCheck.IsLowerChar(src)))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgLowerNarrowCharOnly, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.UpperNarrowChar:       // 半角アルファベット(大文字)
                    if (!(SharedCheck.IsNarrowChar(src) & SharedCheck.IsUpperChar(src)))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgUpperNarrowCharOnly, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.DateYYYYMMDD:                 // 日付 YYYYMMDD
                    if (!SharedCheck.IsLongDateF(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgNoDateYYYYMMDD, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.DateYYYYMM:                // 年月 YYYYMM
                    if (!SharedCheck.IsShortDateF(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgNoDateYYYYMM, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.TelHaihun:             // 電話（ハイフン付）
                    if (!SharedCheck.IsTelHaihun(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgTelHaihun, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.ZipHaihun:             // 郵便番号（ハイフン付）
                    if (!SharedCheck.IsZipHaihun(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgZipHaihun, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                // The UnFormat date types call the Uf variants of the SharedCheck date tests and
                // report their own messages, separate from the YYYYMMDD and YYYYMM cases above.
                case ImportDataField.ErrorCheckTypeList.UnFormatDateYYYYMMDD:                // 日付 YYYY/MM/DD
                    if (!SharedCheck.IsLongDateUf(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgNoUnFormatDateYYYYMMDD, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
                case ImportDataField.ErrorCheckTypeList.UnFormatDateYYYYMM:               // 年月 YYYY/MM
                    if (!SharedCheck.IsShortDateUf(src))
                    {
                        SetErrorField(FieldSettingCtrl.ErrorMsg.ErrMsgNoUnFormatDateYYYYMM, fldInfo.FieldName, row);
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// 許可値の範囲のチェックを行う
        /// </summary>
        /// <param name="src">input value</param>
        /// <param name="fldInfo">ImportDataField</param>
        /// <param name="row">row No.</param>
        /// <returns>TRUE:OK/FALSE:NG</returns>
        public bool CheckRange(string src, ImportDataField fldInfo, int row)
        {
            // A message is built only when CheckRangeBase rejects the value; the bounds appear in
            // it exactly as written in the setting.
            if (!CheckRangeBase(src, fldInfo))
            {
                string minCond = "";
                string maxCond = "";
                // The lower bound is worded "以上" when inclusive and "より上" when exclusive; the
                // upper bound "以下" when inclusive and "未満" when exclusive. An unlisted
                // RangeCheckType leaves both words empty.
                switch (fldInfo.RangeCheckType)
                {
                    case ImportDataField.RangeCheckTypeList.OverToUnder:
                        minCond = "以上";
                        maxCond = "以下";
                        break;
                    case ImportDataField.RangeCheckTypeList.OverToDown:
                        minCond = "以上";
                        maxCond = "未満";
                        break;
                    case ImportDataField.RangeCheckTypeList.UpToUnder:
                        minCond = "より上";
                        maxCond = "以下";
                        break;
                    case ImportDataField.RangeCheckTypeList.UpToDown:
                        minCond = "より上";
                        maxCond = "未満";
                        break;
                }
                string msg = "";
                // Two bounds use ErrMsgRangeW with four parameters; one bound uses ErrMsgRangeS
                // with that bound and its word. Example: OverToDown, min 1, max 10 and value 10
                // fails the exclusive upper bound and gives "1", "以上", "10", "未満".
                if (fldInfo.RangeMinValue.Length != 0 && fldInfo.RangeMaxValue.Length != 0)
                {
                    msg = FieldSettingCtrl.ErrorMsg.ErrMsgRangeW;
                    msg = msg.Replace("$param1$", fldInfo.RangeMinValue);
                    msg = msg.Replace("$param2$", minCond);
                    msg = msg.Replace("$param3$", fldInfo.RangeMaxValue);
                    msg = msg.Replace("$param4$", maxCond);
                }
                else if (fldInfo.RangeMinValue.Length != 0 && fldInfo.RangeMaxValue.Length == 0)
                {
                    msg = FieldSettingCtrl.ErrorMsg.ErrMsgRangeS;
                    msg = msg.Replace("$param1$", fldInfo.RangeMinValue);
                    msg = msg.Replace("$param2$", minCond);
                }
                else if (fldInfo.RangeMinValue.Length == 0 && fldInfo.RangeMaxValue.Length != 0)
                {
                    msg = FieldSettingCtrl.ErrorMsg.ErrMsgRangeS;
                    msg = msg.Replace("$param1$", fldInfo.RangeMaxValue);
                    msg = msg.Replace("$param2$", maxCond);
                }
                SetErrorField(msg, fldInfo.FieldName, row);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 許可値の範囲のチェック
        /// </summary>
        private bool CheckRangeBase(string src, ImportDataField fldInfo)
        {
            // With neither bound set every value passes, whatever RangeCheckType says.
            if (fldInfo.RangeMinValue.Length == 0 && fldInfo.RangeMaxValue.Length == 0)
            {
                return true;
            }

            // Numeric fields compare as decimals; every other type compares ordinally by character
            // code in the else branch.
            if (fldInfo.ErrorCheckType == ImportDataField.ErrorCheckTypeList.Numeric)    // 数値
            {
                // A missing bound becomes 0m only as a placeholder; the branches below test the
                // bound strings' lengths and never compare against a missing bound.
                var minVale = fldInfo.RangeMinValue.Length != 0 ? decimal.Parse(fldInfo.RangeMinValue) : 0m;
                var maxVale = fldInfo.RangeMaxValue.Length != 0 ? decimal.Parse(fldInfo.RangeMaxValue) : 0m;
                var srcValue = decimal.Parse(src);
                if (fldInfo.RangeMinValue.Length != 0 & fldInfo.RangeMaxValue.Length != 0)
                {
                    // Each RangeCheckType decides which end includes its bound: Over includes the
                    // minimum, Up excludes it, Under includes the maximum, Down excludes it. A
                    // matching value breaks out to return true, and a RangeCheckType with no case
                    // also returns true.
                    switch (fldInfo.RangeCheckType)
                    {
                        case ImportDataField.RangeCheckTypeList.OverToUnder:
                            if (decimal.Compare(minVale, srcValue) <= 0 & decimal.Compare(srcValue, maxVale) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.OverToDown:
                            if (decimal.Compare(minVale, srcValue) <= 0 & decimal.Compare(srcValue, maxVale) < 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.UpToUnder:
                            if (decimal.Compare(minVale, srcValue) < 0 & decimal.Compare(srcValue, maxVale) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.UpToDown:
                            if (decimal.Compare(minVale, srcValue) < 0 & decimal.Compare(srcValue, maxVale) < 0) break;
                            return false;
                    }
                    return true;
                }
                // Only a minimum: the Over types accept a value equal to it, the Up types need a
                // value strictly above it.
                if (fldInfo.RangeMinValue.Length != 0 && fldInfo.RangeMaxValue.Length == 0)
                {
                    switch (fldInfo.RangeCheckType)
                    {
                        case ImportDataField.RangeCheckTypeList.OverToUnder:
                        case ImportDataField.RangeCheckTypeList.OverToDown:
                            if (decimal.Compare(minVale, srcValue) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.UpToUnder:
                        case ImportDataField.RangeCheckTypeList.UpToDown:
                            if (decimal.Compare(minVale, srcValue) < 0) break;
                            return false;
                    }
                    return true;
                }
                // Only a maximum: the Under types accept a value equal to it, the Down types need
                // a value strictly below it.
                if (fldInfo.RangeMinValue.Length == 0 && fldInfo.RangeMaxValue.Length != 0)
                {
                    switch (fldInfo.RangeCheckType)
                    {
                        case ImportDataField.RangeCheckTypeList.OverToUnder:
                        case ImportDataField.RangeCheckTypeList.UpToUnder:
                            if (decimal.Compare(srcValue, maxVale) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.OverToDown:
                        case ImportDataField.RangeCheckTypeList.UpToDown:
                            if (decimal.Compare(srcValue, maxVale) < 0) break;
                            return false;
                    }
                    return true;
                }
                return true;
            }
            else
            {
                // Strings compare by CompareOrdinal, character code by character code, not as
                // numbers or by culture. Example: bounds "10" and "20" reject "9", because '9'
                // sorts after '2'.
                string minVale = fldInfo.RangeMinValue;
                string maxVale = fldInfo.RangeMaxValue;
                string srcValue = src;
                if (fldInfo.RangeMinValue.Length != 0 & fldInfo.RangeMaxValue.Length != 0)
                {
                    switch (fldInfo.RangeCheckType)
                    {
                        case ImportDataField.RangeCheckTypeList.OverToUnder:
                            if (string.CompareOrdinal(minVale, srcValue) <= 0 & string.CompareOrdinal(srcValue, maxVale) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.OverToDown:
                            if (string.CompareOrdinal(minVale, srcValue) <= 0 & string.CompareOrdinal(srcValue, maxVale) < 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.UpToUnder:
                            if (string.CompareOrdinal(minVale, srcValue) < 0 & string.CompareOrdinal(srcValue, maxVale) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.UpToDown:
                            if (string.CompareOrdinal(minVale, srcValue) < 0 & string.CompareOrdinal(srcValue, maxVale) < 0) break;
                            return false;
                    }
                    return true;
                }
                // Same single-bound rules as the numeric branch, using ordinal comparison.
                if (fldInfo.RangeMinValue.Length != 0 && fldInfo.RangeMaxValue.Length == 0)
                {
                    switch (fldInfo.RangeCheckType)
                    {
                        case ImportDataField.RangeCheckTypeList.OverToUnder:
                        case ImportDataField.RangeCheckTypeList.OverToDown:
                            if (string.CompareOrdinal(minVale, srcValue) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.UpToUnder:
                        case ImportDataField.RangeCheckTypeList.UpToDown:
                            if (string.CompareOrdinal(minVale, srcValue) < 0) break;
                            return false;
                    }
                    return true;
                }
                if (fldInfo.RangeMinValue.Length == 0 && fldInfo.RangeMaxValue.Length != 0)
                {
                    switch (fldInfo.RangeCheckType)
                    {
                        case ImportDataField.RangeCheckTypeList.OverToUnder:
                        case ImportDataField.RangeCheckTypeList.UpToUnder:
                            if (string.CompareOrdinal(srcValue, maxVale) <= 0) break;
                            return false;
                        case ImportDataField.RangeCheckTypeList.OverToDown:
                        case ImportDataField.RangeCheckTypeList.UpToDown:
                            if (string.CompareOrdinal(srcValue, maxVale) < 0) break;
                            return false;
                    }
                    return true;
                }
                return true;
            }
        }

        #endregion

        #region 補助メソッド


        /// <summary>
        /// 行数が1からの行数で格納されたリストの有無をBoolean値にて返却する
        /// </summary>
        /// <param name="rowNo">1から始まる行数</param>
        /// <returns>TRUE:範囲内 / FALSE:範囲外</returns>
        public bool ContainsRowEntityListForImport(int rowNo)
        {
            // Shifts the 1-based row to a list index; valid indexes run from 0 to Count-1, so an
            // empty list rejects every row.
            rowNo -= 1;
            if (rowNo < 0 || rowNo > (_entityListForImport.Count - 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 行数が1からの行数で格納されたリストの有無をBoolean値にて返却する
        /// </summary>
        /// <param name="rowNo">1から始まる行数</param>
        /// <returns>TRUE:範囲内 / FALSE:範囲外</returns>
        public bool ContainsRowEntityListForEdit(int rowNo)
        {
            // Same range test against the edit list, which InitRecord keeps at the import list's
            // length.
            rowNo -= 1;
            if (rowNo < 0 || rowNo > (_entityListForEdit.Count - 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// エラー情報が登録されている場合はTrue
        /// </summary>
        /// <param name="row">1から始まる行数</param>
        /// <param name="name">ImportDataFieldのFieldNameの項目名</param>
        /// <returns>TRUE:エラー有 / FALSE:エラー無</returns>
        public bool IsErrorField(int row, string name)
        {
            // Only field-type entries for this row and FieldName count; row and table errors do
            // not, and entries whose IsError is false still yield false.
            var errInput = _importErrorList.Where(x => x.ErrorRowNo == row & x.ErrorFieldKey == name & x.ErrorType == InputErrorInfoImport.ErrorTypeList.Field);
            if (errInput.Count() <= 0)
            {
                return false;
            }
            foreach (var item in errInput)
            {
                if (item.IsError)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// エラー情報が登録されている場合はTrue
        /// </summary>
        /// <param name="row">1から始まる行数</param>
        /// <returns>TRUE:エラー有 / FALSE:エラー無</returns>
        public bool IsErrorRow(int row)
        {
            // Reads the flag directly, so a row never registered by InitRecord throws
            // ArgumentOutOfRangeException instead of returning false; only SetErrorField and
            // SetErrorRow set it.
            return _isErrorRow[row - 1];
        }

        /// <summary>
        /// エラー情報が登録されている場合はTrue
        /// </summary>
        /// <returns>TRUE:エラー有 / FALSE:エラー無</returns>
        public bool IsError()
        {
            // Any entry counts, including table errors, which set no row flag.
            if (_importErrorList.Count == 0) return false;
            return true;
        }

        /// <summary>
        /// エラー一覧情報を返却する
        /// </summary>
        public List<InputErrorInfoImport> GetErrorList()
        {
            if (_importErrorList.Count == 0) return new List<InputErrorInfoImport>();
            // Returns a sorted copy by row, error type, then column. Table entries carry row
            // int.MaxValue, so they come after every row; field errors of a row follow column
            // order, and row-level entries, all with column int.MaxValue, keep the order they were
            // added because OrderBy is stable.
            return _importErrorList.OrderBy(x => x.ErrorRowNo).ThenBy(x => x.ErrorType).ThenBy(x => x.ErrorFieldIndex).ToList();
        }

        #region エラー情報格納
        /// <summary>
        /// エラー情報設定処理(項目)
        /// </summary>
        /// <param name="msg">メッセージ
        /// ※メッセージの中で"\n"と記入が有った場合、改行に変換される。また、"\"単体の記入は不可</param>
        /// <param name="colName">エラー項目</param>
        /// <param name="rowNo">行</param>
        public void SetErrorField(string msg, string colName, int rowNo)
        {
            // Marks both entities of the row as errored; SetErrorEntity ignores rows outside the
            // import list.
            SetErrorEntity(rowNo);
            var msgStr = new StringBuilder();
            // With IsAppendErrorFiledName on, the field's ViewName is prefixed as "( ViewName ) ".
            if (_fieldSettingCtrl.IsAppendErrorFiledName)
            {
                msgStr.Append($"( {get_FieldSetting(colName).ViewName} ) ");
            }
            // The two-character sequence backslash-n written in a message becomes a CRLF line
            // break, so settings can hold multi-line messages as single-line text.
            msgStr.Append(msg.Replace(@"\n", Microsoft.VisualBasic.Constants.vbCrLf));
            // Repeated errors for the same row and field are added to one existing entry instead
            // of a new one, so GetErrorList holds one field entry per row and field.
            InitImportErrorList(rowNo, colName, InputErrorInfoImport.ErrorTypeList.Field).AddError(msgStr.ToString(), _fieldSetting[colName].ViewName);
            // The row must already be registered by InitRecord, since this indexes the flag list
            // directly.
            _isErrorRow[rowNo - 1] = true;
        }

        /// <summary>
        /// エラー情報設定処理(行)
        /// </summary>
        /// <param name="msg">メッセージ
        /// ※メッセージの中で"\n"と記入が有った場合、改行に変換される。また、"\"単体の記入は不可</param>
        /// <param name="rowNo">行</param>
        public void SetErrorRow(string msg, int rowNo)
        {
            SetErrorEntity(rowNo);
            // RowErrorTitle serves as the displayed name because the error belongs to no column.
            string colName = _fieldSettingCtrl.RowErrorTitle;       // 列ではないが項目の解りやすいように設定する
            var msgStr = new StringBuilder();
            if (_fieldSettingCtrl.IsAppendErrorFiledName)
            {
                msgStr.Append($"( {colName} ) ");
            }
            msgStr.Append(msg.Replace(@"\n", Microsoft.VisualBasic.Constants.vbCrLf));
            // Row entries are never merged: each call adds a new entry with an empty field key and
            // ErrorFieldIndex int.MaxValue.
            InitImportErrorList(rowNo, "", InputErrorInfoImport.ErrorTypeList.Row).AddError(msgStr.ToString(), colName, InputErrorInfoImport.ErrorTypeList.Row);
            _isErrorRow[rowNo - 1] = true;
        }

        /// <summary>
        /// エラー情報設定処理(表)
        /// </summary>
        /// <param name="msg">メッセージ
        /// ※メッセージの中で"\n"と記入が有った場合、改行に変換される。また、"\"単体の記入は不可</param>
        public void SetErrorTable(string msg)
        {
            // Table errors show TableErrorTitle as their name.
            string colName = _fieldSettingCtrl.TableErrorTitle;       // 列ではないが項目の解りやすいように設定する
            var msgStr = new StringBuilder();
            if (_fieldSettingCtrl.IsAppendErrorFiledName)
            {
                msgStr.Append($"( {colName} ) ");
            }
            msgStr.Append(msg.Replace(@"\n", Microsoft.VisualBasic.Constants.vbCrLf));
            // Row int.MaxValue sorts table errors after every row in GetErrorList; no entity or
            // row flag changes, so IsErrorRow stays false while IsError becomes true.
            InitImportErrorList(int.MaxValue, "", InputErrorInfoImport.ErrorTypeList.Table).AddError(msgStr.ToString(), colName, InputErrorInfoImport.ErrorTypeList.Table);
        }

        private void SetErrorEntity(int rowNo)
        {
            // Rows outside 1 to Count of the import list are ignored, because GetEntityList
            // indexes both lists without a check.
            if (1 <= rowNo && rowNo <= _entityListForImport.Count)
            {
                foreach (ImportDataEntityBase item in GetEntityList(rowNo))
                {
                    item.IsErrorRow = true;
                }
            }
        }

        /// <summary>
        /// Returns the entry to append to: a Field error reuses an existing entry with the same row
        /// and key, while Row and Table errors always get a new one.
        /// </summary>
        private InputErrorInfoImport InitImportErrorList(int rowNo, string colName, InputErrorInfoImport.ErrorTypeList eType)
        {
            if (eType == InputErrorInfoImport.ErrorTypeList.Field)
            {
                IEnumerable<InputErrorInfoImport> cnt = _importErrorList.Where(x => x.ErrorRowNo == rowNo & x.ErrorFieldKey == colName & x.ErrorType == eType);
                if (cnt.Count() >= 1) return cnt.First();
            }
            var newError = new InputErrorInfoImport();
            // ErrorSeq numbers entries from 1 in the order they are created.
            newError.ErrorSeq = _importErrorList.Count + 1;
            newError.ErrorRowNo = rowNo;
            newError.ErrorFieldKey = colName;
            // Non-field entries keep int.MaxValue so they sort after field entries in
            // GetErrorList; field entries take the column position from the setting, and an
            // unknown colName throws there.
            newError.ErrorFieldIndex = int.MaxValue;
            newError.ErrorType = eType;
            if (eType == InputErrorInfoImport.ErrorTypeList.Field)
            {
                newError.ErrorFieldIndex = get_FieldSetting(colName).ColIndex;
            }
            _importErrorList.Add(newError);
            return newError;
        }

        #endregion

        #region フィールドのTrimメソッド

        /// <summary>
        /// データ格納時に補正を行う(Editの場合は、削除+トリムで対応。)
        /// </summary>
        /// <param name="iValue">inputValue</param>
        /// <param name="eValue">editValue</param>
        /// <param name="fldInfo">フィールド情報</param>
        protected void FieldTrim(ref string iValue, ref string eValue, ImportDataField fldInfo)
        {
            // The setting-wide trim runs first, then the field's own, and both apply. Example: a
            // global AllTrimStartEntity with a field EditTrimEndEntityOnly trims the start of both
            // values and also the end of the edit value.
            FieldTrim(FieldSettingCtrl.FieldsTrim, ref iValue, ref eValue);
            FieldTrim(fldInfo.FieldTrim, ref iValue, ref eValue);
        }

        /// <summary>
        /// データ格納時に補正を行う(Editの場合は、トリムで対応。)
        /// </summary>
        /// <param name="trimType">補正方法の指定</param>
        /// <param name="iValue">inputValue</param>
        /// <param name="eValue">editValue</param>
        protected void FieldTrim(ImportDataSetting.FieldTrimType trimType, ref string iValue, ref string eValue)
        {
            // Values outside the listed cases leave both strings unchanged; the Edit types trim
            // only the edit value, so the import value keeps the text as read.
            switch (trimType)
            {
                case ImportDataSetting.FieldTrimType.None:
                    break;
                case ImportDataSetting.FieldTrimType.AllTrimEntity:
                    iValue = iValue.Trim(' ').Trim('　');
                    eValue = eValue.Trim(' ').Trim('　');
                    break;
                case ImportDataSetting.FieldTrimType.AllTrimStartEntity:
                    iValue = iValue.TrimStart(' ').TrimStart('　');
                    eValue = eValue.TrimStart(' ').TrimStart('　');
                    break;
                case ImportDataSetting.FieldTrimType.AllTrimEndEntity:
                    iValue = iValue.TrimEnd(' ').TrimEnd('　');
                    eValue = eValue.TrimEnd(' ').TrimEnd('　');
                    break;
                case ImportDataSetting.FieldTrimType.EditTrimEntityOnly:
                    eValue = eValue.Trim(' ').Trim('　');
                    break;
                case ImportDataSetting.FieldTrimType.EditTrimStartEntityOnly:
                    eValue = eValue.TrimStart(' ').TrimStart('　');
                    break;
                case ImportDataSetting.FieldTrimType.EditTrimEndEntityOnly:
                    eValue = eValue.TrimEnd(' ').TrimEnd('　');
                    break;
            }
        }

        #endregion

        #region Dispose処理

        /// <summary>
        /// Disposeメソッド(デフォルト料行)
        /// </summary>
        public virtual void Dispose()
        {
            // Drops the references to settings, lists and errors; members that use these fields
            // throw NullReferenceException afterward.
            _fieldSetting = null;
            _fieldSettingCtrl = null;
            _entityListForImport = null;
            _entityListForEdit = null;
            _importErrorList = null;
        }

        #endregion

        /// <summary>
        /// Returns the import and edit entity of a 1-based row, in that order, with no bounds
        /// check; SetErrorEntity checks the row first.
        /// </summary>
        private List<readEntity> GetEntityList(int rowNo)
        {
            var result = new List<readEntity>();
            result.Add(_entityListForImport[rowNo - 1]);
            result.Add(_entityListForEdit[rowNo - 1]);
            return result;
        }

        #endregion

    }
}
