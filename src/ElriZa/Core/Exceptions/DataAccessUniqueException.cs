using System;
using System.Collections.Generic;
using Norroto.ElriZa.Core.DataAccess;
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.Exceptions
{
/// <summary>
/// D/B一意制約エラー例外クラス
/// </summary>
///--------------------------------------------------
public class DataAccessUniqueException : DataAccessBaseException
{
    /// <summary>
    /// コンストラクタ（SQL情報なし）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    public DataAccessUniqueException(string message) : base(message)
    {
    }

    /// <summary>
    /// コンストラクタ（SQL情報なし）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    public DataAccessUniqueException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// コンストラクタ(元の例外からメッセージを取得/SQL情報なし)
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public DataAccessUniqueException(Exception innerException) : base(innerException)
    {
    }

    /// <summary>
    /// コンストラクタ（SQL情報あり）
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public DataAccessUniqueException(string message, string sql, DbExecuteMode sqlMode, List<SqlBindInfo> bindInfo, Dictionary<string, SqlBindArrayInfo> bindArrayInfo, string subMsg) : base(message, sql, sqlMode, bindInfo, bindArrayInfo, subMsg)
    {
    }

    /// <summary>
    /// コンストラクタ（SQL情報あり）
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public DataAccessUniqueException(string message, Exception innerException, string sql, DbExecuteMode sqlMode, List<SqlBindInfo> bindInfo, Dictionary<string, SqlBindArrayInfo> bindArrayInfo, string subMsg) : base(message, innerException, sql, sqlMode, bindInfo, bindArrayInfo, subMsg)
    {
    }
}
}
