/*
 * Times one SQL execution and records it when the owning manager's log mode is not None. The
 * manager's Execute methods create one in a using block around the provider call, so timing starts
 * before the call, and Dispose stops it and writes the entry afterwards, even when the call
 * throws. Each entry holds the current local time, the elapsed milliseconds and the SQL text
 * rendered by SharedSql.ConvertSqlCharacter with the manager's current bind values. Those bind
 * values must therefore still be filled when Dispose runs.
 */
using System;
using System.Diagnostics;


using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.DataAccess
{
    public abstract partial class AbstractDataBaseManager
    {
        ///************************************************************************
        /// <summary>
        /// AbstractDataBaseManagerのSQL動作ログを出力処理を定義するサブクラス
        /// </summary>
        ///************************************************************************
        protected partial class SqlLogExportManager : IDisposable
        {
            #region <<< フィールド >>>
            /// <summary>SQLの実行時間を計測するストップウオッチ情報</summary>
            private Stopwatch _sqlSw;

            /// <summary>AbstractDataBaseManagerのインスタンスを保持するフィールド</summary>
            private AbstractDataBaseManager _dbManager;

            /// <summary>SQLを保持するフィールド</summary>
            private string _sql;

            /// <summary>SQLの実行モードを保持するフィールド</summary>
            private EnumType.DbExecuteMode _mode;
            #endregion

            ///============================================
            /// <summary>コンストラクタ</summary>
            ///============================================
            /// <param name="dbManager">AbstractDataBaseManagerのインスタンス情報</param>
            /// <param name="sql">SQL文</param>
            /// <param name="mode">SQLの実行モード</param>
            public SqlLogExportManager(AbstractDataBaseManager dbManager, string sql, EnumType.DbExecuteMode mode)
            {
                // The manager, SQL and mode are kept so Dispose can render the statement with
                // whatever bind values the manager holds at that moment.
                _dbManager = dbManager;
                _sql = sql;
                _mode = mode;

                // The log mode is read only here: with None no stopwatch is created, and Dispose
                // writes nothing even if the mode is changed before Dispose runs.
                if (_dbManager.SqlLogExportMode != SqlLogExportModeList.None)
                {
                    _sqlSw = new Stopwatch();
                    _sqlSw.Start();
                }
            }

            ///============================================
            /// <summary>計測を終了し、SQLログを出力する</summary>
            ///============================================
            public void Dispose()
            {
                // A null stopwatch marks an instance built while logging was off, so there is
                // nothing to stop or write.
                if (_sqlSw == null)
                {
                    return;
                }
                _sqlSw.Stop();

                var sb = new System.Text.StringBuilder();
                sb.AppendLine($"[ 実行日時 ] {DateTime.Now:yyyy/MM/dd HH:mm:ss.fff}　[ 実行時間 ] {_sqlSw.ElapsedMilliseconds}ms");
                sb.Append(Utility.SharedSql.ConvertSqlCharacter(_sql, _mode, _dbManager.BindInfo, _dbManager.BindArrayInfo));

                // Any mode other than FileAppend goes to Debug output, including None when it is
                // set after construction.
                if (_dbManager.SqlLogExportMode == SqlLogExportModeList.FileAppend)
                {
                    // The target comes from SqlLogFileFullPath, so SqlLogFilePath must have been
                    // set; a null path makes that getter throw here, after the SQL has already
                    // run.
                    System.IO.File.AppendAllText(_dbManager.SqlLogFileFullPath, sb.ToString());
                }
                else
                {
                    Debug.WriteLine(sb.ToString());
                }
            }
        }
    }
}
