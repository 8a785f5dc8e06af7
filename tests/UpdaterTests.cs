/*
 * Drives the updater's entry point through Ui.Run on an STA thread and checks the window texts,
 * the message boxes it opens, the files it copies and the logs it writes. The answer lambdas run
 * on the UI thread: they fill the main window's boxes, press its buttons, answer dialogs through
 * private fields, and close the window, which ends the run. MakeZip builds a Shift-JIS zip inside
 * a fresh NewDir folder, RunUpdate fills both paths and presses the run button, and ResultLog
 * returns the newest result log for a code. All tests share the program directory's log folder,
 * its saved path files and its ZipTmp folder. SecondCopyWarnsAndExits starts real processes and
 * drives them with xdotool.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norroto.Yubin7OfflineUpdater.Smartcat;
using Xunit;
using Main = Norroto.Yubin7OfflineUpdater.Smartcat.Yubin7OfflineUpdater;

namespace Norroto.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel; these share the
    /// program directory and the handlers each run of Main adds.
    /// </summary>
    [Collection("UI")]
    public class UpdaterTests
    {
        /// <summary>
        /// The program's own folder; log/, InsPath*.xml and ZipTmp are all looked up under it.
        /// </summary>
        private static readonly string AppDir = Path.GetDirectoryName(typeof(Main).Assembly.Location);

        [Fact]
        public void StartShowsMainWindowAndLogsStartup()
        {
            string title = null, installText = null;
            string[] buttons = null;
            // Deleting the saved paths makes the install box show its default text instead of a
            // path kept by an earlier test.
            foreach (var saved in Directory.GetFiles(AppDir, "InsPath*.xml")) File.Delete(saved);
            // The answer closes the main window and returns true, so Ui.Run neither closes the
            // window nor offers it again; the run ends when Main returns.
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
            Assert.Equal("デフォルト", installText);
            // Trace logs are read as Shift-JIS, and the startup lines are looked for in the last
            // file GetFiles lists.
            string trace = Directory.GetFiles(Path.Combine(AppDir, "log"), "*-TRC.log").Select(p => File.ReadAllText(p, System.Text.Encoding.GetEncoding("shift_jis"))).Last();
            Assert.Contains("バージョン", trace);
            Assert.Contains("起動処理開始", trace);
        }

        /// <summary>
        /// Entries at the zip's root; MakeZip also adds the dll under bin/, which the update must
        /// copy into the install folder.
        /// </summary>
        private static readonly string[] DicFiles = { "AdvCmp.DIC", "AdvZip.dic", "Advzip.dll" };

        /// <summary>A zip holding the dictionary files (Yubin7.AdvZip.dll under bin/), all but those left out.</summary>
        private static string MakeZip(string dir, params string[] leaveOut)
        {
            // The name is fixed, so every call in one folder writes to the same path.
            string path = Path.Combine(dir, "YUBIN7.zip");
            // Entry names are encoded as Shift-JIS, and each entry holds a short text that can be
            // compared after copying.
            using (var zip = new Ionic.Zip.ZipFile(System.Text.Encoding.GetEncoding("shift_jis")))
            {
                // leaveOut is compared exactly, case included: "AdvZip.dic" drops only that entry
                // and keeps "Advzip.dll".
                foreach (var name in DicFiles.Where(n => !leaveOut.Contains(n)))
                    zip.AddEntry(name, "辞書 " + name);
                if (!leaveOut.Contains("Yubin7.AdvZip.dll"))
                    zip.AddEntry("bin/Yubin7.AdvZip.dll", "dll");
                zip.Save(path);
            }
            return path;
        }

        /// <summary>Starts the program, fills both boxes, presses 実行 and returns the boxes shown.</summary>
        private static System.Collections.Generic.List<string> RunUpdate(string zipPath, string installPath)
        {
            // The main window is left open here; the tests expect the run to end after the single
            // result box, which Ui.Run closes.
            return Ui.Run(MainModule.Main, f =>
            {
                if (!(f is Main main)) return false;
                main.txtZipPath.Text = zipPath;
                main.txtInstallPath.Text = installPath;
                main.btnExec1.PerformClick();
                return true;
            });
        }

        private static string NewDir()
        {
            // The "N" format gives 32 hex digits with no dashes, so each test gets its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "y7t_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string ResultLog(string code)
        {
            // The result code sits between underscores in the name, so "ERR-2" matches
            // *_ERR-2_*.LOG. Sorting by write time makes Last() the newest file among those
            // earlier runs left behind. Unlike trace logs, result logs are read as UTF-8.
            var files = Directory.GetFiles(Path.Combine(AppDir, "log"), "*_" + code + "_*.LOG").OrderBy(File.GetLastWriteTime).ToArray();
            Assert.NotEmpty(files);
            return File.ReadAllText(files.Last(), System.Text.Encoding.UTF8);
        }

        [Fact]
        public void UpdateCopiesDictionaryFilesAndLogsResultZero()
        {
            string dir = NewDir();
            string install = Directory.CreateDirectory(Path.Combine(dir, "app")).FullName;
            File.WriteAllText(Path.Combine(install, "ExSPS.exe"), "");
            var boxes = RunUpdate(MakeZip(dir), install);

            // Only the result box may appear, and it must carry code 0 and the closing
            // instruction.
            Assert.Single(boxes);
            Assert.Contains("結果コード：0", boxes[0]);
            Assert.Contains("エキスプレスを起動して確認してください。", boxes[0]);
            foreach (var name in DicFiles.Concat(new[] { "Yubin7.AdvZip.dll" }))
                Assert.True(File.Exists(Path.Combine(install, name)), name);
            Assert.Equal("辞書 AdvZip.dic", File.ReadAllText(Path.Combine(install, "AdvZip.dic")));
            Assert.Contains("処理結果コード：0", ResultLog("0"));
            // The extraction folder must be gone once the update ends.
            Assert.False(Directory.Exists(Path.Combine(AppDir, "ZipTmp")));
        }

        [Fact]
        public void RefusalsGiveTheirResultCodes()
        {
            string dir = NewDir();
            string install = Directory.CreateDirectory(Path.Combine(dir, "app")).FullName;

            // Each refusal makes a fresh zip: a missing install folder gives ERR-2, a missing zip
            // ERR-3 and a zip lacking entries ERR-4. Single() also demands exactly one box.
            var missingFolder = RunUpdate(MakeZip(dir), Path.Combine(dir, "none"));
            Assert.Contains("結果コード：ERR-2", missingFolder.Single());
            Assert.Contains("インストール先のパスが見つかりません", ResultLog("ERR-2"));

            var missingZip = RunUpdate(Path.Combine(dir, "none.zip"), install);
            Assert.Contains("結果コード：ERR-3", missingZip.Single());

            // With two entries left out, the log must name both and not the present AdvCmp.DIC,
            // and nothing may be copied.
            var incomplete = RunUpdate(MakeZip(dir, "AdvZip.dic", "Yubin7.AdvZip.dll"), install);
            Assert.Contains("結果コード：ERR-4", incomplete.Single());
            string log = ResultLog("ERR-4");
            Assert.Contains("Yubin7.AdvZip.dllファイルが見つかりませんでした", log);
            Assert.Contains("AdvZip.dicファイルが見つかりませんでした", log);
            Assert.DoesNotContain("AdvCmp.DICファイルが見つかりませんでした", log);
            Assert.False(File.Exists(Path.Combine(install, "AdvCmp.DIC")));
            Assert.False(Directory.Exists(Path.Combine(AppDir, "ZipTmp")));

            // A process named SmartCat is running
            string fake = Path.Combine(dir, "SmartCat");
            // A copy of sleep under the process name the refusal checks for is made executable and
            // left running for 30 seconds, so the update must answer ERR-1. The finally block
            // kills it even when an assert fails.
            File.Copy("/bin/sleep", fake);
            System.Diagnostics.Process.Start("chmod", "+x " + fake).WaitForExit();
            using (var p = System.Diagnostics.Process.Start(fake, "30"))
            {
                try
                {
                    var running = RunUpdate(MakeZip(dir), install);
                    Assert.Contains("結果コード：ERR-1", running.Single());
                    Assert.Contains("スマートCatが起動しています", running.Single());
                }
                finally { p.Kill(); }
            }
            // The refusal copied nothing into the install folder.
            Assert.False(File.Exists(Path.Combine(install, "AdvCmp.DIC")));
        }

        [Fact]
        public void EmptyFieldOpensErrorListAndDoesNothingElse()
        {
            string[] errors = null;
            bool marked = false;
            // Two windows are answered: the main window and the error list view that pressing the
            // run button with an empty zip box opens. Ui.Run offers the view on a later tick.
            var boxes = Ui.Run(MainModule.Main, f =>
            {
                if (f is Main main)
                {
                    main.txtZipPath.Text = "";
                    main.btnExec1.PerformClick();
                    // GetError returns an empty string when no error is set, so a nonzero length
                    // means the zip box was marked.
                    marked = main.MyErrProvider.GetError(main.txtZipPath).Length > 0;
                    main.Close();
                    return true;
                }
                if (f is Norroto.ElriZa.Core.MyErrorView view)
                {
                    var grid = Ui.Find<DataGridView>(view, "dgvErrorInfo");
                    // Convert.ToString turns a null cell into an empty string, so rows without a
                    // value do not throw.
                    errors = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
                    view.Close();
                    return true;
                }
                return false;
            });
            // No message box at all: the empty field stops before any update step.
            Assert.Empty(boxes);
            Assert.True(marked);
            Assert.Contains(errors, e => e.Contains("Yubin7辞書zip"));
        }

        private static T Field<T>(object o, string name)
        {
            // Looks only at the object's direct base type; a field declared on the object's own
            // class is not found there, and GetValue on the missing field then throws.
            return (T)o.GetType().BaseType.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void PickedZipAndFolderFillTheBoxesAndComeBackNextStart()
        {
            string dir = NewDir();
            string zip = MakeZip(dir);
            string current = Directory.CreateDirectory(Path.Combine(dir, "current")).FullName;
            string chosen = Directory.CreateDirectory(Path.Combine(dir, "chosen")).FullName;
            string filter = null, openedOn = null;
            Ui.Run(MainModule.Main, f =>
            {
                if (f is Main main)
                {
                    main.txtInstallPath.Text = current;
                    // Both pickers are pressed in turn. Each opens a form named DialogForm, and
                    // filter tells them apart: it is still null for the file dialog and set for
                    // the folder browser.
                    main.btnZipPath.PerformClick();
                    main.btnInstallPath.PerformClick();
                    main.Close();
                    return true;
                }
                if (f.GetType().Name == "DialogForm")
                {
                    var m = (Main)Application.OpenForms.Cast<Form>().First(x => x is Main);
                    if (filter == null)
                    {
                        // The filter is recorded, the zip path is typed into the name box, and the
                        // open button is clicked through private fields.
                        var ofd = m.ofdZipFile.MyOpenFileDialog;
                        filter = ofd.Filter;
                        Field<ComboBox>(ofd, "fileNameComboBox").Text = zip;
                        Field<Button>(ofd, "openSaveButton").PerformClick();
                    }
                    else
                    {
                        var fbd = m.fbdInstall.MyFolderBrowserDialog;
                        // The starting path is kept before being replaced, to check the browser
                        // opens on the install box's current text.
                        openedOn = fbd.SelectedPath;
                        fbd.SelectedPath = chosen;
                        ((Button)typeof(FolderBrowserDialog).GetField("okButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(fbd)).PerformClick();
                    }
                    return true;
                }
                return false;
            });
            Assert.Equal("ZIPファイル(*.zip)|*.zip", filter);
            Assert.Equal(current, openedOn);

            string zipText = null, installText = null;
            // A fresh start must show both picked paths, so the choices are saved between runs.
            Ui.Run(MainModule.Main, f =>
            {
                if (!(f is Main main)) return false;
                zipText = main.txtZipPath.Text;
                installText = main.txtInstallPath.Text;
                main.Close();
                return true;
            });
            Assert.Equal(zip, zipText);
            Assert.Equal(chosen, installText);
        }

        /// <summary>Starts the program as the README does: the runtime under the program's name.</summary>
        private static System.Diagnostics.Process StartCopy()
        {
            // The runtime is copied once, because the [ -x ] test skips existing copies, and it is
            // started with the exe as its argument, so the process carries the program's name.
            string runtime = Path.Combine(AppDir, "Yubin7OfflineUpdater");
            Sh("[ -x " + runtime + " ] || cp $(readlink -f $(which mono)) " + runtime);
            return System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(runtime, "Yubin7OfflineUpdater.exe") { WorkingDirectory = AppDir, UseShellExecute = false });
        }

        private static string Sh(string command)
        {
            // The command is wrapped in double quotes for sh -c, so it must contain none itself.
            // Output is read to the end before WaitForExit so a full pipe cannot block.
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sh", "-c \"" + command + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        /// <summary>Waits for a window whose name fits the (ASCII) pattern and returns its id.</summary>
        private static string WaitWindow(string pattern, string[] old = null)
        {
            // Polls 200 times at 100 ms, about 20 seconds. The last non-empty id not in old wins,
            // so windows that existed earlier are ignored.
            for (int i = 0; i < 200; i++)
            {
                string id = Sh("xdotool search --onlyvisible --name '" + pattern + "'").Split('\n').LastOrDefault(w => w.Length > 0 && (old == null || !old.Contains(w)));
                if (id != null) return id;
                System.Threading.Thread.Sleep(100);
            }
            throw new TimeoutException(pattern);
        }

        [Fact]
        public void SecondCopyWarnsAndExits()
        {
            using (var first = StartCopy())
            {
                try
                {
                    WaitWindow("Version");
                    // OK windows already open are recorded so that only the second copy's box is
                    // clicked, at 5,5 inside it. The second copy must then exit within 20 s while
                    // the first keeps running.
                    string[] oldOk = Sh("xdotool search --name '^OK$'").Split('\n');
                    using (var second = StartCopy())
                    {
                        Sh("xdotool mousemove --window " + WaitWindow("^OK$", oldOk) + " 5 5 click 1");
                        Assert.True(second.WaitForExit(20000));
                    }
                    Assert.False(first.HasExited);
                }
                finally { first.Kill(); }
            }
            // The second copy logs its refusal to the shared trace log.
            string trace = Directory.GetFiles(Path.Combine(AppDir, "log"), "*-TRC.log").Select(p => File.ReadAllText(p, System.Text.Encoding.GetEncoding("shift_jis"))).Last();
            Assert.Contains("既にシステムが起動しています。", trace);
        }

        [Fact]
        public void UnexpectedErrorIsShownAndWrittenToErrorLog()
        {
            // Files present before the run are noted, so Except finds the new error log.
            string root = new Norroto.Yubin7OfflineUpdater.Smartcat.MyApplication.SharedInformation().GetAppDataRoot();
            Directory.CreateDirectory(root);
            var before = Directory.GetFiles(root, "NorrotoSystemError_*.log");
            var boxes = Ui.Run(MainModule.Main, f =>
            {
                if (!(f is Main main)) return false;
                bool thrown = false;
                // The Paint handler throws once, guarded by thrown, with an inner exception
                // wrapped in an outer one, and Invalidate forces that paint. The 1500 ms timer
                // closes the window later, leaving time for the error box to appear.
                main.Paint += (s, e) =>
                {
                    if (thrown) return;
                    thrown = true;
                    try { throw new ArgumentException("内側のエラー"); }
                    catch (ArgumentException inner) { throw new InvalidOperationException("想定外のエラー", inner); }
                };
                main.Invalidate();
                var timer = new Timer { Interval = 1500 };
                timer.Tick += (s, e) => { timer.Stop(); main.Close(); };
                timer.Start();
                return true;
            });
            // Each run of Main in this process adds its handler, so earlier tests' handlers answer too.
            Assert.NotEmpty(boxes);
            Assert.All(boxes, b => Assert.Contains("システムで処理されない例外が発生しました。", b));
            Assert.All(boxes, b => Assert.Contains("想定外のエラー", b));
            string log = Directory.GetFiles(root, "NorrotoSystemError_*.log").Except(before).First();
            Assert.Contains("想定外のエラー", File.ReadAllText(log));
            // The program's own log gives the outer and the inner exception once each.
            string trace = Directory.GetFiles(Path.Combine(AppDir, "log"), "*-TRC.log").Select(p => File.ReadAllText(p, System.Text.Encoding.GetEncoding("shift_jis"))).Last();
            // Only the text after the last error-info marker is searched, which is the newest
            // entry. \r?\n accepts both line ends, and the outer message must come before the
            // inner one.
            var messages = System.Text.RegularExpressions.Regex.Matches(trace.Substring(trace.LastIndexOf("エラー情報 :")), @"\[ システム定義のエラーメッセージ \]\r?\n(.*)");
            Assert.Equal(new[] { "想定外のエラー", "内側のエラー" }, messages.Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value.Trim()));
        }
    }
}
