/*
 * Base class for database connections that keeps connection and transaction flags, bind variable
 * lists and SQL logging settings, and leaves the provider-specific work to abstract On* methods.
 * Public methods check or update the flags and then call the matching On* method; for example,
 * Commit calls OnCommit only while a transaction is open. Each Execute method wraps its On* call
 * in a SqlLogExportManager for timing and logging, then clears the bind lists in a finally block,
 * so bind values apply to exactly one statement. Bind values must be added after Open, because
 * Open resets them. Dispose closes an open connection and then calls OnDisposable.
 */
using System;
using System.Data;
using System.Collections.Generic;


using Microsoft.VisualBasic.CompilerServices;
using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.DataAccess
{
    ///===============================================================
    /// <summary>
    /// データベース接続処理の基本動作を管理するクラス
    /// </summary>
    ///===============================================================
    public abstract partial class AbstractDataBaseManager : IDisposable
    {
        /// <summary>
        /// 定数 ： Sqlロギングの有無を保持するフィールド
        /// </summary>
        public enum SqlLogExportModeList
        {
            ///<summary>ロギングを行わない</summary>
            None = 0,

            ///<summary>イミディエイトウィンドウに出力する</summary>
            ImmediateWindow = 1,

            ///<summary>指定されたファイルパスに出力する</summary>
            FileAppend = 2
        }

        #region フィールド ===================================================
        /// <summary>データベースへの接続有無</summary>
        private bool _isOpen;

        /// <summary>トランザクションの有無</summary>
        private bool _isTransaction;

        /// <summary>バインド変数情報</summary>
        private List<SqlBindInfo> _bindInfo;

        /// <summary>バインド変数(配列)情報</summary>
        private Dictionary<string, SqlBindArrayInfo> _bindArrayInfo;

        /// <summary>SQLログの出力先</summary>
        private SqlLogExportModeList _sqlLogExportMode;

        /// <summary>SQLログを出力するファイルの出力先</summary>
        private string _sqlLogFilePath;

        /// <summary>SQLログを出力するファイル名</summary>
        private string _sqlLogFileName;
        #endregion

        #region 継承先クラスに実装を強制するメソッドを定義 ==================
        /// <summary>継承先でデータベースへの接続処理を記述する</summary>
        protected abstract void OnOpen();

        /// <summary>継承先でデータベースへの接続解除処理を記述する</summary>
        protected abstract void OnClose();

        /// <summary>継承先でトランザクションの開始処理を記述する</summary>
        protected abstract void OnBeginTransaction();

        /// <summary>継承先でトランザクションのセーブポイント指定処理を記述する</summary>
        protected abstract void OnSave(string savepointName);

        /// <summary>継承先でトランザクションのロールバック処理を記述する</summary>
        protected abstract void OnRollback();

        /// <summary>継承先でトランザクションのロールバック処理(セーブポイント指定)を記述する</summary>
        protected abstract void OnRollback(string savepointName);

        /// <summary>継承先でトランザクションのコミット処理を記述する</summary>
        protected abstract void OnCommit();

        /// <summary>継承先でSELECTのSQLを使用して結果取得の処理を記述する</summary>
        protected abstract AbstractDataReader OnExecuteReader(string sql, EnumType.DbExecuteMode mode);

        /// <summary>継承先でSELECTのSQLを使用してロックれた結果取得の処理を記述する</summary>
        protected abstract bool OnExecuteLockReader(string sql, EnumType.DbExecuteMode mode, ref AbstractDataReader reader);

        /// <summary>継承先でSELECT以外のSQLを使用して抽出行数を取得する処理を記述する</summary>
        protected abstract int OnExecuteNonQuery(string sql, EnumType.DbExecuteMode mode);

        /// <summary>継承先でSQLを使用して結果取得の処理を記述する</summary>
        protected abstract bool OnExecuteLockNonQuery(string sql, EnumType.DbExecuteMode mode);

        /// <summary>継承先で使用中のリソースを開放する処理を記述する</summary>
        protected abstract void OnDisposable();

        /// <summary>継承先でデータベースから現在の日付時刻を取得する処理を記述する</summary>
        public abstract string GetSysDateTime(bool isFormat);

        /// <summary>継承先でデータベースから現在の日付を取得する処理を記述する</summary>
        public abstract string GetSysDate(bool isFormat);

        /// <summary>継承先でデータベースから現在の時刻を取得する処理を記述する</summary>
        public abstract string GetSysTime(bool isFormat);
        #endregion
    }

    ///************************************************************************
    /// <summary>
    /// AbstractDataBaseManagerの基本処理を定義する部分クラス
    /// </summary>
    ///************************************************************************
    public abstract partial class AbstractDataBaseManager
    {
        #region コンストラクタ ==============================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AbstractDataBaseManager()
        {
            // Logging is off by default; the path and file name stay null until a caller sets
            // them, which FileAppend mode needs.
            _sqlLogExportMode = SqlLogExportModeList.None;
            _sqlLogFilePath = null;
            _sqlLogFileName = null;

            // Init sets the flags to false and creates an empty array-bind dictionary, so
            // AddBindArrayInfo works right after construction.
            Init();
        }
        #endregion

        ///============================================
        /// <summary>トランザクションの有無を返す</summary>
        ///============================================
        public bool IsTransaction
        {
            get
            {
                return _isTransaction;
            }
        }

        ///============================================
        /// <summary>SQLログの出力先を指定</summary>
        ///============================================
        public SqlLogExportModeList SqlLogExportMode
        {
            get
            {
                return _sqlLogExportMode;
            }
            set
            {
                _sqlLogExportMode = value;
            }
        }

        ///============================================
        /// <summary>SQLログを出力するファイルの出力先を指定</summary>
        ///============================================
        public string SqlLogFilePath
        {
            get
            {
                // Trailing backslashes are removed so SqlLogFileFullPath never doubles the
                // separator; for example, "logs\\" becomes "logs". Reading this while the path is
                // null throws NullReferenceException.
                return _sqlLogFilePath.TrimEnd('\\');
            }
            set
            {
                _sqlLogFilePath = value;
            }
        }

        ///============================================
        /// <summary>SQLログを出力するファイル名を指定</summary>
        ///============================================
        public string SqlLogFileName
        {
            get
            {
                return _sqlLogFileName;
            }
            set
            {
                _sqlLogFileName = value;
            }
        }

        ///================================================================
        /// <summary>SQLログを出力するファイルのフルパスを返す</summary>
        ///================================================================
        public string SqlLogFileFullPath
        {
            get
            {
                // Joins the trimmed path and the file name with one backslash; for example, path
                // "logs\\" and name "sql.log" give "logs\sql.log". A null file name leaves the
                // result ending in a backslash.
                return $"{SqlLogFilePath}\\{SqlLogFileName}";
            }
        }

        /// <summary>バインド変数情報を保持するリスト情報</summary>
        protected List<SqlBindInfo> BindInfo
        {
            get
            {
                // Read by SqlLogExportManager when it renders the logged SQL, so it must still
                // hold the statement's values when that object is disposed.
                return _bindInfo;
            }
            set
            {
                _bindInfo = value;
            }
        }

        /// <summary>バインド変数(配列)情報を保持するコレクション情報</summary>
        protected Dictionary<string, SqlBindArrayInfo> BindArrayInfo
        {
            get
            {
                return _bindArrayInfo;
            }
            set
            {
                _bindArrayInfo = value;
            }
        }

        ///================================================================
        /// <summary>トランザクションを開始する</summary>
        ///================================================================
        public void BeginTransaction()
        {
            // Both public overloads call the protected method; the isForce value is not read
            // there, so both start a transaction the same way.
            BeginTransaction(isForce:false);
        }

        ///================================================================
        /// <summary>強制的にトランザクションを開始する</summary>
        ///================================================================
        public void BeginTransactionForce()
        {
            BeginTransaction(isForce:true);
        }

        ///================================================================
        /// <summary>トランザクションを開始する</summary>
        ///  *トランザクションが既に開始している場合はロールバックを行う
        ///================================================================
        ///<param name="isForce">True:強制開始</param>
        protected void BeginTransaction(bool isForce)
        {
            // An open transaction is rolled back in full before a new one starts, so its pending
            // work is discarded rather than committed.
            if (IsTransaction == true)
            {
                // Rollback with no savepoint calls OnRollback and clears the transaction flag
                // before OnBeginTransaction runs.
                Rollback();
            }

            OnBeginTransaction();
            // The flag is set only after OnBeginTransaction returns, so if the provider call
            // throws, the manager still reports no transaction.
            _isTransaction = true;
        }

        ///================================================================
        /// <summary>トランザクションのセーブポイント処理を行う</summary>
        ///  *トランザクションが未開始の場合はトランザクションを開始する
        ///================================================================
        public void Save(string savepointName)
        {
            // The protected overload starts a transaction first when none is open, so a savepoint
            // can be set without calling BeginTransaction beforehand.
            Save(isForce:false, savepointName);
        }

        ///================================================================
        /// <summary>強制的にトランザクションのセーブポイント処理を行う</summary>
        ///  *トランザクションが未開始の場合はトランザクションを開始する
        ///================================================================
        public void SaveForce(string savepointName)
        {
            Save(isForce:true, savepointName);
        }

        ///================================================================
        /// <summary>トランザクションのセーブポイント処理を行う</summary>
        ///  *トランザクションが未開始の場合はトランザクションを開始する
        ///================================================================
        ///<param name="isForce">True:強制セーブポイント（トランザクション開始を行う）</param>
        protected void Save(bool isForce, string savepointName)
        {
            // BeginTransaction is called here, not OnBeginTransaction, so the transaction flag is
            // set before the savepoint is created.
            if (IsTransaction != true)
            {
                BeginTransaction();
            }

            // The savepoint name goes to the provider unchanged; the flag is not changed because
            // the transaction stays open.
            OnSave(savepointName);
        }

        ///================================================================
        /// <summary>トランザクション中の処理を取り消す</summary>
        ///  *未開始の場合、処理を行わない
        ///================================================================
        public void Rollback()
        {
            Rollback(isForce:false, savepointName:null);
        }

        ///================================================================
        /// <summary>強制的にトランザクション中の処理を取り消す</summary>
        ///  *未開始の場合、処理を行わない
        ///================================================================
        public void RollbackForce()
        {
            Rollback(isForce: true, savepointName: null);
        }

        ///================================================================
        /// <summary>トランザクション中の処理を取り消す</summary>
        ///  *未開始の場合、処理を行わない
        ///================================================================
        ///<param name="savepointName">ロールバックを行うセーブポイント名を指定</param>
        public void Rollback(string savepointName)
        {
            Rollback(isForce:false, savepointName);
        }

        ///================================================================
        /// <summary>強制的にトランザクション中の処理を取り消す</summary>
        ///  *未開始の場合、処理を行わない
        ///================================================================
        ///<param name="savepointName">ロールバックを行うセーブポイント名を指定</param>
        public void RollbackForce(string savepointName)
        {
            Rollback(isForce:true, savepointName);
        }

        ///================================================================
        /// <summary>トランザクション中の処理を取り消す</summary>
        ///  *未開始の場合、処理を行わない
        ///================================================================
        ///<param name="isForce">True:強制ロールバック</param>
        protected void Rollback(bool isForce, string savepointName)
        {
            // With no open transaction, both rollback forms do nothing and raise no error.
            if (IsTransaction == true)
            {
                // Only a full rollback (null savepoint) ends the transaction and clears the flag.
                if (savepointName == null) 
                {
                    OnRollback();
                    _isTransaction = false;
                }
                else
                {
                    // A savepoint rollback leaves the transaction open, so IsTransaction stays
                    // true and Commit or Rollback is still needed afterwards.
                    OnRollback(savepointName);
                }
            }
        }

        ///================================================================
        /// <summary>トランザクション中の処理を確定させる</summary>
        ///================================================================
        public void Commit()
        {
            Commit(isForce:false);
        }

        ///================================================================
        /// <summary>強制的にトランザクション中の処理を確定させる</summary>
        ///================================================================
        public void CommitForce()
        {
            Commit(isForce:true);
        }

        ///================================================================
        /// <summary>トランザクション中の処理を確定させる</summary>
        ///  *未開始の場合、処理を行わない
        ///================================================================
        ///<param name="isForce">True:強制コミット</param>
        protected void Commit(bool isForce)
        {
            // Commit without an open transaction does nothing; the flag is cleared only after
            // OnCommit returns, so a failed commit leaves IsTransaction true.
            if (IsTransaction == true)
            {
                OnCommit();
                _isTransaction = false;
            }
        }

        ///================================================================
        /// <summary>データベースへの接続処理</summary>
        ///================================================================
        public virtual void Open()
        {
            // Init runs before OnOpen, which clears the transaction flag and any bind values added
            // before Open.
            Init();
            OnOpen();
            // The open flag is set only after OnOpen succeeds; Dispose reads it to decide whether
            // Close is needed.
            _isOpen = true;
        }

        ///================================================================
        /// <summary>データベースへの接続を解除</summary>
        ///================================================================
        public virtual void Close()
        {
            // The flag is cleared only after OnClose returns, so if OnClose throws, the manager
            // still counts as open.
            OnClose();
            _isOpen = false;
        }

        ///================================================================
        /// <summary>SQLの実行後のクリア処理を行う</summary>
        ///================================================================
        public virtual void ExcuteClear()
        {
            // The single-value bind list is dropped and not emptied, so a list handed in through
            // AddBindInfo is not modified here.
            _bindInfo = null;
            // A fresh dictionary is created, not null, so AddBindArrayInfo can be called again for
            // the next statement.
            _bindArrayInfo = new Dictionary<string, SqlBindArrayInfo>();
        }

        ///================================================================
        /// <summary>SELECTのSQLを使用して結果取得</summary>
        ///================================================================
        public virtual AbstractDataReader ExecuteReader(string sql, EnumType.DbExecuteMode mode)
        {
            AbstractDataReader returnValue;
            try
            {
                // The using block ends before the finally clause, so the log entry is written
                // while the bind values are still present; ExcuteClear runs only afterwards.
                using (var log = new SqlLogExportManager(this, sql, mode))
                {
                    returnValue = OnExecuteReader(sql, mode);
                }
            }
            finally
            {
                // Runs even when OnExecuteReader throws, so stale bind values never carry over to
                // the next statement.
                ExcuteClear();
            }
            return returnValue;
        }

        ///================================================================
        /// <summary>SELECTのSQLを使用して結果取得(行ロックを掛けて取得する)</summary>
        ///================================================================
        public virtual bool ExecuteLockReader(string sql, EnumType.DbExecuteMode mode, ref AbstractDataReader reader)
        {
            // The reader is passed by ref so the provider can assign it; the bool result comes
            // straight from OnExecuteLockReader.
            bool returnValue;
            try
            {
                // The same order as ExecuteReader applies: the log is written first, then the bind
                // values are cleared.
                using (var log = new SqlLogExportManager(this, sql, mode))
                {
                    returnValue = OnExecuteLockReader(sql, mode, ref reader);
                }
            }
            finally
            {
                ExcuteClear();
            }
            return returnValue;
        }

        ///================================================================
        /// <summary>SELECT以外のSQLを使用して結果取得</summary>
        ///================================================================
        public virtual int ExecuteNonQuery(string sql, EnumType.DbExecuteMode mode)
        {
            // The row count comes from OnExecuteNonQuery, and its meaning is set by the provider
            // implementation.
            int returnValue;
            try
            {
                // The log is written before ExcuteClear clears the bind values, as in the other
                // Execute methods.
                using (var log = new SqlLogExportManager(this, sql, mode))
                {
                    returnValue = OnExecuteNonQuery(sql, mode);
                }
            }
            finally
            {
                ExcuteClear();
            }
            return returnValue;
        }

        ///================================================================
        /// <summary>SQLを使用して結果取得</summary>
        ///================================================================
        public virtual bool ExecuteLockNonQuery(string sql, EnumType.DbExecuteMode mode)
        {
            bool returnValue;
            try
            {
                // Timing covers only the provider call, and the bind values are cleared afterwards
                // even on failure.
                using (var log = new SqlLogExportManager(this, sql, mode))
                {
                    returnValue = OnExecuteLockNonQuery(sql, mode);
                }
            }
            finally
            {
                ExcuteClear();
            }
            return returnValue;
        }

        ///================================================================
        /// <summary>リソースに実行されるアプリケーション定義のタスクを開放およびリセットします</summary>
        ///================================================================
        public virtual void Dispose()
        {
            // Exceptions from Close are caught and ignored, so cleanup and OnDisposable still run
            // when closing fails.
            try
            {
                if (_isOpen == true)
                {
                    Close();
                }
            }
            catch
            { }
            // ExcuteClear runs before the dictionary is set to null; after Dispose,
            // AddBindArrayInfo fails because the dictionary is null.
            ExcuteClear();
            _bindArrayInfo = null;

            // OnDisposable runs last, after the base class has closed the connection and dropped
            // its bind data.
            OnDisposable();
        }

        ///================================================================
        /// <summary>バインド変数情報を登録する</summary>
        ///================================================================
        public virtual void AddBindInfo(SqlBuilder sql)
        {
            // The list returned by SqlBindInfoList replaces any earlier list rather than being
            // merged into it.
            BindInfo = sql.SqlBindInfoList;
        }

        ///================================================================
        /// <summary>バインド変数情報を登録する</summary>
        ///================================================================
        public virtual void AddBindInfo(List<SqlBindInfo> sqlInfo)
        {
            // The list object passed in is kept as is, so later changes the caller makes to it
            // before execution are seen at execution.
            BindInfo = sqlInfo;
        }

        ///================================================================
        /// <summary>バインド変数（配列）情報を登録する</summary>
        ///================================================================
        public virtual void AddBindArrayInfo(string name, object value)
        {
            // Any failure, including a null value or a dictionary cleared to null by Dispose, is
            // rethrown wrapped in BaseException.
            try
            {
                // For a new name, the database type is taken from the runtime type of the first
                // value; a null first value throws on GetType.
                if (_bindArrayInfo.ContainsKey(name) == false)
                {
                    // The three-argument overload both creates the entry and adds this value, so
                    // the value is not added twice.
                    AddBindArrayInfo(name, value, value.GetType());
                }
                else
                {
                    // Later values for an existing name are appended without a type check; for
                    // example, adding "ids" with 1 and then 2 gives one Int32 entry holding [1,
                    // 2].
                    _bindArrayInfo[name].BindParamValue.Add(value);
                }
            }
            catch (Exception ex)
            {
                throw new BaseException(ex, true);
            }
        }

        ///================================================================
        /// <summary>バインド変数（配列）情報を登録する</summary>
        ///================================================================
        public virtual void AddBindArrayInfo(string name, object value, Type valType)
        {
            // When the name already exists, valType is ignored and the value is simply appended.
            try
            {
                if (_bindArrayInfo.ContainsKey(name) == false)
                {
                    // A new SqlBindArrayInfo starts with an empty value list, which the append at
                    // the end of the method relies on.
                    SqlBindArrayInfo info = new SqlBindArrayInfo();
                    info.BindParamName = name;

                    // Types are compared by exact match, so a subclass or a nullable type such as
                    // int? finds no branch.
                    if (valType == typeof(string))
                    {
                        info.BindDbType = DbType.String;
                    }
                    else if (valType == typeof(Int32))
                    {
                        info.BindDbType = DbType.Int32;
                    }
                    else if (valType == typeof(Int64))
                    {
                        info.BindDbType = DbType.Int64;
                    }
                    else if (valType == typeof(double))
                    {
                        info.BindDbType = DbType.Double;
                    }
                    else if (valType == typeof(Int16))
                    {
                        info.BindDbType = DbType.Int16;
                    }
                    else if (valType == typeof(decimal))
                    {
                        info.BindDbType = DbType.Decimal;
                    }
                    else if (valType == typeof(byte))
                    {
                        info.BindDbType = DbType.Byte;
                    }
                    else if (valType == typeof(byte[]))
                    {
                        info.BindDbType = DbType.Binary;
                    }
                    else if (valType == typeof(char))
                    {
                        // char and char[] map to DbType.String, the same as string.
                        info.BindDbType = DbType.String;
                    }
                    else if (valType == typeof(char[]))
                    {
                        info.BindDbType = DbType.String;
                    }
                    else if (valType == typeof(DateTime))
                    {
                        info.BindDbType = DbType.DateTime;
                    }
                    else if (valType == typeof(float))
                    {
                        info.BindDbType = DbType.Single;
                    }
                    else if (valType == typeof(TimeSpan))
                    {
                        info.BindDbType = DbType.Time;
                    }
                    else
                    {
                        // Any type not listed, such as bool or Guid, ends here; the message is
                        // wrapped in BaseException by the catch below.
                        throw new Exception("バインド変数に指定した型情報を正しく判断できません");
                    }

                    // The entry is added only after its type is chosen, so an unsupported type
                    // leaves no half-built entry behind.
                    _bindArrayInfo.Add(name, info);
                }
                // This append runs for both new and existing names.
                _bindArrayInfo[name].BindParamValue.Add(value);
            }
            catch (Exception ex)
            {
                throw new BaseException(ex, true);
            }
        }

        ///================================================================
        /// <summary>データベースへの接続状態等を初期化</summary>
        ///================================================================
        private void Init()
        {
            // Shared by the constructor and Open; Init does not reset the log settings, so they
            // survive reopening.
            _isOpen = false;
            _isTransaction = false;
            _bindInfo = null;
            _bindArrayInfo = new Dictionary<string, SqlBindArrayInfo>();
        }
    }
}
