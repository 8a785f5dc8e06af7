/*
 * Holds import settings as a designer component: the fields to read, the error message set, the
 * titles used for row-level and whole-table errors, whether automatic field checks run, and how
 * field values are trimmed. It only stores values and has no logic of its own. The constructor
 * defaults match each property's DefaultValue attribute, so the designer serializes only settings
 * that were changed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Entity;

namespace Norroto.ElriZa.Core.Forms
{
    [ToolboxBitmap(typeof(UserControl))]
    public class ImportDataSetting : Component
    {

        #region "パブリック定義"

        /// <summary>
        /// Besides None, the values form two groups, AllTrim and EditTrim, and each group has a
        /// both-ends, start-only and end-only variant.
        /// </summary>
        public enum FieldTrimType
        {
            None,
            AllTrimEntity,
            AllTrimStartEntity,
            AllTrimEndEntity,
            EditTrimEntityOnly,
            EditTrimStartEntityOnly,
            EditTrimEndEntityOnly
        }

        private bool _isAutoFieldsCheck;
        private bool _isAppendErrorFiledName;

        /// <summary>
        /// Fields and ErrorMsg are created once in the constructor and exposed getter-only with
        /// Content serialization, so the designer fills these instances rather than replacing them.
        /// </summary>
        private List<ImportDataField> _fields;
        private InputErrorMessageImport _errorMsg;
        private string _rowErrorTitle;
        private string _tableErrorTitle;

        private FieldTrimType _fieldsTrim;

        public ImportDataSetting() : base()
        {
            _isAutoFieldsCheck = true;
            _isAppendErrorFiledName = false;

            _fields = new List<ImportDataField>();
            _errorMsg = new InputErrorMessageImport();
            _rowErrorTitle = "行エラー";
            _tableErrorTitle = "全体エラー";

            // End-trimming is the default, in step with the DefaultValue attribute on FieldsTrim.
            _fieldsTrim = FieldTrimType.AllTrimEndEntity;
        }

        /// <summary>
        /// Adding itself to the container means the component is disposed when the container is
        /// disposed, as with designer-created components.
        /// </summary>
        public ImportDataSetting(IContainer container) : this()
        {
            container.Add(this);
        }

        //Disposeオーバーライドです。
        protected override void Dispose(bool disposing)
        {
            // There is nothing of its own to release; the try/finally only guarantees that
            // base.Dispose runs.
            try
            {
            }
            finally
            {
                //ベースクラスのDisposeを呼び出します。
                //これを行なうと親クラスもきちんとファイナライズ／リソースの解放を行えます。
                base.Dispose(disposing);
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [Description("自動項目チェックを実行する場合はTrueを設定します。")]
        [Category("その他")]
        public bool IsAutoFieldsCheck
        {
            get
            {
                return _isAutoFieldsCheck;
            }
            set
            {
                _isAutoFieldsCheck = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("エラーメッセージに[ エラー項目の論理名 ]を付加する場合はTrueを設定します。")]
        [Category("その他")]
        public bool IsAppendErrorFiledName
        {
            get
            {
                return _isAppendErrorFiledName;
            }
            set
            {
                _isAppendErrorFiledName = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("読み込みを行うフィールド情報を設定します。")]
        [Category("その他")]
        public List<ImportDataField> Fields
        {
            get
            {
                return _fields;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("標準チェックで使用するエラーメッセージです。")]
        [Category("Extend - エラーチェック")]
        public InputErrorMessageImport ErrorMsg
        {
            get
            {
                return _errorMsg;
            }
        }

        [Browsable(true)]
        [DefaultValue("行エラー")]
        [Description("行レベルエラーで表示される[ エラー項目の論理名 ]を設定します。")]
        [Category("その他")]
        public string RowErrorTitle
        {
            get
            {
                return _rowErrorTitle;
            }
            set
            {
                _rowErrorTitle = value;
            }
        }

        [Browsable(true)]
        [DefaultValue("全体エラー")]
        [Description("全体レベルエラーで表示される[ エラー項目の論理名 ]を設定します。")]
        [Category("その他")]
        public string TableErrorTitle
        {
            get
            {
                return _tableErrorTitle;
            }
            set
            {
                _tableErrorTitle = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(FieldTrimType.AllTrimEndEntity)]
        [Description("各フィールドに対して自動でTrimを実行するかを設定します。Trimされる文字は、全角／半角スペースです。")]
        [Category("ＣＳＶ／固定長")]
        public FieldTrimType FieldsTrim
        {
            get
            {
                return _fieldsTrim;
            }

            set
            {
                _fieldsTrim = value;
            }
        }

        #endregion

    }
}
