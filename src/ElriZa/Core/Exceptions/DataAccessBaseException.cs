/*
 * Base for data-access exceptions. It can carry the SQL that failed, its execution mode, its bind
 * parameters and a supplementary message. The constructors without SQL set empty or null defaults;
 * the SQL-bearing ones chain to them and then overwrite every field. Each constructor goes through
 * a BaseException constructor that takes no flag, so IsErrorThrow is always false. ExportSqlString
 * turns the stored data into a text report for display or logging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Norroto.ElriZa.Core.DataAccess;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Exceptions
{
/// <summary>
/// データアクセス層例外基本クラス
/// </summary>
///--------------------------------------------------
public class DataAccessBaseException : BaseException
{
    /// <summary>
    /// 変数
    /// </summary>
    private string _executeSql;
    private DbExecuteMode _executeSqlMode;
    /// <summary>
    /// The bind collections are stored as the references passed in, and the getters return those
    /// same objects rather than copies.
    /// </summary>
    private List<SqlBindInfo> _bindInfo;
    private Dictionary<string, SqlBindArrayInfo> _bindArrayInfo;
    /// <summary>
    /// No property exposes this; it is read only by ExportSqlString.
    /// </summary>
    private string _subMessage;

    /// <summary>
    /// コンストラクタ（SQL情報なし）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    public DataAccessBaseException(string message) : base(message)
    {
        // Empty SQL and null binds mean "no SQL information", which ExportSqlString checks before
        // rendering any SQL.
        _executeSql = "";
        _executeSqlMode = DbExecuteMode.NoBindMode;
        _bindInfo = null;
        _bindArrayInfo = null;
        _subMessage = "";
    }

    /// <summary>
    /// コンストラクタ（SQL情報なし）
    /// 初期化を行います
    /// </summary>
    ///--------------------------------------------------
    public DataAccessBaseException(string message, Exception innerException) : base(message, innerException)
    {
        _executeSql = "";
        _executeSqlMode = DbExecuteMode.NoBindMode;
        _bindInfo = null;
        _bindArrayInfo = null;
        _subMessage = "";
    }

    /// <summary>
    /// コンストラクタ(元の例外からメッセージを取得/SQL情報なし)
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public DataAccessBaseException(Exception innerException) : base(innerException)
    {
        _executeSql = "";
        _executeSqlMode = DbExecuteMode.NoBindMode;
        _bindInfo = null;
        _bindArrayInfo = null;
        _subMessage = "";
    }

    /// <summary>
    /// コンストラクタ（SQL情報あり）
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public DataAccessBaseException(string message, string sql, DbExecuteMode sqlMode, List<SqlBindInfo> bindInfo, Dictionary<string, SqlBindArrayInfo> bindArrayInfo, string subMsg) : this(message)
    {
        // this(message) has already set the defaults; every field is then replaced, and null or
        // empty sql is still handled by ExportSqlString.
        _executeSql = sql;
        _executeSqlMode = sqlMode;
        _bindInfo = bindInfo;
        _bindArrayInfo = bindArrayInfo;
        _subMessage = subMsg;
    }

    /// <summary>
    /// コンストラクタ（SQL情報あり）
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public DataAccessBaseException(string message, Exception innerException, string sql, DbExecuteMode sqlMode, List<SqlBindInfo> bindInfo, Dictionary<string, SqlBindArrayInfo> bindArrayInfo, string subMsg) : this(message, innerException)
    {
        _executeSql = sql;
        _executeSqlMode = sqlMode;
        _bindInfo = bindInfo;
        _bindArrayInfo = bindArrayInfo;
        _subMessage = subMsg;
    }

    /// <summary>
    /// プロパティ
    /// 変数値の参照を行います。
    /// </summary>
    ///--------------------------------------------------
    public string ExecuteSql
    {
        get { return _executeSql; }
    }

    public DbExecuteMode ExecuteSqlMode
    {
        get { return _executeSqlMode; }
    }

    public List<SqlBindInfo> BindInfo
    {
        get { return _bindInfo; }
    }

    public Dictionary<string, SqlBindArrayInfo> BindArrayInfo
    {
        get { return _bindArrayInfo; }
    }

    /// <summary>
    /// SQL文出力
    /// 変数情報を出力する。
    /// </summary>
    ///--------------------------------------------------
    public string ExportSqlString()
    {
        // Builds the header line, then the sub-message or "なし", then a blank line, and finally the
        // rendered SQL if any exists. With no sub-message and no SQL, the result is only the
        // header, "なし" and line breaks.
        var s = new StringBuilder();

        s.AppendLine("[ 補足メッセージ ]");
        // Both null and "" print "なし".
        if (string.IsNullOrEmpty(_subMessage))
        {
            s.AppendLine("なし");
        }
        else
        {
            s.AppendLine(_subMessage);
        }
        s.AppendLine();
        // Null or empty SQL leaves the SQL section out entirely, and ConvertSqlCharacter is not
        // called.
        if (_executeSql == null || _executeSql.Length == 0)
        {
            //-- 出力しない
        }
        else
        {
            // Append, not AppendLine, so the text ends exactly as ConvertSqlCharacter returns it.
            s.Append(SharedSql.ConvertSqlCharacter(_executeSql, _executeSqlMode, _bindInfo, _bindArrayInfo));
        }
        return s.ToString();
    }
}
}
