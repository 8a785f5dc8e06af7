using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;
using Norroto.Yubin7OfflineUpdater.Smartcat.Forms;
using Xunit;
using Range = Norroto.ElriZa.Core.Print.PrintOrderSetting.PrintPageRangeList;

namespace Norroto.Tests
{
    /// <summary>Printing through PrintManagerEx on the CUPS PDF queue (stubs/printer).</summary>
    [Collection("UI")]
    public class PrintTests
    {
        private static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");

        /// <summary>A manager whose host draws two pages of text "tag page N" and honours the ordered range.</summary>
        private static PrintManagerEx Manager(string key, string tag)
        {
            File.Delete(Path.Combine(Application.StartupPath, "PrintInfo" + key + ".xml"));
            var pm = new PrintManagerEx { PrintSettingAccessKey = key, PrintSettingSaveDirMode = PrintManager.PrintSettingSaveDirModeList.MyProgram };
            pm.PrintPageEx += (sender, e, s) =>
            {
                int page = s.PrintPageRange == Range.AllPage ? s.CurrentPage : s.OrderPageStart + s.CurrentPage - 1;
                e.Graphics.DrawString(tag + " page " + page, new Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 100, 100);
                e.HasMorePages = page < (s.PrintPageRange == Range.AllPage ? 2 : s.OrderPageEnd);
            };
            return pm;
        }

        /// <summary>Confirms the printer dialog and answers Yes to the print question.</summary>
        private static bool Answer(Form f)
        {
            if (f is PrintDialogEx) return Shown(f) && Click(f, "btnOK");
            if (Ui.MessageText(f) != SharedMsg.GetMsgQuestion(MsgEnumQuestion.Print)) return false;
            f.DialogResult = DialogResult.Yes;
            return true;
        }

        /// <summary>True once a FormExBase is through OnShown (its error popup is up): closing it earlier breaks OnShown.</summary>
        private static bool Shown(Form f) => f.OwnedForms.Length > 0;

        private static bool Click(Form f, string button)
        {
            Ui.Find<Button>(f, button).PerformClick();
            return true;
        }

        /// <summary>Waits for a new PDF holding tag and returns its text, one form feed after each page.</summary>
        private static string WaitPdf(string tag, DateTime since)
        {
            for (int i = 0; i < 60; i++)
            {
                foreach (var p in Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf") : new string[0])
                {
                    if (File.GetLastWriteTimeUtc(p) < since) continue;
                    var ps = Process.Start(new ProcessStartInfo("pdftotext", $"\"{p}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    string text = ps.StandardOutput.ReadToEnd();
                    ps.WaitForExit();
                    if (text.Contains(tag)) return text;
                }
                Thread.Sleep(500);
            }
            return null;
        }

        [Fact]
        public void PrintSendsBothPagesToThePrinter()
        {
            var since = DateTime.UtcNow.AddSeconds(-1);
            string tag = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            bool ok = false;
            var msgs = Ui.Run(() => ok = Manager("PrintTest", tag).Print(), Answer);
            Assert.True(ok, string.Join("|", msgs));
            string text = WaitPdf(tag, since);
            Assert.NotNull(text);
            Assert.Contains(tag + " page 1", text);
            Assert.Contains(tag + " page 2", text);
        }
    }
}
