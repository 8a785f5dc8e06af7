/*
 * Records one input-check error with where it occurred: a field name and an error kind from
 * ErrorTypeList, plus a sequence number, key, index and row number that callers set through the
 * properties, all on top of the inherited InputErrorInfo. Both AddError overloads end in the
 * three-argument one. It passes the message to the inherited AddError(string) and then overwrites
 * the stored field name and kind, so after several calls only the last call's name and kind
 * remain.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Errors
{
	/// <summary>
	/// 入力チェック時のエラー情報管理クラスです。
	/// 複数のエラーを管理できます。
	/// </summary>
	public class InputErrorInfoImport : InputErrorInfo
	{
		#region  パブリック列挙型

		/// <summary>
		/// エラー種類です。８文字以内で記述してください。
		/// </summary>
		public enum ErrorTypeList
		{
			/// <summary>
			/// フィールドエラー
			/// </summary>
			Field = 0,

			/// <summary>
			/// レコード（単一行グリッド）エラー
			/// </summary>
			Row = 10,

			/// <summary>
			/// 表エラー
			/// </summary>
			Table = 20
		}

		#endregion

		#region  プライベート変数

		/// <summary>
		/// AddError writes only _errorFieldName and _errorType; the sequence, key, index and row
		/// number change only through their property setters.
		/// </summary>
		private int _errorSeq;
		private string _errorFieldKey;
		private string _errorFieldName;
		private int _errorFieldIndex;
		private int _errorRowNo;
		private ErrorTypeList _errorType;
		#endregion


		#region  パブリックプロパティ

		/// <summary>
		/// エラー発生番号(※行番号として利用)
		/// </summary>
		public int ErrorSeq {
			get { return _errorSeq; }
			set { _errorSeq = value; }
		}

		public string ErrorFieldKey {
			get { return _errorFieldKey; }
			set { _errorFieldKey = value; }
		}

		/// <summary>
		/// エラー対象フィールド名
		/// </summary>
		public string ErrorFieldName {
			get { return _errorFieldName; }
			set { _errorFieldName = value; }
		}

		public int ErrorFieldIndex {
			get { return _errorFieldIndex; }
			set { _errorFieldIndex = value; }
		}

		public int ErrorRowNo {
			get { return _errorRowNo; }
			set { _errorRowNo = value; }
		}

		public ErrorTypeList ErrorType {
			get { return _errorType; }
			set { _errorType = value; }
		}

		#endregion

		#region  コンストラクタ

		/// <summary>
		/// Sets every location value to zero or an empty string and the kind to Field, the same
		/// kind the two-argument AddError passes on.
		/// </summary>
		public InputErrorInfoImport() : base()
		{
			this._errorSeq = 0;
			this._errorFieldKey = "";
			this._errorFieldName = "";
			this._errorFieldIndex = 0;
			this._errorRowNo = 0;
			this._errorType = ErrorTypeList.Field;
		}


		#endregion

		#region  パブリックメソッド

		/// <summary>
		/// エラー情報を追加します。
		/// </summary>
		/// <param name="errMsg">エラーメッセージ</param>
		/// <param name="errFieldName">エラーの発生したフィールド名</param>
		public void AddError(string errMsg, string errFieldName)
		{
			this.AddError(errMsg, errFieldName, ErrorTypeList.Field);
		}

		/// <summary>
		/// エラー情報を追加します。
		/// </summary>
		/// <param name="errMsg">エラーメッセージ</param>
		/// <param name="errFieldName">エラーの発生したフィールド名</param>
		/// <param name="errType">エラー区分</param>
		public void AddError(string errMsg, string errFieldName, ErrorTypeList errType)
		{
			AddError(errMsg);
			this._errorFieldName = errFieldName;
			this._errorType = errType;
		}
		#endregion
	}
}
