/*
 * Extends the framework's exception handler. Before running the base handling, it logs the
 * exception details and points LogFilePath at a new time-stamped file in the same folder.
 * Afterwards, if the message matches one of four fixed connection-loss texts, it may show a
 * restart message and then ends the process with exit code 1.
 */
using System;
using System.Collections;
using System.Text;
using Microsoft.VisualBasic;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Errors
{
    /// <summary>
    /// リージョナルの一次情報から取り出したエラーハンドラクラス
    /// </summary>
    /// <remarks>
    /// エラー発生時のログ収集機能を追加
    /// エラーログファイル名の変更
    /// </remarks>
    public class ExceptionHandlerEx : Norroto.ElriZa.Core.Errors.ExceptionHandler
    {
        #region CONSTRACTOR

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ExceptionHandlerEx()
        {
        }

        #endregion

        #region OVERRIDE


        /// <summary>
        /// エラー処理を実行します
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="isConsole">コンソールアプリケーション時に真</param>
        protected override void CatchError(Exception ex, bool isConsole)
        {
            //エラー発生時のログ収集
            try
            {
                // Any exception from logging is swallowed, so a failing logger cannot stop the
                // rest of the error handling.
                Hashtable spParam = Norroto.Elriza.Logger.LogWriterUtility.LogAdd(
                       "エラー情報", Utility.LogMessageUtility.GetBaseExceptionInfo(ex, ""), null);
                Norroto.Elriza.Logger.LogWriterUtility.LogError(ex.Message, spParam);
            }
            catch
            {
            }
            //エラーログファイル名の変更
            string path = LogFilePath.Substring(0, LogFilePath.LastIndexOf("\\") + 1);
            // Keeps the folder of the old LogFilePath, up to and including its last backslash, and
            // replaces the file name with one built from the current time in yyyyMMdd_HHmmssFFF
            // form, so separate errors get separate names.
            string fileName = "NorrotoSystemError_" + Strings.Format(DateAndTime.Now, "yyyyMMdd_HHmmssFFF") + ".log";
            LogFilePath = path + fileName;

            // Runs after LogFilePath has been changed, so the base handler sees the new path.
            base.CatchError(ex, isConsole);

            string errMsg = ex.Message;
            //データベース接続が開かれていないなどのエラーメッセージの場合は、システム再起動を促す
            if (errMsg == "The Connection is broken."  //A0+TCPコネクションが切れた場合のエラーメッセージ
                || errMsg == "The Connection is not open." //A01+ その他様々なエラーでコネクションが終了した場合のエラーメッセージ
                || errMsg == "The Connection is not set." //A01+ コネクションが設定されていない場合のエラーメッセージ
                || errMsg == "Connection is not open"      //A0+ その他様々なエラーでコネクションが終了した場合のエラーメッセージ
            )
            {
                if (!this.IsSilent)
                {
                    //システム再起動を促す
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine("データベース接続がありません。");
                    sb.AppendLine("システムを再起動してください。");

                    Norroto.ElriZa.Core.Forms.MessageBoxExBase.ShowError(sb.ToString());

                }
                // Exit runs whether or not the message box was shown, so silent mode still ends
                // the process when the connection is lost.
                Environment.Exit(1);
            }

        }
        #endregion
    }
}
