/*
 * Starts the offline updater. It writes a startup log entry with the assembly version and stops if
 * logging fails or another process with the same name is running. It then builds the shared
 * information object, gives it an exception handler that logs under the app-data root, and runs
 * the main form with it. Each early exit shows a message box and returns from Main.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Norroto.Elriza.Logger;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;
using Norroto.Yubin7OfflineUpdater.Smartcat.Errors;
using Norroto.Yubin7OfflineUpdater.Smartcat.MyApplication;

namespace Norroto.Yubin7OfflineUpdater.Smartcat
{
    static class MainModule
    {
        /// <summary>
        /// メインプログラム
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [STAThread]
        public static void Main()
        {
            // Logging is set up before the other checks so they can write to the log. Any
            // exception in these calls ends the program after an error dialog.
            try
            {
                // ログクラス起動
                var logParams = LogWriterUtility.LogAdd("バージョン", SharedApplication.GetVersionForAssembly(), null);
                LogWriterUtility.LogInfo("Yubin7関連ファイルコピーツール起動処理開始しました。", logParams);
                LogWriterUtility.LogClean();

            }
            catch (Exception ex)
            {
                MessageBoxExBase.ShowError("ログ出力に失敗するため起動できません。");
                Application.Exit();
                return;
            }

            //既に起動していないかチェック
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // The process list by name includes this process, so a count above one means a
                // second copy is running. The match is by process name only.
                MessageBoxExBase.ShowWarning("既にシステムが起動しています。");
                LogWriterUtility.LogWarn("既にシステムが起動しています。");
                Application.Exit();
                return;
            }

            #region コマンドライン引数の取得
            string[] args = Environment.GetCommandLineArgs();
            #endregion

            #region 共有情報オブジェクトの作成
            var SharedInfo = new SharedInformation();
            // PathUserSetting is still empty at this point, so GetAppDataRoot returns the default
            // folder under the local application data path, and the error log is written there.
            SharedInfo.MyExHandler = new ExceptionHandlerEx
            {
                IsExportLog = true,
                LogFilePath = SharedInfo.GetAppDataRoot() + @"\NorrotoSystemError.log"
            };
            #endregion

            Application.EnableVisualStyles();
            using (var frmMain = new Yubin7OfflineUpdater())
            {
                // Assigned before Application.Run so the form already holds the shared object when
                // it is shown.
                frmMain.SharedInfo = SharedInfo;

                Application.Run(frmMain);
            }
        }
    }
}
