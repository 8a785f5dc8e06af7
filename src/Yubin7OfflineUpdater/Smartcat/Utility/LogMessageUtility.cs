/*
 * Static helpers that log a message at error, warning or info level and can also show it in a
 * matching dialog. They also build progress text and a full exception report. The report holds the
 * message and the trimmed stack trace lines, adds SQL text for data-access exceptions, and
 * recurses into inner exceptions.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Norroto.Elriza.Logger;
using Norroto.ElriZa.Core.Exceptions;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Utility
{
    public class LogMessageUtility
    {
        public LogMessageUtility()
        {
        }

        public static void ErrorMessage(string msg, bool display = true)
        {
            // The message is logged before the dialog opens, so the entry exists while the modal
            // box is shown. Passing display as false only logs it.
            LogWriterUtility.LogError(msg);

            if (display)
            {
                MessageBoxExBase.ShowError(msg);
            }
        }

        public static void WarnMessage(string msg, bool display = true)
        {
            LogWriterUtility.LogWarn(msg);
            if (display)
            {
                MessageBoxExBase.ShowWarning(msg);
            }
        }

        public static void InfoMessage(string msg, bool display = true)
        {
            LogWriterUtility.LogInfo(msg);
            if (display)
            {
                MessageBoxExBase.ShowInformation(msg);
            }
        }

        /// <summary>
        /// 処理中メッセージ生成
        /// </summary>
        public static string Processing(int now, int max)
        {
            // For example, Processing(3, 10) returns "3 / 10 処理中です". No range check is made.
            return now + " / " + max + " 処理中です";
        }

        /// <summary>
        /// 例外メッセージの取得
        /// </summary>
        public static string GetBaseExceptionInfo(Exception ex, string msg = "")
        {
            // msg goes directly in front of the first header with no line break, so a caller who
            // wants it on its own line must end it with one.
            StringBuilder emsg = new StringBuilder(msg);
            emsg.AppendLine("[ システム定義のエラーメッセージ ]");
            emsg.AppendLine(ex.Message);
            emsg.AppendLine();
            emsg.AppendLine("[ トレース情報 ]");

            // Splitting on CRLF and trimming each piece removes the leading indentation of every
            // frame.
            string[] trace = Regex.Split(ex.StackTrace.ToString(), "\r\n");
            for (int i = 0; i <= trace.Length - 1; i++)
            {
                emsg.AppendLine(trace[i].Trim());
            }

            emsg.AppendLine();
            if (ex is DataAccessBaseException)
            {
                DataAccessBaseException deEx = (DataAccessBaseException)ex;
                emsg.AppendLine(deEx.ExportSqlString());
            }
            if (ex.InnerException != null)
            {
                emsg.AppendLine("--------------------------------------------------------------------------------------");
                emsg.AppendLine();
                emsg.AppendLine();

                // The recursive call passes no msg, so only the outermost exception carries the
                // caller's prefix. Each inner level is set off by a dashed line.
                emsg.Append(GetBaseExceptionInfo(ex.InnerException));
            }

            return emsg.ToString();
        }
    }
}
