/*
 * Describes one input field of an import layout: the kind of character or format check to apply,
 * numeric digit limits, required and range settings, length limits and whether length is checked
 * in Shift_JIS, naming, filler status, column position and trimming. Each property is a plain
 * get/set over a private field, grouped by Category so a property grid shows check settings,
 * CSV/fixed-length settings and general settings apart. The constructor puts every field into a
 * known state that matches the DefaultValue attributes, so the designer treats an untouched field
 * as default and writes nothing for it. No setter validates its value, so combinations such as
 * MinLength above MaxLength are stored exactly as given.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// ImportDataSettingのFieldsで使用するインプットフィールド定義を設定するプロパティです
    /// （概念上はImportDataFieldの集合体がFieldsに相当します）
    /// </summary>
    public class ImportDataField
    {
        #region enums

        /// <summary>
        /// エラーチェック動作を指定するEnum
        /// </summary>
        public enum ErrorCheckTypeList
        {
            /// <summary>
            /// エラーチェックを行わない
            /// 
            /// Yubin4Updateのデフォルト動作
            /// </summary>
            None = 0,
            /// <summary>
            /// 数値以外の文字や記号が入力された場合にエラーチェックを行う
            /// 
            /// 全角が入力された場合も半角が入力された場合もエラーとみなさない
            /// （小数点等のその他文字もエラーとみなされない）
            /// </summary>
            Number = 1,
            /// <summary>
            /// 半角の数値以外の文字や記号が入力された場合にエラーチェックを行う
            /// 
            /// 全角は許可しない
            /// （小数点等のその他文字は許可する）
            /// </summary>
            Numeric = 2,
            /// <summary>
            /// 半角以外の文字が入力された場合にエラーチェックを行う
            /// 
            /// （数値・小文字英字・大文字英字・小数点等の記号は許可する）
            /// </summary>
            NarrowChar = 3,
            /// <summary>
            /// 全角以外の文字が入力された場合にエラーチェックを行う
            /// </summary>
            WideChar = 4,
            /// <summary>
            /// 大文字が入力された場合にエラーチェックを行う
            /// 
            /// （英字以外の文字は許可する）
            /// </summary>
            LowerNarrowChar = 5,
            /// <summary>
            /// 小文字が入力された場合にエラーチェックを行う
            /// 
            /// （英字以外の文字は許可する）
            /// </summary>
            UpperNarrowChar = 6,
            /// <summary>
            /// 入力された文字がYYYYMMDDフォーマットに合わない場合にエラーチェックを行う
            /// 
            /// 文字種等のチェックは別途行い、あくまでYYYYMMDDに整形できるかを元に
            /// チェックを行います
            /// </summary>
            DateYYYYMMDD = 7,
            /// <summary>
            /// 入力された文字がYYYYMMフォーマットに合わない場合にエラーチェックを行う
            /// 
            /// 文字種等のチェックは別途行い、あくまでYYYYMMに整形できるかを元に
            /// チェックを行います
            /// </summary>
            DateYYYYMM = 8,
            /// <summary>
            /// 入力された文字がNNN-NNNN-NNNNフォーマットに合わない場合にエラーチェックを行う
            /// 
            /// 文字種等のチェックは別途行い、あくまでNNN-NNNN-NNNNに整形できるかを元に
            /// チェックを行います
            /// </summary>
            TelHaihun = 9,
            /// <summary>
            /// 入力された文字がNNN-NNNNフォーマットに合わない場合にエラーチェックを行う
            /// 
            /// 文字種等のチェックは別途行い、あくまでNNN-NNNNに整形できるかを元に
            /// チェックを行います
            /// </summary>
            ZipHaihun = 10,
            /// <summary>
            /// 入力された文字がYYYYMMDDフォーマットに合わない場合にエラーチェックを行う
            /// 
            /// 文字種等のチェックは別途行い、あくまでYYYYMMDDに整形できるかを元に
            /// チェックを行います。
            /// 
            /// （２００７年２月１７日以降に対応している和暦を許容）
            /// </summary>
            UnFormatDateYYYYMMDD = 11,
            /// <summary>
            /// 入力された文字がYYYYMMフォーマットに合わない場合にエラーチェックを行う
            /// 
            /// 文字種等のチェックは別途行い、あくまでYYYYMMに整形できるかを元に
            /// チェックを行います。
            /// 
            /// （２００７年２月１７日以降に対応している和暦を許容）
            /// </summary>
            UnFormatDateYYYYMM = 12,
        }

        /// <summary>
        /// 範囲チェックの種別を指定するEnum
        /// </summary>
        public enum RangeCheckTypeList
        {
            /// <summary>
            /// 最小値以下、最大値以上をNGとする
            /// </summary>
            OverToUnder,
            /// <summary>
            /// 最小値以下、最大値未満をNGとする
            /// </summary>
            OverToDown,
            /// <summary>
            /// 最小値未満、最大値以上をNGとする
            /// </summary>
            UpToUnder,
            /// <summary>
            /// 最小値未満、最大値未満をNGとする
            /// </summary>
            UpToDown,
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Every field is assigned explicitly because several defaults are not the type's zero
        /// value: IsLengthSJis starts true, MaxLength starts at Int32.MaxValue, and the strings
        /// start empty rather than null.
        /// </summary>
        public ImportDataField()
        {
            // ErrorCheckTypeList.None is the zero member, so the error check starts switched off.
            _errorCheckType = ErrorCheckTypeList.None;
            _isNumericMinus = false;
            _maxNumericSeisu = 0;
            _maxNumericSyosu = 0;
            _isMustInput = false;
            // Both range bounds start as empty strings, which is the value their DefaultValue
            // attributes declare.
            _rangeMinValue = "";
            _rangeMaxValue = "";
            // OverToUnder is the first RangeCheckTypeList member and matches the DefaultValue
            // attribute on RangeCheckType.
            _rangeCheckType = RangeCheckTypeList.OverToUnder;
            _isLengthSJis = true;
            // Int32.MaxValue is 2147483647, so with these defaults the length window runs from 0
            // through 2147483647.
            _maxLength = Int32.MaxValue;
            _minLength = 0;
            _fieldName = "";
            _viewName = "";
            _isFiller = false;
            // ColIndex starts at 0; only derived classes or code in the same assembly can change
            // it, through its protected internal setter.
            _colIndex = 0;
            // Uses the trim enum nested in ImportDataSetting, so the per-field trim and the
            // setting-wide trim share one set of options; None is the default.
            _fieldTrim = ImportDataSetting.FieldTrimType.None;
        }
        #endregion
        #region 各Propertyステータス
        /// <summary>
        /// The fields are declared after the constructor; that has no effect, since none of them
        /// has an initializer and all are assigned in the constructor.
        /// </summary>
        private ErrorCheckTypeList _errorCheckType;
        private bool _isNumericMinus;
        /// <summary>
        /// Integer-part digit limit used with Numeric checking; paired with _maxNumericSyosu for
        /// the fractional part.
        /// </summary>
        private int _maxNumericSeisu;
        private int _maxNumericSyosu;
        private bool _isMustInput;
        /// <summary>
        /// Range bounds are kept as text so one pair can serve both text and numeric comparison,
        /// depending on the error check type.
        /// </summary>
        private string _rangeMinValue;
        private string _rangeMaxValue;
        private RangeCheckTypeList _rangeCheckType;
        /// <summary>
        /// The only bool field here whose default is true; the others start false.
        /// </summary>
        private bool _isLengthSJis;
        private int _maxLength;
        private int _minLength;
        private string _fieldName;
        private string _viewName;
        private bool _isFiller;
        /// <summary>
        /// Column position, changed only through the restricted ColIndex setter.
        /// </summary>
        private int _colIndex;
        private ImportDataSetting.FieldTrimType _fieldTrim;
        #endregion
        #region Propertyプロシージャ


        /// <summary>
        /// エラーチェックの方法を設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(ErrorCheckTypeList.None),
        Description(
            "エラーチェックの動作を設定します。設定値の詳しい内容は、[ Norroto.ElriZa.Core.Forms.ImportDataField.ErrorCheckTypeList ]を参照してください。"
            ),
        Category("エラーチェック")
        ]
        public ErrorCheckTypeList ErrorCheckType
        {
            get
            {
                return _errorCheckType;
            }
            set
            {
                // Any enum value, including an undefined number cast to ErrorCheckTypeList, is
                // stored without checking.
                _errorCheckType = value;
            }
        }

        /// <summary>
        /// エラーチェックでNumericが選択された際にマイナスを容認するかを設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false),
        Description("エラーチェックでNumericが選択されている場合にマイナスを許可す場合はTrueを設定します。"),
        Category("エラーチェック")
        ]
        public bool IsNumericMinus
        {
            get
            {
                return _isNumericMinus;
            }
            set
            {
                // Stored independently of ErrorCheckType; setting it while another check type is
                // selected is accepted.
                _isNumericMinus = value;
            }
        }

        /// <summary>
        /// エラーチェックでNumericが選択された場合の許容される整数部の桁数を設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(0),
        Description("エラーチェックでNumericが選択されている場合の許容される整数部の桁数を設定します。"),
        Category("エラーチェック")
        ]
        public int MaxNumericSeisu
        {
            get
            {
                return _maxNumericSeisu;
            }
            set
            {
                // Negative digit counts are accepted, because the setter performs no range check.
                _maxNumericSeisu = value;
            }
        }

        /// <summary>
        /// エラーチェックでNumericが選択された場合の許容される小数部の桁数を設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(0),
        Description("エラーチェックでNumericが選択されている場合の許容される小数部の桁数を設定します。"),
        Category("エラーチェック")
        ]
        public int MaxNumericSyosu
        {
            get
            {
                return _maxNumericSyosu;
            }
            set
            {
                // Same as MaxNumericSeisu: no range check, and 0 is both the default and a
                // storable value.
                _maxNumericSyosu = value;
            }
        }

        /// <summary>
        /// 必須チェックを行うかを設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false),
        Description("必須入力チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。"),
        Category("エラーチェック")
        ]
        public bool IsMustInput
        {
            get
            {
                return _isMustInput;
            }
            set
            {
                // Plain flag; setting it does not touch MinLength or the range bounds.
                _isMustInput = value;
            }
        }

        /// <summary>
        /// 範囲チェックに使用する最小値を文字列で設定します
        /// 
        /// （エラーチェックが[ Numeric ]のみ数値比較となります）
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        Description("入力可能な最小値を設定します。未入力の場合は最小値なしとみなします。また、[ ErrorCheckType = Numeric ]とされている場合は数値として比較を行います。"),
        Category("エラーチェック")
        ]
        public string RangeMinValue
        {
            get
            {
                return _rangeMinValue;
            }
            set
            {
                // Kept as raw text and not parsed here, so a bound that is not a number is not
                // caught when it is assigned.
                _rangeMinValue = value;
            }
        }

        /// <summary>
        /// 範囲チェックに使用する最大値を文字列で設定します
        /// 
        /// （エラーチェックが[ Numeric ]のみ数値比較となります）
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        Description(
          "入力可能な最大値を設定します。未入力の場合は最大値なしとみなします。また、[ ErrorCheckType = Numeric ]とされている場合は数値として比較を行います。"),
        Category("エラーチェック")
        ]
        public string RangeMaxValue
        {
            get
            {
                return _rangeMaxValue;
            }
            set
            {
                // Not compared with RangeMinValue, so a maximum below the minimum is stored as
                // given.
                _rangeMaxValue = value;
            }
        }

        /// <summary>
        /// 範囲チェックの種別を設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(RangeCheckTypeList.OverToUnder),
        Description("範囲チェックの種別を設定します(以上、以下など)。"),
        Category("エラーチェック")
        ]
        public RangeCheckTypeList RangeCheckType
        {
            get
            {
                return _rangeCheckType;
            }
            set
            {
                // Any RangeCheckTypeList value is stored without checking.
                _rangeCheckType = value;
            }
        }

        /// <summary>
        /// レングスチェックをShiftJISで行う場合はTrueを設定してください。
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true),
        Description("LengthチェックをSJISとする場合はTrueを設定してください。"),
        Category("エラーチェック")
        ]
        public bool IsLengthSJis
        {
            get
            {
                return _isLengthSJis;
            }
            set
            {
                // Stored only; changing it does not adjust MaxLength or MinLength.
                _isLengthSJis = value;
            }
        }

        /// <summary>
        /// 最大入力桁数を設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(int.MaxValue),
        Description("最大入力桁数を設定します。"),
        Category("エラーチェック")
        ]
        public int MaxLength
        {
            get
            {
                return _maxLength;
            }
            set
            {
                // Not compared with MinLength; the two limits are set independently and can be
                // left inconsistent.
                _maxLength = value;
            }
        }

        /// <summary>
        /// 最小入力桁数を設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(0),
        Description("最大入力桁数を設定します。"),
        Category("エラーチェック")
        ]
        public int MinLength
        {
            get
            {
                return _minLength;
            }
            set
            {
                // Negative values are accepted, because the setter has no range check.
                _minLength = value;
            }
        }

        /// <summary>
        /// フィールド名を設定します。
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        Description("フィールド識別名(バインド先のプロパティ名を兼ねる)を設定します。"),
        Category("その他")
        ]
        public string FieldName
        {
            get
            {
                return _fieldName;
            }
            set
            {
                // Stored verbatim; an empty name is the default and is a valid state for this
                // object.
                _fieldName = value;
            }
        }

        /// <summary>
        /// エラー発生時などに使用する項目の呼び名を設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        Description("エラー表示などで使用される項目の論理名を設定します"),
        Category("設定")
        ]
        public string ViewName
        {
            get
            {
                return _viewName;
            }
            set
            {
                // Display name kept separate from FieldName so the two can differ.
                _viewName = value;
            }
        }

        /// <summary>
        /// フィラーを設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false),
        Description("読み飛ばし項目とする場合はTrueを設定します"),
        Category("設定")
        ]
        public bool IsFiller
        {
            get
            {
                return _isFiller;
            }
            set
            {
                // Plain flag with no effect on the other settings when it changes.
                _isFiller = value;
            }
        }

        /// <summary>
        /// 列位置を格納します
        /// 
        /// <remarks>
        /// Yubin４Update ver 2.01対応版から追加
        ///
        /// 現在このプロパティは外部から設定することができません。
        /// </remarks>
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ColIndex
        {
            get
            {
                return _colIndex;
            }
            // protected internal means protected or internal, so derived classes anywhere and any
            // code in this assembly may set it, while Browsable(false) keeps it out of the
            // property grid.
            protected internal set
            {
                _colIndex = value;
            }
        }

        /// <summary>
        /// フィールドに対してTrimを行います
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(ImportDataSetting.FieldTrimType.None),
        Description("フィールドに対して自動でTrimを実行するかを設定します。Trimされる文字は、全角／半角スペースです。[ ImportDataSetting.FieldsTrim ]でTrimが実行された後で実行さる設定となります。"),
        Category("ＣＳＶ／固定長")
        ]
        public ImportDataSetting.FieldTrimType FieldTrim
        {
            get
            {
                return _fieldTrim;
            }
            set
            {
                // Any FieldTrimType value is stored without checking.
                _fieldTrim = value;
            }
        }
        #endregion
    }
}
