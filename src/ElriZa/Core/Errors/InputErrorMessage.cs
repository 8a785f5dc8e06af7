/*
 * Holds the message templates shown when an input check fails, one string property for each kind
 * of failure, each starting with a built-in Japanese default. ExpandableObjectConverter lets a
 * property grid open an instance as a nested, editable group. Every property carries a
 * DefaultValue equal to the constructor's literal, so the designer can tell an edited message from
 * an unedited one. Templates are stored verbatim: backslash-n pairs and $paramN$ placeholders stay
 * as text, and nothing in this class fills them in. Properties are virtual, and their setters
 * accept any value, including null.
 */
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Errors
{
	/// <summary>
	/// 入力検証失敗時エラーメッセージ管理クラス
	/// フィールド毎に個別のエラーメッセージを設定可能
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class InputErrorMessage
	{
		#region  プライベート変数

		/// <summary>
		/// 汎用エラーメッセージ	
		/// </summary>
		private string _errMsgHanyo;

		/// <summary>
		/// 必須入力エラーメッセージ
		/// </summary>
		private string _errMsgMustInput;
		/// <summary>
		/// 必須選択エラーメッセージ
		/// </summary>
		private string _errMsgMustSelect;

		/// <summary>
		/// 最低１行以上の情報を入力してくださいエラーメッセージ
		/// </summary>
		private string _errMsgMustLineInput;

		/// <summary>
		/// リストに存在しない内容の入力エラーメッセージ
		/// </summary>
		private string _errMsgUnMatchComboList;
		/// <summary>
		/// Message for a value that is not among the database's registered entries; it backs
		/// ErrMsgUnMatchDatabase and has no placeholders.
		/// </summary>
		private string _errMsgUnMatchDatabase;

		/// <summary>
		/// Message for a group in which at least one item must be checked; it backs
		/// ErrMsgMustChecked.
		/// </summary>
		private string _errMsgMustChecked;

		/// <summary>
		/// 数値エラーメッセージ
		/// </summary>
		private string _errMsgNumberOnly;

		/// <summary>
		/// 数値エラーメッセージ
		/// </summary>
		private string _errMsgNumericOnly;

		/// <summary>
		/// 半角のみ入力エラーメッセージ
		/// </summary>
		private string _errMsgNarrowCharOnly;

		/// <summary>
		/// 全角のみ入力エラーメッセージ
		/// </summary>
		private string _errMsgWideCharOnly;

		/// <summary>
		/// 半角小文字のみ入力エラーメッセージ
		/// </summary>
		private string _errMsgLowerNarrowCharOnly;

		/// <summary>
		/// 半角大文字のみ入力エラーメッセージ
		/// </summary>
		private string _errMsgUpperNarrowCharOnly;

		/// <summary>
		/// 日付不完全エラーメッセージ
		/// </summary>
		private string _errMsgIncompleteDate;

		/// <summary>
		/// 無効な日付エラーメッセージ
		/// </summary>
		private string _errMsgNoDate;

		/// <summary>
		/// 無効な日付エラーメッセージ
		/// </summary>
		private string _errMsgNoDateYYYYMMDD;

		/// <summary>
		/// 無効な日付エラーメッセージ
		/// </summary>
		private string _errMsgNoDateYYYYMM;

		/// <summary>
		/// 無効な日付エラーメッセージ
		/// </summary>
		private string _errMsgNoDateYYMMDD;

		/// <summary>
		/// 無効な日付エラーメッセージ
		/// </summary>
		private string _errMsgNoDateMMDD;

		/// <summary>
		/// 入力可能範囲外エラーメッセージ
		/// </summary>
		private string _errMsgRangeS;
		/// <summary>
		/// 入力可能範囲外エラーメッセージ
		/// </summary>
		private string _errMsgRangeW;

		/// <summary>
		/// 入力可能桁数範囲外エラーメッセージ
		/// </summary>
		private string _errMsgLengthRangeS;
		/// <summary>
		/// 入力可能桁数範囲外エラーメッセージ
		/// </summary>
		private string _errMsgLengthRangeW;


		/// <summary>
		/// ファイル存在しないエラーメッセージ
		/// </summary>
		private string _errMsgFileExists;

		/// <summary>
		/// ディレクトリ存在しないエラーメッセージ
		/// </summary>
		private string _errMsgDirExists;
		/// <summary>
		/// 終了日が開始日より小さい
		/// </summary>
		private string _errMsgControlRange;

		/// <summary>
		/// グリッドの重複
		/// </summary>
		private string _errMsgGridDupe;

		/// <summary>
		/// 列内の重複
		/// </summary>
		private string _errMsgColumnDupe;

		/// <summary>
		/// 半角数字＋ハイフン
		/// </summary>
		private string _errMsgTelHaihun;


		/// <summary>
		/// 半角数字(999-9999)
		/// </summary>
		private string _errMsgZipHaihun;

		#endregion

		#region  プロパティ

		/// <summary>
		/// 汎用入力エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("入力内容に誤りがあります。\\n入力された内容が正しいか確認してください。"), Description("汎用エラー"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgHanyo {
			// Fallback text with no placeholders; the doubled backslash in the literal stores a
			// backslash followed by n, not a line break, and the same holds for every default in
			// this class.
			get { return this._errMsgHanyo; }
			set { this._errMsgHanyo = value; }
		}

		/// <summary>
		/// 必須入力エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("必須入力です。\\n値を入力してください。"), Description("必須入力"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgMustInput {
			// Used for required text input; ErrMsgMustSelect is the matching message for a
			// required selection.
			get { return this._errMsgMustInput; }
			set { this._errMsgMustInput = value; }
		}

		/// <summary>
		/// 必須選択エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("必須選択です。\\n項目を選択してください。"), Description("必須選択"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgMustSelect {
			get { return this._errMsgMustSelect; }
			set { this._errMsgMustSelect = value; }
		}

		/// <summary>
		/// 最低１行以上の情報を入力してくださいエラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("最低１行以上の情報を入力してください。"), Description("グリッド必須入力"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgMustLineInput {
			// Grid-level requirement that at least one row be entered, with no placeholders.
			get { return this._errMsgMustLineInput; }
			set { this._errMsgMustLineInput = value; }
		}

		/// <summary>
		/// Message for text typed into a DropDown or Simple combo that matches no list entry, per
		/// its Description; this DefaultValue string must stay identical to the constructor's
		/// literal, or the designer treats the untouched value as changed and serializes it.
		/// </summary>
		[Browsable(true), DefaultValue("入力された内容はリストで表示されている内容に存在しません。\\n正しい内容をリストから選択するかリストに存在する内容を入力してください。"), Description("リストの一覧に存在しない内容を入力(コンボ DropDown、Simple用)"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgUnMatchComboList {
			get { return this._errMsgUnMatchComboList; }
			set { this._errMsgUnMatchComboList = value; }
		}
		/// <summary>
		/// Shown when an entered value is not found in the database's registered information; it
		/// has no placeholders and can be displayed as stored.
		/// </summary>
		[Browsable(true), DefaultValue("入力された内容はデータベースの登録情報に存在しません。\\n入力された内容が正しいか確認してください。"), Description("データベースに存在しない内容を入力"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgUnMatchDatabase {
			get { return this._errMsgUnMatchDatabase; }
			set { this._errMsgUnMatchDatabase = value; }
		}
		/// <summary>
		/// Its Description, 必須選択, is the same as ErrMsgMustSelect's, so in the property grid the
		/// two can be told apart only by their property names.
		/// </summary>
		[Browsable(true), DefaultValue("必須選択です。\\n最低１つ以上の項目を選択してください。"), Description("必須選択"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgMustChecked {
			get { return this._errMsgMustChecked; }
			set { this._errMsgMustChecked = value; }
		}

		/// <summary>
		/// 数値エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("数字のみ入力可能です。\\n[ 0 ～ 9 ]の範囲で入力してください。"), Description("数字のみ入力可能"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNumberOnly {
			// Digits-only message with no placeholders, unlike ErrMsgNumericOnly, which takes
			// digit limits and a sign rule.
			get { return this._errMsgNumberOnly; }
			set { this._errMsgNumberOnly = value; }
		}

		/// <summary>
		/// 数値エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("数値のみ入力可能です。\\n次の条件に一致するように入力してください。\\n[ 最大桁数 = 整数部：$param1$桁、小数部：$param2$桁 ]、[ 負数 = $param3$ ]"), Description("数値のみ入力可能。$paramX$と記述すると指定文字が置き換えられます。" +"パラメータの意味は次の通りです。\r\n$param1$ ･･･ 整数部の最大桁数\r\n$param2$ ･･･ 小数部の最大桁数\r\n$param3$ ･･･ 負数[ 入力可能 or 入力不可 ]"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNumericOnly {
			// Per the Description, $param1$ is the maximum number of integer digits, $param2$ the
			// maximum number of decimal digits and $param3$ whether negatives are allowed; with
			// limits of 5 and 2 and negatives refused, the filled-in bracket would read
			// 整数部：5桁、小数部：2桁 and 負数 = 入力不可. The Description's \r\n are real line breaks in the
			// grid's help text, while the template keeps the escaped form.
			get { return this._errMsgNumericOnly; }
			set { this._errMsgNumericOnly = value; }
		}

		/// <summary>
		/// 半角のみ入力エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("半角のみ入力可能です。\\n入力文字をすべて半角で入力してください。"), Description("半角のみ入力可能"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNarrowCharOnly {
			// The narrow, wide, lower-narrow and upper-narrow character messages all have no
			// placeholders.
			get { return this._errMsgNarrowCharOnly; }
			set { this._errMsgNarrowCharOnly = value; }
		}

		/// <summary>
		/// 全角のみ入力エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("全角のみ入力可能です。\\n入力文字をすべて全角で入力してください。"), Description("全角のみ入力可能"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgWideCharOnly {
			get { return this._errMsgWideCharOnly; }
			set { this._errMsgWideCharOnly = value; }
		}

		/// <summary>
		/// 半角小文字のみ入力エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("半角小文字のみ入力可能です。\\n入力文字をすべて半角小文字で入力してください。"), Description("半角小文字のみ入力可能"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgLowerNarrowCharOnly {
			get { return this._errMsgLowerNarrowCharOnly; }
			set { this._errMsgLowerNarrowCharOnly = value; }
		}

		/// <summary>
		/// 半角大文字のみ入力エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("半角大文字のみ入力可能です。\\n入力文字をすべて半角大文字で入力してください。"), Description("半角大文字のみ入力可能"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgUpperNarrowCharOnly {
			get { return this._errMsgUpperNarrowCharOnly; }
			set { this._errMsgUpperNarrowCharOnly = value; }
		}

		/// <summary>
		/// 日付不完全エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("日付の入力が不完全です。\\n入力内容に不備がないか確認してください。"), Description("不完全な日付の入力"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgIncompleteDate {
			// Incomplete-date message, kept apart from the ErrMsgNoDate family, which covers input
			// that is complete but cannot be read as a date.
			get { return this._errMsgIncompleteDate; }
			set { this._errMsgIncompleteDate = value; }
		}

		/// <summary>
		/// 無効な日付エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("日付として認識できません。\\n閏年や末日などの入力に誤りがないか確認してください。"), Description("無効な日付の入力"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNoDate {
			// General invalid-date text that mentions leap years and month ends; the four
			// properties after it are format-specific variants, and each default shows a worked
			// example of the expected digits, such as 20080912 for YYYYMMDD.
			get { return this._errMsgNoDate; }
			set { this._errMsgNoDate = value; }
		}

		/// <summary>
		///  エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("日付として認識できません(年月日)。\\n入力方法の例：[ 2008年9月12日 ]なら[ 20080912 ]で入力してください。"), Description("無効な日付の入力(YYYYMMDD形式)"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNoDateYYYYMMDD {
			get { return this._errMsgNoDateYYYYMMDD; }
			set { this._errMsgNoDateYYYYMMDD = value; }
		}
		/// <summary>
		///  エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("日付として認識できません(年月)。\\n入力方法の例：[ 2008年9月 ]なら[ 200809 ]で入力してください。"), Description("無効な日付の入力(YYYYMM形式)"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNoDateYYYYMM {
			get { return this._errMsgNoDateYYYYMM; }
			set { this._errMsgNoDateYYYYMM = value; }
		}
		/// <summary>
		///  エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("日付として認識できません(年月日)。\\n入力方法の例：[ 08年9月12日 ]なら[ 080912 ]で入力してください。"), Description("無効な日付の入力(YYMMDD形式)"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNoDateYYMMDD {
			// The YYMMDD default reuses the year-month-day wording of the YYYYMMDD message and
			// differs only in its two-digit-year example 080912.
			get { return this._errMsgNoDateYYMMDD; }
			set { this._errMsgNoDateYYMMDD = value; }
		}
		/// <summary>
		///  エラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("日付として認識できません(月日)。\\n入力方法の例：[ 9月12日 ]なら[ 0912 ]で入力してください。"), Description("無効な日付の入力(MMDD形式)"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgNoDateMMDD {
			get { return this._errMsgNoDateMMDD; }
			set { this._errMsgNoDateMMDD = value; }
		}

		/// <summary>
		/// 入力範囲外エラーメッセージ(範囲が１つのみ)を設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("入力範囲に誤りがあります。\\n次の範囲で入力してください。\\n[ $param1$ ]$param2$。"), Description("入力可能範囲外(１つ）"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgRangeS {
			// Single-range form with two placeholders: $param1$ inside the brackets and $param2$
			// right after them, before the closing 。.
			get { return this._errMsgRangeS; }
			set { this._errMsgRangeS = value; }
		}

		  /// <summary>
		/// 入力範囲外エラーメッセージ(範囲が２つある場合)を設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("入力範囲に誤りがあります。\\n次の範囲で入力してください。\\n[ $param1$ ]$param2$、[ $param3$ ]$param4$。"), Description("入力可能範囲外(２つ）"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgRangeW {
			// Two-range form with four placeholders in two bracket-plus-suffix pairs joined by 、;
			// it keeps the same opening text as ErrMsgRangeS.
			get { return this._errMsgRangeW; }
			set { this._errMsgRangeW = value; }
		}

		/// <summary>
		/// 入力桁数範囲外エラーメッセージ(桁数が１つのみ)を設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("入力桁数に誤りがあります。\\n[ $param1$ ]で入力してください。"), Description("入力可能桁数範囲外(１つ）"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgLengthRangeS {
			// Single-length form with one placeholder, $param1$, inside the brackets.
			get { return this._errMsgLengthRangeS; }
			set { this._errMsgLengthRangeS = value; }
		}

		/// <summary>
		/// 入力桁数範囲外エラーメッセージ(桁数が２つある場合)を設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("入力桁数に誤りがあります。\\n[ $param1$ ～ $param2$ ]の範囲で入力してください。"), Description("入力可能桁数範囲外(２つ）"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgLengthRangeW {
			// Two-length form in which $param1$ and $param2$ are the two ends of a ～ span.
			get { return _errMsgLengthRangeW; }
			set { _errMsgLengthRangeW = value; }
		}


		/// <summary>
		/// ファイル存在しないエラーメッセージを設定・取得するプロパティ
		/// </summary>
		[Browsable(true), DefaultValue("入力または選択されたファイルが存在しません。\\nファイルパスに誤りがないか確認してください。"), Description("存在しないファイルパス"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgFileExists {
			// The file and directory messages have no placeholders.
			get { return this._errMsgFileExists; }
			set { this._errMsgFileExists = value; }
		}

		/// <summary>
		/// ディレクトリ存在しないエラーメッセージ
		/// </summary>
		[Browsable(true), DefaultValue("入力または選択されたディレクトリパス(フォルダ)が存在しません。\\nディレクトリパスに誤りがないか確認してください。"), Description("存在しないフォルダパス"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgDirExists {
			get { return this._errMsgDirExists; }
			set { this._errMsgDirExists = value; }
		}
		/// <summary>
		/// Message for an ordering check against another control; $param1$ appears twice, so both
		/// occurrences need the same value for the text to read correctly, and $param2$ fills the
		/// right side of the &lt;= comparison.
		/// </summary>
		[Browsable(true), DefaultValue("[ $param1$ ]との大小関係に誤りがあります。\\n[ $param1$ <= $param2$ ]となるように入力してください。"), Description("他コントロールとの大小関係"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgControlRange {
			get { return this._errMsgControlRange; }
			set { this._errMsgControlRange = value; }
		}

		/// <summary>
		/// Grid duplicate message with $param1$ in the brackets and $param2$ in the parentheses
		/// after it.
		/// </summary>
		[Browsable(true), DefaultValue("[ $param1$ ]が重複しています($param2$)。\\nこれらの内容は重複しないように入力してください。"), Description("グリッド重複"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgGridDupe {
			get { return this._errMsgGridDupe; }
			set { this._errMsgGridDupe = value; }
		}

		/// <summary>
		/// Duplicate-in-column message with no placeholders; it asks the user to change either this
		/// entry or the row that holds the same value.
		/// </summary>
		[Browsable(true), DefaultValue("入力された内容が重複しています。\\n入力内容を変更するか同一内容が入力されている行の内容を変更してください。"), Description("列内の重複"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgColumnDupe {
			get { return this._errMsgColumnDupe; }
			set { this._errMsgColumnDupe = value; }
		}

		/// <summary>
		/// 半角数字＋ハイフン
		/// </summary>
		[Browsable(true), DefaultValue("電話番号として認識できません。\\n半角数字とハイフンで入力してください。"), Description("電話番号(数字＋ハイフン)のみ入力可能"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgTelHaihun {
			// Phone-number message with no placeholders; it names half-width digits and hyphens as
			// the accepted characters.
			get { return this._errMsgTelHaihun; }
			set { this._errMsgTelHaihun = value; }
		}


		/// <summary>
		/// 半角数字(999-9999)
		/// </summary>
		[Browsable(true), DefaultValue("郵便番号として認識できません。\\n[ 999-9999 ]の形式で入力してください。"), Description("郵便番号(999-9999)のみ入力可能"), Category("Extend - エラーチェック")]
		public virtual string ErrMsgZipHaihun {
			// The 999-9999 in the default is the literal format shown to the user, not a
			// placeholder.
			get { return this._errMsgZipHaihun; }
			set { this._errMsgZipHaihun = value; }
		}

		#endregion

		#region  コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InputErrorMessage()
		{
			// Each literal here repeats its property's DefaultValue attribute character for
			// character; changing one without the other makes a new instance look edited to the
			// designer. The constructor assigns the fields directly, so property overrides in a
			// subclass do not run during construction.
			this._errMsgHanyo = "入力内容に誤りがあります。\\n入力された内容が正しいか確認してください。";
			this._errMsgMustInput = "必須入力です。\\n値を入力してください。";
			this._errMsgMustSelect = "必須選択です。\\n項目を選択してください。";
			this._errMsgMustLineInput = "最低１行以上の情報を入力してください。";
			this._errMsgUnMatchComboList = "入力された内容はリストで表示されている内容に存在しません。\\n正しい内容をリストから選択するかリストに存在する内容を入力してください。";
			this._errMsgUnMatchDatabase = "入力された内容はデータベースの登録情報に存在しません。\\n入力された内容が正しいか確認してください。";
			this._errMsgMustChecked = "必須選択です。\\n最低１つ以上の項目を選択してください。";
			this._errMsgNumberOnly = "数字のみ入力可能です。\\n[ 0 ～ 9 ]の範囲で入力してください。";
			this._errMsgNumericOnly = "数値のみ入力可能です。\\n次の条件に一致するように入力してください。\\n[ 最大桁数 = 整数部：$param1$桁、小数部：$param2$桁 ]、[ 負数 = $param3$ ]";
			this._errMsgNarrowCharOnly = "半角のみ入力可能です。\\n入力文字をすべて半角で入力してください。";
			this._errMsgWideCharOnly = "全角のみ入力可能です。\\n入力文字をすべて全角で入力してください。";
			this._errMsgLowerNarrowCharOnly = "半角小文字のみ入力可能です。\\n入力文字をすべて半角小文字で入力してください。";
			this._errMsgUpperNarrowCharOnly = "半角大文字のみ入力可能です。\\n入力文字をすべて半角大文字で入力してください。";
			this._errMsgIncompleteDate = "日付の入力が不完全です。\\n入力内容に不備がないか確認してください。";
			this._errMsgNoDate = "日付として認識できません。\\n閏年や末日などの入力に誤りがないか確認してください。";
			this._errMsgNoDateYYYYMMDD = "日付として認識できません(年月日)。\\n入力方法の例：[ 2008年9月12日 ]なら[ 20080912 ]で入力してください。";
			this._errMsgNoDateYYYYMM = "日付として認識できません(年月)。\\n入力方法の例：[ 2008年9月 ]なら[ 200809 ]で入力してください。";
			this._errMsgNoDateYYMMDD = "日付として認識できません(年月日)。\\n入力方法の例：[ 08年9月12日 ]なら[ 080912 ]で入力してください。";
			this._errMsgNoDateMMDD = "日付として認識できません(月日)。\\n入力方法の例：[ 9月12日 ]なら[ 0912 ]で入力してください。";
			// The range and length templates from here on keep their $paramN$ markers as plain
			// text for the calling code to replace.
			this._errMsgRangeS = "入力範囲に誤りがあります。\\n次の範囲で入力してください。\\n[ $param1$ ]$param2$。";
			this._errMsgRangeW = "入力範囲に誤りがあります。\\n次の範囲で入力してください。\\n[ $param1$ ]$param2$、[ $param3$ ]$param4$。";
			this._errMsgLengthRangeS = "入力桁数に誤りがあります。\\n[ $param1$ ]で入力してください。";
			this._errMsgLengthRangeW = "入力桁数に誤りがあります。\\n[ $param1$ ～ $param2$ ]の範囲で入力してください。";
			this._errMsgFileExists = "入力または選択されたファイルが存在しません。\\nファイルパスに誤りがないか確認してください。";
			this._errMsgDirExists = "入力または選択されたディレクトリパス(フォルダ)が存在しません。\\nディレクトリパスに誤りがないか確認してください。";
			this._errMsgControlRange = "[ $param1$ ]との大小関係に誤りがあります。\\n[ $param1$ <= $param2$ ]となるように入力してください。";
			this._errMsgGridDupe = "[ $param1$ ]が重複しています($param2$)。\\nこれらの内容は重複しないように入力してください。";
			this._errMsgColumnDupe = "入力された内容が重複しています。\\n入力内容を変更するか同一内容が入力されている行の内容を変更してください。";
			this._errMsgTelHaihun = "電話番号として認識できません。\\n半角数字とハイフンで入力してください。";
			this._errMsgZipHaihun = "郵便番号として認識できません。\\n[ 999-9999 ]の形式で入力してください。";
		}
		#endregion
	}
}
