/*
 * Drives PrintManagerEx end to end. Each test builds a manager whose page handler draws a tag made
 * for that run. It starts Print, Preview or a dialog inside Ui.Run, whose answer callback handles
 * each window and message box as it appears. It then polls the PDF folder for the file carrying
 * that tag and reads it back with pdftotext and pdfinfo. Printer choices are saved per access key
 * in PrintInfo<key>.xml under the startup folder, so tests use separate keys. Only KeepTest reuses
 * its file across two runs.
 */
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
        /// <summary>
        /// Folder where the PDF queue writes its output; WaitPdf polls it.
        /// </summary>
        private static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");

        /// <summary>A tag of one test run, without "f": the font draws "ff" as one glyph, which pdftotext reads as nothing.</summary>
        private static string Tag(string kind) => kind + Guid.NewGuid().ToString("N").Replace("f", "").Substring(0, 8);

        /// <summary>A manager whose host draws two pages of text "tag page N" and honours the ordered range.</summary>
        private static PrintManagerEx Manager(string key, string tag, bool fresh = true)
        {
            // Removing the saved settings makes a fresh manager start with no remembered printer,
            // so Print or Preview shows PrintDialogEx first. With fresh false, the file from an
            // earlier run is kept and used.
            if (fresh) File.Delete(Path.Combine(Application.StartupPath, "PrintInfo" + key + ".xml"));
            var pm = new PrintManagerEx { PrintSettingAccessKey = key, PrintSettingSaveDirMode = PrintManager.PrintSettingSaveDirModeList.MyProgram };
            pm.PrintPageEx += (sender, e, s) =>
            {
                // With an ordered range, CurrentPage counts from the range start: OrderPageStart 2
                // and CurrentPage 1 give page 2.
                int page = s.PrintPageRange == Range.AllPage ? s.CurrentPage : s.OrderPageStart + s.CurrentPage - 1;
                e.Graphics.DrawString(tag + " page " + page, new Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 100, 100);
                // For all pages, printing stops after page 2. For the range 2 to 2, page 2 is not
                // below OrderPageEnd 2, so only one page is produced.
                e.HasMorePages = page < (s.PrintPageRange == Range.AllPage ? 2 : s.OrderPageEnd);
            };
            return pm;
        }

        /// <summary>Confirms the printer dialog and answers Yes to the print question.</summary>
        private static bool Answer(Form f)
        {
            // The printer dialog gets OK only after it is shown; before that, false leaves it
            // untouched.
            if (f is PrintDialogEx) return Shown(f) && Click(f, "btnOK");
            // Any other form must show the print question; other messages get false and are left
            // as they are.
            if (Ui.MessageText(f) != SharedMsg.GetMsgQuestion(MsgEnumQuestion.Print)) return false;
            // Setting DialogResult on the modal message box closes it with Yes.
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

        private static string Poppler(string tool, string pdf)
        {
            // The trailing "-" makes pdftotext write to standard output, which pdfinfo uses
            // already.
            var ps = Process.Start(new ProcessStartInfo(tool, $"\"{pdf}\"" + (tool == "pdftotext" ? " -" : "")) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Reading output to the end before WaitForExit keeps the tool from blocking on a full
            // pipe.
            string text = ps.StandardOutput.ReadToEnd();
            ps.WaitForExit();
            return text;
        }

        /// <summary>Waits for a new PDF from the queue holding tag and returns its text and pdfinfo.</summary>
        private static string WaitPdf(string tag, DateTime since)
        {
            // 300 rounds of 100 ms give a PDF about thirty seconds to appear before null is
            // returned.
            for (int i = 0; i < 300; i++)
            {
                foreach (var p in Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf") : new string[0])
                {
                    // Files older than since are never passed to pdftotext; they count as empty
                    // text and cannot match the tag.
                    string text = File.GetLastWriteTimeUtc(p) < since ? "" : Poppler("pdftotext", p);
                    // pdfinfo output is appended, so callers can check page count and page size in
                    // the same string.
                    if (text.Contains(tag)) return text + Poppler("pdfinfo", p);
                }
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void PrintSendsBothPagesToThePrinter()
        {
            // The one-second margin keeps a PDF stamped just before this moment from being skipped
            // by WaitPdf.
            var since = DateTime.UtcNow.AddSeconds(-1);
            string tag = Tag("P");
            bool ok = false;
            // Ui.Run returns the message texts it saw; they become the assertion message if Print
            // fails.
            var msgs = Ui.Run(() => ok = Manager("PrintTest", tag).Print(), Answer);
            Assert.True(ok, string.Join("|", msgs));
            string text = WaitPdf(tag, since);
            Assert.NotNull(text);
            Assert.Contains(tag + " page 1", text);
            Assert.Contains(tag + " page 2", text);
        }

        [Fact]
        public void PreviewShowsTwoPagesAndMovesBetweenThem()
        {
            var seen = new System.Collections.Generic.List<string>();
            Ui.Run(() => Manager("PreviewTest", "V").Preview(), f =>
            {
                // Forms other than the preview, such as the printer dialog on a fresh key, go to
                // Answer.
                if (!(f is PrintPreView pv)) return Answer(f);
                var items = Ui.Find<ToolStrip>(pv, "tspMenu").Items;
                var ppv = Ui.Find<PrintPreviewControl>(pv, "ppvControl");
                // The preview is handled only once it is shown and its page count reads " / 2",
                // meaning both pages are laid out.
                if (!Shown(pv) || items["mniPageCount"].Text != " / 2") return false;
                // Two clicks forward and two back. The second Next stays on the last page
                // (StartPage 1, "2") and the second Back stays on the first (0, "1"), as expected
                // below.
                foreach (var b in new[] { "mniNextPage", "mniNextPage", "mniBackPage", "mniBackPage" })
                {
                    items[b].PerformClick();
                    seen.Add(ppv.StartPage + ":" + items["mniNowPage"].Text);
                }
                ((ToolStripDropDownButton)items["mniZoom"]).DropDownItems["TsmItem200"].PerformClick();
                seen.Add(ppv.Zoom + ":" + ppv.AutoZoom);
                pv.Close();
                return true;
            });
            Assert.Equal(new[] { "1:2", "1:2", "0:1", "0:1", "2:False" }, seen);
        }

        [Fact]
        public void PrintDialogChoiceIsKeptForTheNextRun()
        {
            bool chosen = false;
            var first = Manager("KeepTest", "K");
            first.SettingModePaperOrientation = true;
            Ui.Run(() => chosen = first.ShowPrintDialog(), f =>
            {
                if (!(f is PrintDialogEx) || !Shown(f)) return false;
                // The PDF queue is picked by value, so WaitPdf can find the output.
                Ui.Find<ComboBox>(f, "cmbPrinter").SelectedValue = "PDF";
                Ui.Find<RadioButton>(f, "optPaperOrientationYoko").Checked = true;
                Ui.Find<TextBox>(f, "txtJustifyLeftRight").Text = "1.5";
                return Click(f, "btnOK");
            });
            // 次回：設定画面を出さずに、選んだプリンタ・向き・位置補正で印刷する
            var since = DateTime.UtcNow.AddSeconds(-1);
            string tag = Tag("K"), printer = null;
            float offset = -1;
            // fresh is false, so PrintInfoKeepTest.xml from the first run remains, and this Print
            // uses the printer, orientation and offset saved there.
            var pm = Manager("KeepTest", tag, false);
            pm.SettingModePaperOrientation = true;
            // A second handler records JustifyLeftRight on each page; it runs after the drawing
            // handler added in Manager.
            pm.PrintPageEx += (sender, e, s) => offset = s.JustifyLeftRight;
            // The callback refuses any PrintDialogEx, so the run proves no dialog is needed; the
            // limit is 20000.
            var msgs = Ui.Run(() => { pm.Print(); printer = pm.PrinterName; }, f => !(f is PrintDialogEx) && Answer(f), 20000);
            Assert.True(chosen);
            // Exactly two messages appear, in this order: the print question, then the completion
            // notice.
            Assert.Equal(new[] { SharedMsg.GetMsgQuestion(MsgEnumQuestion.Print), SharedMsg.GetMsgInformation(MsgEnumInformation.PrintComp) }, msgs);
            Assert.Equal("PDF", printer);
            Assert.Equal(1.5f, offset);
            // pdfinfo reports the page as wider than tall, confirming the saved landscape
            // orientation.
            Assert.Contains("841 x 595", WaitPdf(tag, since));
        }

        [Fact]
        public void PrintOrderDialogPrintsThePageShownInPreview()
        {
            var since = DateTime.UtcNow.AddSeconds(-1);
            string tag = Tag("O");
            var msgs = Ui.Run(() => Manager("OrderTest", tag).Preview(), f =>
            {
                if (f is PrintPreView pv)
                {
                    var items = Ui.Find<ToolStrip>(pv, "tspMenu").Items;
                    if (!Shown(pv) || items["mniPageCount"].Text != " / 2") return false;
                    // BeginInvoke runs these clicks after the callback returns, so the
                    // PrintOrderDialog opened by mniPrint is handled by a later callback. The
                    // preview closes once that dialog has finished.
                    pv.BeginInvoke((Action)(() => { items["mniNextPage"].PerformClick(); items["mniPrint"].PerformClick(); pv.Close(); }));
                    return true;
                }
                if (!(f is PrintOrderDialog) || !Shown(f)) return Answer(f);
                // The current-page choice prints only the page on display, page 2 after the Next
                // click, which explains "page 2" and "Pages: 1" below.
                Ui.Find<RadioButton>(f, "rdoPrintPageRangeNowPage").Checked = true;
                // The click is posted rather than made at once, so the print question it raises
                // reaches the callback again through Answer.
                f.BeginInvoke((Action)(() => Click(f, "btnPrint")));
                return true;
            });
            Assert.Contains(SharedMsg.GetMsgInformation(MsgEnumInformation.PrintComp), msgs);
            string pdf = WaitPdf(tag, since);
            Assert.Contains(tag + " page 2", pdf);
            Assert.Contains("Pages:           1", pdf);
        }

        [Fact]
        public void PrintOrderDialogReturnsOkAfterPrinting()
        {
            var since = DateTime.UtcNow.AddSeconds(-1);
            string tag = Tag("R");
            DialogResult result = DialogResult.None;
            // The dialog is shown modally with no preview in front of it; printing from it must
            // end with DialogResult.OK and a PDF containing page 2.
            Ui.Run(() => { using (var d = new PrintOrderDialog(Manager("ResultTest", tag), 1, 2)) result = d.ShowDialog(); }, f =>
            {
                if (!(f is PrintOrderDialog) || !Shown(f)) return Answer(f);
                f.BeginInvoke((Action)(() => Click(f, "btnPrint")));
                return true;
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Contains(tag + " page 2", WaitPdf(tag, since));
        }

        [Fact]
        public void PreviewStopsWithoutAccessKeyOrChosenPrinter()
        {
            bool noKey = true, cancelled = true;
            var pm = Manager("CancelTest", "C");
            // A manager with no PrintSettingAccessKey stops at once with the access-key message.
            // The keyed manager shows the printer dialog, which is cancelled, so Preview returns
            // false with the no-printer message.
            var msgs = Ui.Run(() => { noKey = new PrintManagerEx().Preview(); cancelled = pm.Preview(); },
                f => f is PrintDialogEx && Shown(f) && Click(f, "btnCancel"));
            Assert.False(noKey);
            Assert.False(cancelled);
            Assert.StartsWith("印刷設定へのアクセスキー", msgs.First());
            Assert.Equal("使用するプリンタが設定されていないため処理を中断します。", msgs.Last());
            // Cancelling the printer dialog writes no settings file for the key.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "PrintInfoCancelTest.xml")));
        }
    }
}
