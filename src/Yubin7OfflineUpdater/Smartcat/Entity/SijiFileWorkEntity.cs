/*
 * Holds one row of an instruction work file as an import entity built on the framework's CSV
 * import base. Most properties are plain get/set wrappers over private fields. The two ...ToString
 * setters keep a text value and a parsed decimal in step, DependList splits the Depend text on
 * colons, and UpdateCheck normalises its value to "1" or "0". The constructor creates the error
 * list, so a new instance starts with an empty, non-null list.
 */
using System;
using System.Collections.Generic;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Entity
{
    /// <summary>
    /// テーブル SijiFileWork 用エンティティ
    /// </summary>
    /// <value>0.001</value>
    public class SijiFileWorkEntity : Norroto.ElriZa.Core.Entity.ImportDataCsvEntityBase
    {
        #region メンバ変数
        private decimal _gyoNo;
        private string _gyoNoToString;
        private string _dataStatus;
        /// <summary>
        /// Each entry is a string array describing one field error. The list stays non-null after
        /// construction unless a caller assigns null through ErrFieldMsgList.
        /// </summary>
        private List<string[]> _errFieldMsgList;             //作業ファイルの項目エラーリスト「項目名チェック」参照
        private string _updateCheck;
        private decimal _sijiBango;
        private string _sijiBangoToString;
        private string _updDate;
        private string _downloadUrl;
        private string _comment;
        private string _execMode;
        private string _priority;
        private string _depend;
        private string _applied;

        #endregion

        #region エンティティ

        public SijiFileWorkEntity()
            : base()
        {
            this._errFieldMsgList = new List<string[]>();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// プロパティ「行番号」
        /// </summary>
        public virtual decimal GyoNo
        {
            get { return _gyoNo; }
            set { _gyoNo = value; }
        }

        /// <summary>
        /// プロパティ「行番号」
        /// </summary>
        public virtual string GyoNoToString
        {
            get { return this._gyoNoToString; }
            set
            {
                // The raw text is stored first and kept as given even when it fails to parse, so
                // the string and decimal views can differ. For "abc", this field keeps "abc" while
                // GyoNo becomes 0.
                this._gyoNoToString = value;
                if (string.IsNullOrEmpty(value))
                {
                    this._gyoNo = default(decimal);
                    return;
                }

                decimal ret;
                // decimal.TryParse uses the current culture with number styles that allow group
                // separators, so "1,234" parses as 1234 under a comma-grouping culture. Any
                // failure yields 0 instead of an exception.
                if (decimal.TryParse(value, out ret))
                {
                    this._gyoNo = ret;
                }
                else
                {
                    this._gyoNo = default(decimal);
                }
            }
        }

        /// <summary>
        /// プロパティ「データステータス」
        /// </summary>
        public virtual string DataStatus
        {
            get { return this._dataStatus; }
            set { this._dataStatus = value; }
        }

        /// <summary>
        /// プロパティ「作業ファイルの項目エラーリスト」
        /// 「検索条件名チェック」参照
        /// </summary>
        public virtual List<string[]> ErrFieldMsgList
        {
            get { return _errFieldMsgList; }
            set { _errFieldMsgList = value; }
        }

        /// <summary>
        /// プロパティ「依存リスト」
        /// </summary>
        /// <returns></returns>
        public virtual string[] DependList
        {
            get
            {
                if (string.IsNullOrEmpty(_depend))
                {
                    // Returns null, not an empty array, when Depend is null or empty, so callers
                    // must check for null before iterating.
                    return null;
                }

                // Splits on every colon and keeps empty entries. "A:B" gives two items, and "A::B"
                // gives three with an empty middle one.
                return _depend.Split(new string[] { ":" }, StringSplitOptions.None);
            }
        }

        /// <summary>
        /// プロパティ「更新回数」
        /// </summary>
        public virtual string UpdateCheck
        {
            get
            {
                // Only the exact string "1" passes through. Null, "0", "2" or any other value
                // reads back as "0", while the field still holds whatever was set.
                if (_updateCheck == "1") { return _updateCheck; }
                return "0";
            }
            set { _updateCheck = value; }
        }

        /// <summary>
        /// プロパティ「指示情報の番号」
        /// </summary>
        public virtual decimal SijiBango
        {
            get { return _sijiBango; }
            set { _sijiBango = value; }
        }

        /// <summary>
        /// プロパティ「指示情報の番号」
        /// </summary>
        public virtual string SijiBangoToString
        {
            get { return this._sijiBangoToString; }
            set
            {
                // Follows the same pattern as GyoNoToString: the text is kept verbatim, and
                // SijiBango gets the parsed value, or 0 when the text is empty or not a number.
                // For example, "12.5" gives 12.5.
                this._sijiBangoToString = value;
                if (string.IsNullOrEmpty(value))
                {
                    this._sijiBango = default(decimal);
                    return;
                }

                decimal ret;
                if (decimal.TryParse(value, out ret))
                {
                    this._sijiBango = ret;
                }
                else
                {
                    this._sijiBango = default(decimal);
                }
            }
        }

        /// <summary>
        /// プロパティ「更新日」
        /// </summary>
        public virtual string UpdDate
        {
            get { return _updDate; }
            set { _updDate = value; }
        }

        /// <summary>
        /// プロパティ「ダウンロードURL」
        /// </summary>
        public virtual string DownloadUrl
        {
            get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }

        /// <summary>
        /// プロパティ「コメント」
        /// </summary>
        public virtual string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// プロパティ「実行モード」
        /// </summary>
        public virtual string ExecMode
        {
            get { return _execMode; }
            set { _execMode = value; }
        }

        /// <summary>
        /// プロパティ「優先度」
        /// </summary>
        public virtual string Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// プロパティ「依存」
        /// </summary>
        public virtual string Depend
        {
            get { return _depend; }
            set { _depend = value; }
        }

        /// <summary>
        /// プロパティ「適用済み」
        /// </summary>
        public virtual string Applied
        {
            get { return _applied; }
            set { _applied = value; }
        }

        #endregion
    }
}
