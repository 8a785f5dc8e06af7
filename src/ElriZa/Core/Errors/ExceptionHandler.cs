/*
 * Catches exceptions the application does not handle, builds a Japanese message for the user and
 * can write the full exception chain to a log file. Creating an instance subscribes it to the
 * Windows Forms UI-thread exception event and to the app domain's unhandled-exception event. From
 * then on, both handlers route into CatchError. IsExportLog, LogFilePath and IsSilent are read
 * each time CatchError runs, so setting them after construction takes effect for later errors.
 */
using System;
using System.Text;
using Norroto.ElriZa.Core.Exceptions;
using Microsoft.VisualBasic.CompilerServices;

namespace Norroto.ElriZa.Core.Errors
{
    public class ExceptionHandler
    {
        /// <summary>
        /// Subscribing here means the handler stays active for as long as these events keep a
        /// reference to the instance.
        /// </summary>
        public ExceptionHandler()
        {
            _isExportLog = false;
            _logFilePath = "";
            _isSilent = false;

            // UIスレッド
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(AppThreadException);
            // Workerスレッド
            System.Threading.Thread.GetDomain().UnhandledException += new System.UnhandledExceptionEventHandler(AppUnhandledException);
        }

        private bool _isExportLog = false;
        public bool IsExportLog
        {
            get { return _isExportLog; }
            set { _isExportLog = value; }
        }

        /// <summary>
        /// Used both in the hint text shown to the user and as the file that the log overwrites.
        /// </summary>
        private string _logFilePath;
        public string LogFilePath
        {
            get { return _logFilePath; }
            set { _logFilePath = value; }
        }

        /// <summary>
        /// When true, no message box is shown, but the log is still written if IsExportLog is set.
        /// </summary>
        private bool _isSilent;
        public bool IsSilent
        {
            get { return _isSilent; }
            set { _isSilent = value; }
        }

        private void AppThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            CatchError(e.Exception, false);
        }
        /// <summary>
        /// Handles exceptions that reach the app domain from any thread, and ignores an exception
        /// object that is null.
        /// </summary>
        private void AppUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            System.Exception ex = (System.Exception)e.ExceptionObject;
            if (ex != null)
            {
                CatchError(ex, true);
            }
        }

        /// <summary>
        /// Works in three steps. It unwraps the exception to pick a user message, then optionally
        /// writes the log, and finally shows the message in the finally block.
        /// </summary>
        protected virtual void CatchError(System.Exception ex, bool isConsole)
        {
            StringBuilder errMsg = new StringBuilder();

            try
            {
                string logPath = "";
                if (this._isExportLog == true)
                {
                    logPath = "※エラーの詳細は[ " + this._logFilePath + " ]を参照してください。\r\n";
                }

                // Walks inward only through BaseException wrappers that have IsErrorThrow true and
                // an inner exception. For example, such a wrapper around a
                // DataAccessUniqueException produces the "already registered" text. Any other
                // exception ends the loop in one of the branches below.
                System.Exception baseEx = ex;
                while (baseEx != null)
                {
                    if (baseEx is BaseException && baseEx.InnerException != null && ((BaseException)baseEx).IsErrorThrow == true)
                    {
                        baseEx = baseEx.InnerException;
                    }
                    else if (baseEx is DataAccessLockException)
                    {
                        // The lock message has no log hint or system message.
                        errMsg.Append("別ユーザーが同じ情報又は関連する情報を操作／更新しているため処理を続行できません。").AppendLine();
                        errMsg.Append("別ユーザーが処理を完了するのを待ち、再度実行してください。");
                        // Returning here skips the log write, but the finally block still shows
                        // the message.
                        return;
                    }
                    else if (baseEx is DataAccessUniqueException)
                    {
                        errMsg.Append("登録中の情報は、別ユーザーによって既に登録されています。").AppendLine();
                        errMsg.Append("または、登録された情報が一意とならないため処理を続行できません。").AppendLine();
                        errMsg.Append(logPath);
                        errMsg.Append("").AppendLine();
                        errMsg.Append("[ システム定義のメッセージ ]").AppendLine();
                        errMsg.Append(baseEx.Message);
                        break;
                    }
                    else if (baseEx is DataAccessBaseException)
                    {
                        errMsg.Append("データベースの操作等で例外が発生しました。").AppendLine();
                        errMsg.Append(logPath);
                        errMsg.Append("").AppendLine();
                        errMsg.Append("[ システム定義のメッセージ ]").AppendLine();
                        // Messages of 511 characters or more are cut to 500. For example, 505
                        // characters stay whole, while 520 characters become the first 500.
                        if (baseEx.Message.Length > 510)
                        {
                            errMsg.Append(baseEx.Message.Substring(0, 500));
                        }
                        else
                        {
                            errMsg.Append(baseEx.Message);
                        }
                        break;
                    }
                    else
                    {
                        errMsg.Append("システムで処理されない例外が発生しました。").AppendLine();
                        errMsg.Append(logPath);
                        errMsg.Append("").AppendLine();
                        errMsg.Append("[ システム定義のメッセージ ]").AppendLine();
                        if (baseEx.Message.Length > 510)
                        {
                            errMsg.Append(baseEx.Message.Substring(0, 500));
                        }
                        else
                        {
                            errMsg.Append(baseEx.Message);
                        }
                        break;
                    }
                }

                if (this._isExportLog == true)
                {
                    // Passing false overwrites the file, so each handled error replaces the
                    // previous log. The original ex is written, not the unwrapped one, so any
                    // wrapper exceptions appear too.
                    System.IO.StreamWriter logFile = new System.IO.StreamWriter(this._logFilePath, false);
                    try
                    {
                        WriteBaseExceptionInfo(logFile, ex);
                    }
                    finally
                    {
                        if (logFile != null)
                        {
                            ((IDisposable)logFile).Dispose();
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
                // Any failure while building the text or writing the log is recorded in and then
                // cleared from the Visual Basic Err state. The failure is therefore swallowed, and
                // whatever message was built so far is still shown.
                ProjectData.SetProjectError(e);
                ProjectData.ClearProjectError();
            }
            finally
            {
                // Runs after both success and failure, including the early return for lock errors.
                if(_isSilent == false)
                {
                    Norroto.ElriZa.Core.Forms.MessageBoxExBase.ShowError(errMsg.ToString());
                }
            }
        }

        // 内部用のサブルーチン
        private void WriteBaseExceptionInfo(System.IO.StreamWriter logWrite, System.Exception ex)
        {
            logWrite.WriteLine("[ システム定義のエラーメッセージ ]");
            logWrite.WriteLine(ex.Message);
            logWrite.WriteLine("");
            logWrite.WriteLine("[ トレース情報 ]");
            // Splits the stack trace on CRLF and trims each frame before writing it on its own
            // line.
            string[] trace = System.Text.RegularExpressions.Regex.Split(ex.StackTrace.ToString(), "\r\n");
            int lastLineIdx = trace.Length - 1;
            for (int lineIdx = 0; lineIdx <= lastLineIdx; lineIdx++)
            {
                logWrite.WriteLine(trace[lineIdx].Trim());
            }
            logWrite.WriteLine("");
            if (ex is DataAccessBaseException)
            {
                DataAccessBaseException baseEx = (DataAccessBaseException)ex;
                // Data-access exceptions also add the text returned by ExportSqlString.
                logWrite.WriteLine(baseEx.ExportSqlString());
            }

            // Recurses through inner exceptions, separating each with a dashed line. The outermost
            // exception is written first and the innermost last.
            if (ex.InnerException != null)
            {
                logWrite.WriteLine("--------------------------------------------------------------------------------------");
                logWrite.WriteLine("");
                logWrite.WriteLine("");
                this.WriteBaseExceptionInfo(logWrite, ex.InnerException);
            }
        }
    }
}
