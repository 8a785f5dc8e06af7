/*
 * Base exception carrying a read-only IsErrorThrow flag that is fixed when the exception is built.
 * The constructors without the flag are protected and set it to false, so outside code must pass
 * the flag to one of the public overloads. The wrapping constructors build the message from the
 * inner exception's message plus the suffix "（内部エラーあり）".
 */
using System;
namespace Norroto.ElriZa.Core.Exceptions
{
/// <summary>
/// アプリケーション独自例外基本クラス
/// </summary>
///--------------------------------------------------
public class BaseException : Exception
{
    /// <summary>
    /// メンバ変数
    /// </summary>
    private bool _isErrorThrow;

    /// <summary>
    /// コンストラクタ（内部エラー情報なし）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    protected BaseException(string message) : base(message)
    {
        _isErrorThrow = false;
    }

    /// <summary>
    /// コンストラクタ（内部エラー情報なし）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    public BaseException(string message, bool isErrorThrow) : base(message)
    {
        _isErrorThrow = false;
        this._isErrorThrow = isErrorThrow;
    }

    /// <summary>
    /// コンストラクタ（内部エラー情報あり）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    protected BaseException(string message, Exception innerException) : base(message, innerException)
    {
        _isErrorThrow = false;
    }

    /// <summary>
    /// コンストラクタ（内部エラー情報あり）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    public BaseException(string message, Exception innerException, bool isErrorThrow) : base(message, innerException)
    {
        _isErrorThrow = false;
        this._isErrorThrow = isErrorThrow;
    }

    /// <summary>
    /// コンストラクタ
    /// 初期化を行います(元の例外からメッセージを取得)
    /// </summary>
    ///--------------------------------------------------
    protected BaseException(Exception innerException) : base(System.Text.RegularExpressions.Regex.Replace(innerException.Message, "（内部エラーあり）\\z", "") + "（内部エラーあり）", innerException)
    {
        // The message is built before this body runs. A trailing suffix is stripped first, so
        // "X（内部エラーあり）" becomes "X" and then gets a single suffix again. Wrapping many times
        // therefore never stacks suffixes. innerException must not be null, since its Message is
        // read here.
        _isErrorThrow = false;
    }

    /// <summary>
    /// コンストラクタ
    /// 初期化を行います(元の例外からメッセージを取得)
    /// </summary>
    ///--------------------------------------------------
    public BaseException(Exception innerException, bool isErrorThrow) : this(innerException)
    {
        // Runs after this(innerException) has set the flag to false, then replaces it with the
        // caller's value.
        this._isErrorThrow = isErrorThrow;
    }

    /// <summary>
    /// プロパティ
    /// エラー発生時にスローするか否か
    /// </summary>
    ///--------------------------------------------------
    public bool IsErrorThrow
    {
        get
        {
            return _isErrorThrow;
        }
    }
}
}
