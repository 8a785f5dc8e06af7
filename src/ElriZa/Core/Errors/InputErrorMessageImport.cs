/*
 * Holds the editable error texts for import checks. It overrides the date, numeric and
 * database-mismatch texts of InputErrorMessage and adds texts of its own for import: no data,
 * blank line, unseparated dates, fixed-length record size, and CSV field count and parse failures.
 * ExpandableObjectConverter lets a designer property grid open the object and edit each text. Each
 * DefaultValue attribute repeats its field's starting text, so the designer treats an unchanged
 * text as the default. Tokens such as $param1$ stay in the text as written, and nothing in this
 * class replaces them.
 */
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Errors
{
/// <summary>
/// 取込専用クラス
/// エラーメッセージを設定するクラスです。
/// </summary>
///--------------------------------------------------
[TypeConverter(typeof(ExpandableObjectConverter))]
public class InputErrorMessageImport : InputErrorMessage
{
    /// <summary>
    /// メンバー変数
    /// </summary>
    private string _errMsgUnMatchDatabase = ("入力された内容はデータベースの登録情報に存在しません。");
    /// <summary>
    /// The "\\n" here is a backslash followed by n, not a line break; InputErrorInfo's indexer can
    /// convert it to CRLF.
    /// </summary>
    private string _errMsgNumericOnly = ("数値のみ入力可能です。\\n" + "[ 最大桁数 = (整数部：$param1$桁、小数部：$param2$桁)、負数 = $param3$ ]");
    private string _errMsgNoDateYYYYMMDD = ("日付として認識できません(年月日)。");
    private string _errMsgNoDateYYYYMM = ("日付として認識できません(年月)。");
    /// <summary>
    /// Has the same text as the YYYYMMDD message but sits in its own field, so each date format can
    /// be reworded separately.
    /// </summary>
    private string _errMsgNoDateYYMMDD = ("日付として認識できません(年月日)。");
    private string _errMsgNoDateMMDD = ("日付として認識できません(月日)。");

    //取込用エラーメッセージ項目 == S
    private string _errMsgNoImportData = ("指定されたデータ(ファイル)に取り込めるデータが存在しません。");                //取込可能データなし
    private string _errMsgEmptyLine = ("読み込んだ行が空白(ブランク)です。");                                            //空白行

    /// <summary>
    /// These four repeat the texts of the NoDate fields above. Their attribute descriptions tie
    /// them to unseparated formats such as YYYYMMDD, while the NoDate ones cover slash-separated
    /// formats such as YYYY/MM/DD.
    /// </summary>
    private string _errMsgNoUnFormatDateYYYYMMDD = ("日付として認識できません(年月日)。");                            //無効な日付の入力(YYYYMMDD)
    private string _errMsgNoUnFormatDateYYYYMM = ("日付として認識できません(年月)。");                                //無効な日付の入力(YYYYMM)
    private string _errMsgNoUnFormatDateYYMMDD = ("日付として認識できません(年月日)。");                             //無効な日付の入力(YYMMDD)
    private string _errMsgNoUnFormatDateMMDD = ("日付として認識できません(月日)。");                                 //無効な日付の入力(MMDD)

    /// <summary>
    /// $param1$ in both size messages stands for a record size in bytes.
    /// </summary>
    private string _errMsgLengthUnder = ("読み込まれた行は指定サイズ[ $param1$ Byte ]を下回っています。");             //レコードサイズ(指定以下)
    private string _errMsgLengthOver = ("読み込まれた行は指定サイズ[ $param1$ Byte ]をオーバーしています。");           //レコードサイズ(指定以上)

    /// <summary>
    /// $param1$ stands for a field count.
    /// </summary>
    private string _errMsgFieldCountUnder = ("読み込まれた行は指定フィールド数[ $param1$ ]を下回っています。");        //フィールド数(指定以下)
    private string _errMsgFieldUnParse = ("読み込まれた行は設定内容に誤りがあるためフィールドとして分解できません。");   //フィールド解析不可
    //取込用エラーメッセージ項目 == E

    /// <summary>
    /// コンストラクタ
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public InputErrorMessageImport() : base()
    {
    }

    /// <summary>
    /// 取込エラーメッセージプロパティ群
    /// メッセージ内容を取得します。
    /// </summary>
    ///--------------------------------------------------
    [Browsable(true), DefaultValue("入力された内容はデータベースの登録情報に存在しません。"), Description("データベースに存在しない内容を入力"), Category("Extend - エラーチェック")]
    public override string ErrMsgUnMatchDatabase { get { return _errMsgUnMatchDatabase; } set { _errMsgUnMatchDatabase = value; } }

    /// <summary>
    /// This default must match the initializer of _errMsgNumericOnly character for character,
    /// backslash included, or the designer treats the starting text as changed.
    /// </summary>
    [Browsable(true), DefaultValue("数値のみ入力可能です。\\n[ 最大桁数 = (整数部：$param1$桁、小数部：$param2$桁)、負数 = $param3$ ]"), Description("数値のみ入力可能。$paramX$と記述すると指定文字が置き換えられます。パラメータの意味は次の通りです。\r\n$param1$ ･･･ 整数部の最大桁数\r\n$param2$ ･･･ 小数部の最大桁数\r\n$param3$ ･･･ 負数[ 入力可能 or 入力不可 ]"), Category("Extend - エラーチェック")]
    public override string ErrMsgNumericOnly { get { return _errMsgNumericOnly; } set { _errMsgNumericOnly = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(年月日)。"), Description("無効な日付の入力(YYYY/MM/DD形式)"), Category("Extend - エラーチェック")]
    public override string ErrMsgNoDateYYYYMMDD { get { return _errMsgNoDateYYYYMMDD; } set { _errMsgNoDateYYYYMMDD = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(年月)。"), Description("無効な日付の入力(YYYY/MM形式)"), Category("Extend - エラーチェック")]
    public override string ErrMsgNoDateYYYYMM { get { return _errMsgNoDateYYYYMM; } set { _errMsgNoDateYYYYMM = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(年月日)。"), Description("無効な日付の入力(YY/MM/DD形式)"), Category("Extend - エラーチェック")]
    public override string ErrMsgNoDateYYMMDD { get { return _errMsgNoDateYYMMDD; } set { _errMsgNoDateYYMMDD = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(月日)。"), Description("無効な日付の入力(MM/DD形式)"), Category("Extend - エラーチェック")]
    public override string ErrMsgNoDateMMDD { get { return _errMsgNoDateMMDD; } set { _errMsgNoDateMMDD = value; } }

    #region "取込専用ビヘイビア"
    /// <summary>
    /// 取込専用プロパティ群
    /// 各メッセージ内容を取得します。
    /// </summary>
    ///--------------------------------------------------
    [Browsable(true), DefaultValue("指定されたデータ(ファイル)に取り込めるデータが存在しません。"), Description("取込件数０件"), Category("Extend - エラーチェック")]
    public string ErrMsgNoImportData { get { return _errMsgNoImportData; } set { _errMsgNoImportData = value; } }

    /// <summary>
    /// These properties have no override, so they can be reached only through this type and not
    /// through an InputErrorMessage reference.
    /// </summary>
    [Browsable(true), DefaultValue("読み込んだ行が空白(ブランク)です。"), Description("空白行"), Category("Extend - エラーチェック")]
    public string ErrMsgEmptyLine { get { return _errMsgEmptyLine; } set { _errMsgEmptyLine = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(年月日)。"), Description("無効な日付の入力(YYYYMMDD形式)"), Category("Extend - エラーチェック")]
    public string ErrMsgNoUnFormatDateYYYYMMDD { get { return _errMsgNoUnFormatDateYYYYMMDD; } set { _errMsgNoUnFormatDateYYYYMMDD = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(年月)。"), Description("無効な日付の入力(YYYYMM形式)"), Category("Extend - エラーチェック")]
    public string ErrMsgNoUnFormatDateYYYYMM { get { return _errMsgNoUnFormatDateYYYYMM; } set { _errMsgNoUnFormatDateYYYYMM = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(年月日)。"), Description("無効な日付の入力(YYMMDD形式)"), Category("Extend - エラーチェック")]
    public string ErrMsgNoUnFormatDateYYMMDD { get { return _errMsgNoUnFormatDateYYMMDD; } set { _errMsgNoUnFormatDateYYMMDD = value; } }

    [Browsable(true), DefaultValue("日付として認識できません(月日)。"), Description("無効な日付の入力(MMDD形式)"), Category("Extend - エラーチェック")]
    public string ErrMsgNoUnFormatDateMMDD { get { return _errMsgNoUnFormatDateMMDD; } set { _errMsgNoUnFormatDateMMDD = value; } }

    /// <summary>
    /// The fixed-length category puts the two size messages in a separate group in the property
    /// grid.
    /// </summary>
    [Browsable(true), DefaultValue("読み込まれた行は指定サイズ[ $param1$ Byte ]を下回っています。"), Description("レコードサイズ(指定以下)"), Category("Extend - 固定長専用")]
    public string ErrMsgLengthUnder { get { return _errMsgLengthUnder; } set { _errMsgLengthUnder = value; } }

    [Browsable(true), DefaultValue("読み込まれた行は指定サイズ[ $param1$ Byte ]をオーバーしています。"), Description("レコードサイズ(指定以上)"), Category("Extend - 固定長専用")]
    public string ErrMsgLengthOver { get { return _errMsgLengthOver; } set { _errMsgLengthOver = value; } }

    /// <summary>
    /// Grouped under the CSV-only category, apart from the fixed-length size messages.
    /// </summary>
    [Browsable(true), DefaultValue("読み込まれた行は指定フィールド数[ $param1$ ]を下回っています。"), Description("フィールド数(指定以下)"), Category("Extend - ＣＳＶ専用")]
    public string ErrMsgFieldCountUnder { get { return _errMsgFieldCountUnder; } set { _errMsgFieldCountUnder = value; } }

    [Browsable(true), DefaultValue("読み込まれた行は設定内容に誤りがあるためフィールドとして分解できません。"), Description("フィールド解析不可"), Category("Extend - ＣＳＶ専用")]
    public string ErrMsgFieldUnParse { get { return _errMsgFieldUnParse; } set { _errMsgFieldUnParse = value; } }
    #endregion

}
}
