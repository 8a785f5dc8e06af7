/*
 * Collects error messages in the order they are added and exposes them as a flag, a count, the
 * first message, a copied list, or one joined string. Callers append with AddError; the indexer
 * joins every message with a delimiter the caller supplies, and can turn the two-character
 * sequence backslash-n into a real line break.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Norroto.ElriZa.Core.Errors
{
/// <summary>
/// エラー詳細クラス
/// エラー詳細情報を設定するクラスです。
/// </summary>
///--------------------------------------------------
public class InputErrorInfo
{
    /// <summary>
    /// メンバー変数
    /// </summary>
    private List<string> _errMsgList;

    /// <summary>
    /// コンストラクタ
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public InputErrorInfo()
    {
        _errMsgList = new List<string>();
    }

    /// <summary>
    /// プロパティ群
    /// エラー情報を取得／設定を行います。
    /// </summary>
    ///--------------------------------------------------
    public bool IsError { get { return (_errMsgList.Count == 0) ? false : true; } }
    public int ErrorCount { get { return _errMsgList.Count; } }
    /// <summary>
    /// Returns the earliest message added, or an empty string when there are none.
    /// </summary>
    public string ErrorMessage { get { return (_errMsgList.Count == 0) ? "" : _errMsgList[0]; } }
    /// <summary>
    /// ToList builds a new list on each call, so a caller that changes the returned list does not
    /// change the stored messages.
    /// </summary>
    public List<string> ErrorMessageList { get { return _errMsgList.ToList(); } }

    /// <summary>
    /// プロパティ変形
    /// エラー情報を指定文字列で区切った状態で返します。
    /// 改行の置き換えも可能です。
    /// </summary>
    ///--------------------------------------------------
    [IndexerName("ErrorMessageAll")]
    public string this[string dlm]
    {
        get { return this[dlm, false]; }
    }
    [IndexerName("ErrorMessageAll")]
    public string this[string dlm, bool convCrLf]
    {
        get
        {
            var sb = new StringBuilder();
            for (int i = 0; i <= _errMsgList.Count - 1; i++)
            {
                if (convCrLf == true)
                {
                    // Turns the literal backslash-n written inside message texts, such as the
                    // numeric-only message in InputErrorMessageImport, into CRLF.
                    sb.Append(_errMsgList[i].Replace("\\n", "\r\n"));
                }
                else
                {
                    sb.Append(_errMsgList[i]);
                }
                // Puts the delimiter only between messages: ["A","B","C"] with ", " gives "A, B,
                // C", and no messages give "".
                if (i < _errMsgList.Count - 1)
                {
                    sb.Append(dlm);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// メソッド群
    /// エラー情報を設定します。
    /// </summary>
    ///--------------------------------------------------
    public void AddError(string errMsg)
    {
        // Nothing is checked, so a repeated message is stored and counted again.
        _errMsgList.Add(errMsg);
    }

}
}
