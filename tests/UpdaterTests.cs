using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norroto.Yubin7OfflineUpdater.Smartcat;
using Xunit;
using Main = Norroto.Yubin7OfflineUpdater.Smartcat.Yubin7OfflineUpdater;

namespace Norroto.Tests
{
    [Collection("UI")]
    public class UpdaterTests
    {
        private static readonly string AppDir = Path.GetDirectoryName(typeof(Main).Assembly.Location);

        [Fact]
        public void StartShowsMainWindowAndLogsStartup()
        {
            string title = null, installText = null;
            string[] buttons = null;
            Ui.Run(MainModule.Main, f =>
            {
                if (!(f is Main main)) return false;
                title = main.Text;
                installText = main.txtInstallPath.Text;
                buttons = new[] { main.btnZipPath.Text, main.btnInstallPath.Text, main.btnExec1.Text };
                main.Close();
                return true;
            });
            var v = typeof(Main).Assembly.GetName().Version;
            Assert.Equal($"Yubin7OfflineUpdater　Version：{v.Major}.{v.Minor}.{v.Build} ", title);
            Assert.Equal(new[] { "参照", "参照", "実行" }, buttons);
            Assert.NotNull(installText);
            string trace = Directory.GetFiles(Path.Combine(AppDir, "log"), "*-TRC.log").Select(p => File.ReadAllText(p, System.Text.Encoding.GetEncoding("shift_jis"))).Last();
            Assert.Contains("バージョン", trace);
            Assert.Contains("起動処理開始", trace);
        }
    }
}
