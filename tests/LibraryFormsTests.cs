/*
 * Drives the library's form controls on real screens. Each test builds input controls or buttons,
 * stacks them on a shown FormExBase with Screen and acts on them, keeping results in locals that
 * are asserted after the screen code returns. Many tests pass a second lambda that is given each
 * dialog form, answers it by pressing a button, reading the error grid or typing a path, and
 * returns whether it handled that form. The tests cover catalogue message boxes, single-control
 * and form-wide error checks with the MyErrorView list, wait windows tied to clicks and background
 * workers, file and folder pickers that save their last path, and control state helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;
using Xunit;

namespace Norroto.Tests
{
    /// <summary>
    /// Shares the "UI" collection with LibraryDataTests, so xUnit runs these tests one at a time
    /// rather than in parallel.
    /// </summary>
    [Collection("UI")]
    public class LibraryFormsTests
    {
        // 画面にコントロールを並べて表示する（プログラムと同じく FormExBase 上で使う）
        private static FormExBase Screen(params Control[] controls)
        {
            var f = new FormExBase { Width = 600, Height = 500 };
            // Controls are stacked top to bottom 5 pixels apart, starting at y = 5; two 20-pixel
            // boxes land at 5 and 30.
            int y = 5;
            foreach (var c in controls) { c.Top = y; y += c.Height + 5; f.Controls.Add(c); }
            // Show returns at once, unlike ShowDialog, so the test keeps running on the same
            // thread; each test closes the form itself.
            f.Show();
            return f;
        }

        // Mono の WindowsFormsSynchronizationContext は最初の UI スレッドへ送る。テストごとに UI スレッドが変わるので、
        // BackgroundWorker の完了通知をこの画面のスレッドへ送る文脈を置く（1 つの UI スレッドで動くプログラムでは不要）
        private sealed class FormContext : System.Threading.SynchronizationContext
        {
            private readonly Control _c;
            public FormContext(Control c) { _c = c; }
            /// <summary>
            /// Queues the callback on the control's thread with BeginInvoke, so completion
            /// callbacks posted to this context run on the screen's thread.
            /// </summary>
            public override void Post(System.Threading.SendOrPostCallback d, object state) { _c.BeginInvoke(d, state); }
            public static void Run(Control c, Action a)
            {
                // With AutoInstall off, creating controls inside a does not replace this context
                // with a WindowsFormsSynchronizationContext.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SetSynchronizationContext(new FormContext(c));
                // AutoInstall is restored in finally even when a throws, while the FormContext
                // stays set on the thread afterwards.
                try { a(); } finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
            }
        }

        /// <summary>
        /// Also sets the view name, which error lists append as "[ name ]"; the cast throws
        /// InvalidCastException for a control that does not implement IInputControl.
        /// </summary>
        private static T Named<T>(T c, string name) where T : Control
        {
            c.Name = name;
            ((Norroto.ElriZa.Core.Intfs.IInputControl)c).ControlSetting.ViewItemName = name;
            return c;
        }

        private static bool Press(Form f, string buttonText)
        {
            // Looks only at the form's direct children and takes the first button whose text
            // starts with buttonText; returning false tells the dialog handler it did not deal
            // with this form.
            var b = f.Controls.Cast<Control>().OfType<Button>().FirstOrDefault(x => x.Text.StartsWith(buttonText));
            if (b == null) return false;
            b.PerformClick();
            return true;
        }

        // --- 1. メッセージボックス ---
        [Fact]
        public void MessageBoxesShowCatalogueTextAndReturnTheAnswer()
        {
            // Only the two questions are answered, Yes when the text contains "削除" and No when it
            // starts with "続け"; the handler returns false for the information, warning and error
            // boxes. The warning's first extra text comes before the catalogue message on its own
            // line, and the empty second one adds nothing.
            DialogResult yes = DialogResult.None, no = DialogResult.None;
            var seen = Ui.Run(() =>
            {
                yes = MessageBoxExBase.ShowQues(MsgEnumQuestion.DataDelete, true);
                no = MessageBoxExBase.ShowQues("続けますか", false);
                MessageBoxExBase.ShowInformation(MsgEnumInformation.ExcuteComp, "件数：3");
                MessageBoxExBase.ShowWarning(MsgEnumWarning.FileOverWrite, "上", "");
                MessageBoxExBase.ShowError(MsgEnumError.NotFoundData);
            }, f => Ui.MessageText(f) is string t && (t.Contains("削除") ? Press(f, "Yes") : t.StartsWith("続け") && Press(f, "No")));
            Assert.Equal(DialogResult.Yes, yes);
            Assert.Equal(DialogResult.No, no);
            Assert.Equal(new[] { "削除を行います。\r\n実行してもよろしいですか？", "続けますか", "処理が正常に完了しました。\r\n件数：3",
                "上" + Environment.NewLine + "指定されたファイルは既に存在します。\r\n上書きしますか？", "対象データが存在しません。" }, seen);
        }

        // --- 2. 入力チェックとエラー一覧 ---
        [Fact]
        public void MyErrorCheckListsEachControlsErrorAndMyErrorShowShowsThem()
        {
            string[] rows = null;
            string provider = null;
            bool ok = true, okAfter = false;
            Ui.Run(() =>
            {
                // Each control breaks one rule. txt is required but empty, num holds a letter, and
                // len is 2 bytes, under MinLength 3. cmb has no selected index, lst has nothing
                // selected, clb has nothing checked, and dte lacks its required date.
                var txt = Named(new TextBoxExBase { IsMustInput = true }, "氏名");
                var num = Named(new TextBoxExBase { ErrorCheckType = TextBoxExBase.ErrorCheckTypeList.Number, Text = "12a" }, "番号");
                var len = Named(new TextBoxExBase { MinLength = 3, MaxLength = 5, Text = "ab" }, "略称");
                var cmb = Named(new ComboBoxExBase { MustInputType = ComboBoxExBase.MustInputTypeList.MustSelectIndex, DropDownStyle = ComboBoxStyle.DropDownList }, "区分");
                var nud = Named(new NumericUpDownExBase { Minimum = 0, Maximum = 10 }, "数量");
                var lst = Named(new ListBoxExBase { IsMustSelect = true }, "一覧");
                var clb = Named(new CheckedListBoxExBase { IsMustChecked = true }, "選択");
                var chk = Named(new CheckBoxExBase(), "確認");
                var rdo = Named(new RadioButtonExBase(), "種別");
                var dtp = Named(new DateTimePickerExBase(), "日時");
                var dte = Named(new DateControlExBase { IsMustInput = true }, "日付");
                cmb.Items.Add("A"); lst.Items.Add("X"); clb.Items.Add("Y");
                var form = Screen(txt, num, len, cmb, nud, lst, clb, chk, rdo, dtp, dte);
                // Set as text after Show, so the value 11 is above Maximum 10, which the list
                // reports as "[ 10 ]以下".
                nud.Text = "11";
                // Clears earlier errors so the check below starts from an empty list.
                form.MyErrorClear();
                // False when any control fails; the provider text keeps the line break that the
                // grid row drops, and the grid row ends with the view name.
                ok = form.MyErrorCheck(form);
                provider = form.MyErrProvider.GetError(txt);
                // Opens a MyErrorView; the handler copies the first grid column and closes the
                // view.
                form.MyErrorShow();
                // Second pass with a valid value in every failing control: the check, IsMyError
                // and the provider text must all come back clear.
                txt.Text = "山田"; num.Text = "12"; len.Text = "abc"; cmb.SelectedIndex = 0; nud.Text = "3";
                lst.SelectedIndex = 0; clb.SetItemChecked(0, true); dte.Value = "2026/12/14";
                form.MyErrorClear();
                okAfter = form.MyErrorCheck(form) && !form.IsMyError() && form.MyErrProvider.GetError(txt) == "";
                form.Close();
            }, f =>
            {
                if (!(f is MyErrorView v)) return false;
                rows = Ui.Find<DataGridView>(v, "dgvErrorInfo").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
                v.Close();
                return true;
            });
            Assert.False(ok);
            Assert.Equal("必須入力です。\r\n値を入力してください。", provider);
            Assert.Equal(new[] { "必須入力です。値を入力してください。[ 氏名 ]" }, rows.Take(1));
            Assert.Contains(rows, r => r.StartsWith("数字のみ") && r.EndsWith("[ 番号 ]"));
            Assert.Contains(rows, r => r.Contains("3 Byte") && r.EndsWith("[ 略称 ]"));
            Assert.Contains(rows, r => r.StartsWith("必須選択です。項目") && r.EndsWith("[ 区分 ]"));
            Assert.Contains(rows, r => r.Contains("[ 10 ]以下") && r.EndsWith("[ 数量 ]"));
            Assert.Contains(rows, r => r.EndsWith("[ 一覧 ]"));
            Assert.Contains(rows, r => r.StartsWith("必須選択です。最低") && r.EndsWith("[ 選択 ]"));
            // The date control reports its empty required value under its year part, "日付(年)".
            Assert.Contains("必須入力です。値を入力してください。[ 日付(年) ]", rows);
            Assert.True(okAfter);
        }

        [Fact]
        public void TextBoxAndComboRulesGiveTheirMessages()
        {
            var errs = new List<string>();
            Ui.Run(() =>
            {
                // dec has 3 decimal places against MaxNumericSyosu 2, so the message lists both
                // digit limits and that negatives are not allowed. rng uses OverToDown, which
                // takes 1 up to but not including 10, so "10" fails.
                var dec = new TextBoxExBase { ErrorCheckType = TextBoxExBase.ErrorCheckTypeList.Numeric, MaxNumericSeisu = 3, MaxNumericSyosu = 2, Text = "1.234" };
                var rng = new TextBoxExBase { ErrorCheckType = TextBoxExBase.ErrorCheckTypeList.Numeric, MaxNumericSeisu = 3, RangeMinValue = "1", RangeMaxValue = "10", RangeCheckType = TextBoxExBase.RangeCheckTypeList.OverToDown, Text = "10" };
                var from = Named(new TextBoxExBase { Text = "B" }, "開始");
                // to is checked against from, which must be less than or equal to it; "B" then "A"
                // fails, and both view names appear in the message.
                var to = Named(new TextBoxExBase { Text = "A", ControlRangeCheckTarget = from }, "終了");
                // "Z" is not in the list, so UnMatchListError fails the combo.
                var cmb = new ComboBoxExBase { UnMatchListError = true, MaxLength = 5 };
                var own = new TextBoxExBase { Text = "x" };
                // A message added by the handler fails an otherwise passing box and is the only
                // text shown.
                own.ErrorChecked += (s, e) => e.ErrorMessage.Add("独自エラー");
                // Required and empty, yet expected to pass with no provider text because it is
                // hidden.
                var hidden = new TextBoxExBase { IsMustInput = true, Visible = false };
                var form = Screen(dec, rng, from, to, cmb, own, hidden);
                cmb.Items.Add("A"); cmb.Text = "Z";
                // Each result is ErrorCheck's bool joined with that control's provider text, which
                // is empty when it passes.
                foreach (var c in new Norroto.ElriZa.Core.Intfs.IInputError[] { dec, rng, to, cmb, own, hidden })
                    errs.Add(c.ErrorCheck() + ":" + form.MyErrProvider.GetError((Control)c));
                form.Close();
            });
            Assert.Equal(new[] {
                "False:数値のみ入力可能です。\r\n次の条件に一致するように入力してください。\r\n[ 最大桁数 = 整数部：3桁、小数部：2桁 ]、[ 負数 = 入力不可 ]",
                "False:入力範囲に誤りがあります。\r\n次の範囲で入力してください。\r\n[ 1 ]以上、[ 10 ]未満。",
                "False:[ 開始 ]との大小関係に誤りがあります。\r\n[ 開始 <= 終了 ]となるように入力してください。",
                "False:入力された内容はリストで表示されている内容に存在しません。\r\n正しい内容をリストから選択するかリストに存在する内容を入力してください。",
                "False:独自エラー", "True:" }, errs);
        }

        // ErrorCheckResult reports the failure that a message from an ErrorChecked handler makes.
        [Fact]
        public void ErrorCheckResultSeesTheErrorCheckedMessages()
        {
            var got = new List<string>();
            Ui.Run(() =>
            {
                // Each control gets a value that passes its own checks, so only the handler's
                // message can make ErrorCheckResult report IsError as true.
                var controls = new Control[] { new TextBoxExBase { Text = "x" }, new ComboBoxExBase { Text = "x" }, new CheckBoxExBase(), new RadioButtonExBase(),
                    new NumericUpDownExBase(), new DateTimePickerExBase(), new ListBoxExBase(), new CheckedListBoxExBase(), new DateControlExBase { Value = "2024/01/05" } };
                var form = Screen(controls);
                foreach (Norroto.ElriZa.Core.Intfs.IInputError c in controls)
                {
                    c.ErrorChecked += (s, e) => e.ErrorMessage.Add("独自エラー");
                    c.ErrorCheckResult += (s, e) => got.Add(c.GetType().Name + ":" + e.IsError);
                    c.ErrorCheck();
                }
                // A marker: TakeWhile drops any results raised while the form closes, so only
                // those from the explicit ErrorCheck calls are compared.
                got.Add("closing");
                form.Close();
            });
            Assert.Equal(new[] { "TextBoxExBase", "ComboBoxExBase", "CheckBoxExBase", "RadioButtonExBase", "NumericUpDownExBase", "DateTimePickerExBase",
                "ListBoxExBase", "CheckedListBoxExBase", "DateControlExBase" }.Select(n => n + ":True"), got.TakeWhile(g => g != "closing"));
        }

        // An editable combo without MaxLength, and a Numeric box without MaxNumericSeisu, take what is typed.
        [Fact]
        public void BoxesWithoutALengthSettingKeepTypedText()
        {
            var got = new List<string>();
            Ui.Run(() =>
            {
                var cmb = new ComboBoxExBase();
                var num = new TextBoxExBase { IsAutoFormat = TextBoxExBase.AutoFormatList.Numeric };
                var form = Screen(cmb, num);
                // OnKeyPress is protected, so it is called by reflection; Handled staying false
                // means the combo accepted the key with no MaxLength set.
                var key = new KeyPressEventArgs('a');
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(cmb, new object[] { key });
                cmb.Text = "りんご";
                // num is focused before its text is set and is read while still focused; "1234"
                // must come back as typed with no MaxNumericSeisu set.
                num.Focus();
                num.Text = "1234";
                got.Add(key.Handled + ":" + cmb.Text + ":" + num.Text);
                form.Close();
            });
            Assert.Equal(new[] { "False:りんご:1234" }, got);
        }

        /// <summary>
        /// Raises OnKeyPress with a carriage return, which is how Enter reaches the control's key
        /// handling.
        /// </summary>
        private sealed class KeyTextBox : TextBoxExBase { public void PressEnter() => OnKeyPress(new KeyPressEventArgs('\r')); }

        [Fact]
        public void EnterKeyMovesOnOnlyAfterThePassingCheck()
        {
            var got = new List<string>();
            Ui.Run(() =>
            {
                var k1 = new KeyTextBox { IsMustInput = true };
                // The alignment set on the control is expected on the form's shared provider,
                // together with a padding of 5.
                k1.ErrorProviderSetting.IconAlignment = ErrorIconAlignment.MiddleLeft;
                var k2 = new TextBoxExBase();
                var form = Screen(k1, k2);
                k1.Focus();
                // While k1 is empty and required, Enter leaves focus on k1 and sets its error;
                // once it has text, Enter moves focus to k2 and clears the error.
                k1.PressEnter();
                got.Add((form.ActiveControl == k1) + ":" + form.MyErrProvider.GetError(k1));
                got.Add(form.MyErrProvider.GetIconAlignment(k1) + ":" + form.MyErrProvider.GetIconPadding(k1));
                k1.Text = "a";
                k1.PressEnter();
                got.Add((form.ActiveControl == k2) + ":" + form.MyErrProvider.GetError(k1));
                form.Close();
            });
            Assert.Equal(new[] { "True:必須入力です。\r\n値を入力してください。", "MiddleLeft:5", "True:" }, got);
        }

        [Fact]
        public void MyErrorAddListsOwnErrorsAndShowFocusesTheFirstThenClears()
        {
            string[] rows = null;
            bool focused = false, cleared = false;
            Ui.Run(() =>
            {
                var a = new TextBoxExBase { Text = "abc" };
                var b = new TextBoxExBase();
                // b comes first on the screen, yet focus is expected on a after the list closes,
                // because a's error was added first.
                var form = Screen(b, a);
                form.MyErrorClear();
                // "\\n" is a literal backslash and n; the grid row shows the two sentences joined
                // with it removed.
                form.MyErrorAdd("重複しています。\\n確認してください。", a);
                // The three-argument form puts the second text in parentheses after the message,
                // giving "該当なし(コード：9)".
                form.MyErrorAdd("該当なし", "コード：9", b);
                form.MyErrorShow();
                // After OK, a has focus with all three characters selected, and the error list has
                // been emptied.
                focused = form.ActiveControl == a && a.SelectionLength == 3;
                cleared = !form.IsMyError();
                form.Close();
            }, f =>
            {
                if (!(f is MyErrorView v)) return false;
                rows = Ui.Find<DataGridView>(v, "dgvErrorInfo").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
                Ui.Find<Button>(v, "btnOK").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "重複しています。確認してください。", "該当なし(コード：9)" }, rows);
            Assert.True(focused);
            Assert.True(cleared);
        }

        // --- 3. クリック中の待ち画面 ---
        [Fact]
        public void ButtonShowsWaitWindowWhileTheClickRuns()
        {
            var seen = new List<string>();
            bool canceled = false;
            Ui.Run(() =>
            {
                // With DispForNewJobIsMain, the click handler opens the window itself with
                // WaitWindowLoad and reads it through Invoke. With DispForMainJobIsMain, the
                // window is already open when the handler runs and is read directly.
                var btnNew = new ButtonExBase { ShowWaitWindow = ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain };
                var btnMain = new ButtonExBase { ShowWaitWindow = ButtonExBase.ShowWaitWindowList.DispForMainJobIsMain };
                var form = Screen(btnNew, btnMain);
                form.WaitWinSetting.Title = "お待ちください";
                btnNew.Click += (s, e) =>
                {
                    btnNew.WaitWindowLoad();
                    btnNew.WaitWindowMessage = "取込中";
                    // Sets the bar maximum to 2; the call without an argument then steps it by
                    // one, giving value 1.
                    btnNew.WaitWindowSetPgBarMaximum(2);
                    btnNew.WaitWindowSetPgBarMaximum();
                    var w = Application.OpenForms.OfType<WaitWindow>().Last();
                    seen.Add((string)w.Invoke(new Func<string>(() => w.Text + "/" + w.MyProgressBar.Value + "/" + w.Visible)));
                    seen.Add(btnNew.WaitWindowMessage);
                    btnNew.WaitWindowCancel = true;
                    canceled = btnNew.WaitWindowCancel;
                    btnNew.WaitWindowClose();
                };
                btnMain.Click += (s, e) =>
                {
                    var w = Application.OpenForms.OfType<WaitWindow>().Last();
                    btnMain.WaitWindowMessage = "集計中";
                    // Maximum 1 stepped twice still reads 1, so the bar does not pass its maximum.
                    btnMain.WaitWindowSetPgBarMaximum(1);
                    btnMain.WaitWindowSetPgBarMaximum();
                    btnMain.WaitWindowSetPgBarMaximum();
                    seen.Add(w.Text + "/" + w.Message + "/" + w.MyProgressBar.Value + "/" + w.Visible);
                };
                btnNew.PerformClick();
                btnMain.PerformClick();
                // No wait window may remain once both clicks have returned.
                seen.Add(Application.OpenForms.OfType<WaitWindow>().Count().ToString());
                form.Close();
            });
            Assert.Equal(new[] { "お待ちください/1/True", "取込中", "お待ちください/集計中/1/True", "0" }, seen);
            Assert.True(canceled);
        }

        [Fact]
        public void BackgroundWorkerWaitWindowRunsTheJobOnANewThreadAndCancels()
        {
            int jobThread = 0, uiThread = 0;
            bool canceled = false;
            Ui.Run(() =>
            {
                var form = Screen();
                // Adds the cancel button, which is the window's last control and is clicked below.
                form.WaitWinSetting.ShowCancelButton = true;
                uiThread = Environment.CurrentManagedThreadId;
                using (var bw = new BackgroundWorkerWaitWindow())
                {
                    bw.WaitWindowDoWork += (s, e) => jobThread = Environment.CurrentManagedThreadId;
                    // Run inside FormContext so the worker's completion reaches this form's
                    // thread; the DoWork handler must record a thread id other than the screen's.
                    FormContext.Run(form, () => bw.ShowJobIsNewThread(form));
                    // Opens the window for work on the calling thread; SetMessage, the cancel
                    // click and GetCancel are then checked against it.
                    bw.ShowJobIsMainThread(form);
                    bw.SetMessage("処理中");
                    var w = Application.OpenForms.OfType<WaitWindow>().Last();
                    // The button is clicked through Invoke, so the click runs on the window's own
                    // thread.
                    w.Invoke(new MethodInvoker(() => ((Button)w.Controls.Cast<Control>().Last()).PerformClick()));
                    canceled = bw.GetCancel() && bw.GetMessage() == "処理中";
                    bw.CloseWindow();
                }
                form.Close();
            });
            Assert.NotEqual(0, jobThread);
            Assert.NotEqual(uiThread, jobThread);
            Assert.True(canceled);
        }

        [Fact]
        public void WaitWindowRulesOutsideAClickAndOnFailure()
        {
            var got = new List<string>();
            Ui.Run(() =>
            {
                var btnNew = new ButtonExBase { ShowWaitWindow = ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain };
                var btnMain = new ButtonExBase { ShowWaitWindow = ButtonExBase.ShowWaitWindowList.DispForMainJobIsMain };
                var btnNone = new ButtonExBase();
                var form = Screen(btnNew, btnMain, btnNone);
                form.WaitWinSetting.ShowCancelButton = true;
                // Read outside any click, the message is empty and cancel is false.
                got.Add(btnNew.WaitWindowMessage + "|" + btnNew.WaitWindowCancel);
                // An exception in the handler after WaitWindowLoad comes out of PerformClick as a
                // BaseException carrying "失敗", either as its own message or as its inner
                // exception's.
                btnNew.Click += (s, e) => { btnNew.WaitWindowLoad(); throw new InvalidOperationException("失敗"); };
                btnMain.Click += (s, e) =>
                {
                    // Clicking the open window's cancel button inside the handler sets
                    // WaitWindowCancel to true.
                    Application.OpenForms.OfType<WaitWindow>().Last().Controls.OfType<Button>().Single().PerformClick();
                    got.Add("cancel=" + btnMain.WaitWindowCancel);
                };
                // A button in the default mode may not call WaitWindowLoad, so this click throws a
                // BaseException naming the one allowed mode.
                btnNone.Click += (s, e) => btnNone.WaitWindowLoad();
                foreach (var b in new[] { btnNew, btnMain, btnNone })
                {
                    try { b.PerformClick(); }
                    catch (Exception ex) { got.Add(ex.GetType().Name + ":" + (ex.InnerException ?? ex).Message); }
                }
                // DoEvents lets pending window closes run before the test expects no visible wait
                // window.
                Application.DoEvents();
                got.Add("open=" + Application.OpenForms.OfType<WaitWindow>().Count(w => w.Visible));
                using (var bw = new BackgroundWorkerWaitWindow())
                {
                    // SetMessage called from the worker's DoWork is expected to throw a
                    // BaseException, which is recorded by type name.
                    bw.WaitWindowDoWork += (s, e) => { try { bw.SetMessage("x"); } catch (Exception ex) { got.Add(ex.GetType().Name); } };
                    FormContext.Run(form, () => bw.ShowJobIsNewThread(form));
                }
                using (var bw = new BackgroundWorkerWaitWindow())
                {
                    // The DoWork exception reaches the caller of ShowJobIsNewThread with its
                    // message unchanged.
                    bw.WaitWindowDoWork += (s, e) => throw new InvalidOperationException("別スレッドで失敗");
                    try { FormContext.Run(form, () => bw.ShowJobIsNewThread(form)); }
                    catch (Exception ex) { got.Add(ex.Message); }
                }
                form.Close();
            });
            Assert.Equal(new[] { "|False", "BaseException:失敗", "cancel=True",
                "BaseException:WaitWindowLoadメソッドは、[ ShowWaitWindow = DispForNewJobIsMain ]の場合のみ使用可能です", "open=0", "BaseException", "別スレッドで失敗" }, got);
        }

        // --- 4. 前回のパスを覚えるファイル・フォルダ選択 ---
        [Fact]
        public void PickersPutTheChosenPathInTheLinkedControlAndRememberIt()
        {
            // A fresh folder for each run holds the saved-path files and is deleted after the
            // screen code.
            string dir = Path.Combine(Path.GetTempPath(), "libforms" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "in.csv");
            File.WriteAllText(file, "a");
            var got = new List<string>();
            FolderBrowserDialogExBase fold = null;
            Ui.Run(() =>
            {
                var txtIn = new TextBoxExBase { Name = "txtIn" };
                var txtOut = new TextBoxExBase { Name = "txtOut" };
                var txtDir = new TextBoxExBase { Name = "txtDir" };
                var form = Screen(txtIn, txtOut, txtDir);
                // In Normal mode each picker saves its last path in dir; the dialog handler types
                // the paths or sets the folder.
                var open = new OpenFileDialogExBase { FilePathLinkControl = txtIn, FilePathSaveDirMode = OpenFileDialogExBase.FilePathSaveDirModeList.Normal, FilePathSaveDir = dir };
                var save = new SaveFileDialogExBase { FilePathLinkControl = txtOut, FilePathSaveDirMode = SaveFileDialogExBase.FilePathSaveDirModeList.Normal, FilePathSaveDir = dir };
                fold = new FolderBrowserDialogExBase { FolderPathLinkControl = txtDir, FolderPathSaveDirMode = FolderBrowserDialogExBase.FolderPathSaveDirModeList.Normal, FolderPathSaveDir = dir };
                got.Add(open.ShowDialog(true, form) + ":" + txtIn.Text);
                got.Add(save.ShowDialog(true, form) + ":" + txtOut.Text);
                got.Add(fold.ShowDialog(true, form) + ":" + txtDir.Text);
                // After the texts are cleared, ReadFileSetting must put each saved path back into
                // its linked control.
                txtIn.Text = txtOut.Text = txtDir.Text = "";
                open.ReadFileSetting(); save.ReadFileSetting(); fold.ReadFileSetting();
                got.Add(txtIn.Text + "|" + txtOut.Text + "|" + txtDir.Text);
                form.Close();
            }, f => PickFile(f, file, Path.Combine(dir, "out.csv"), () => fold.MyFolderBrowserDialog.SelectedPath = dir));
            Directory.Delete(dir, true);
            Assert.Equal(new[] { "OK:" + file, "OK:" + Path.Combine(dir, "out.csv"), "OK:" + dir, file + "|" + Path.Combine(dir, "out.csv") + "|" + dir }, got);
        }

        [Fact]
        public void PickerRulesForCancelMissingSettingAndMissingFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "libforms" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var got = new List<string>();
            var seen = Ui.Run(() =>
            {
                // The "前回" text must survive a cancelled pick, and no settings file is written;
                // ReadFileSetting then finds no file and empties the box.
                var txt = new TextBoxExBase { Name = "txtIn", Text = "前回" };
                var form = Screen(txt);
                var open = new OpenFileDialogExBase { FilePathLinkControl = txt, FilePathSaveDirMode = OpenFileDialogExBase.FilePathSaveDirModeList.Normal, FilePathSaveDir = dir };
                got.Add(open.ShowDialog(true, form) + ":" + txt.Text + ":" + Directory.GetFiles(dir).Length);
                open.ReadFileSetting();
                got.Add("[" + txt.Text + "]");
                // There is no linked control, but FileName is set, so SaveFileSetting writes a
                // file whose name carries the access key: "FPathK.xml".
                var save = new SaveFileDialogExBase { FilePathAccessKey = "K", FilePathSaveDirMode = SaveFileDialogExBase.FilePathSaveDirModeList.Normal, FilePathSaveDir = dir };
                save.MySaveFileDialog.FileName = Path.Combine(dir, "a.csv");
                save.SaveFileSetting();
                got.Add(string.Join(",", Directory.GetFiles(dir).Select(Path.GetFileName)));
                // Saving into a folder that does not exist shows one error message giving that
                // path.
                var fold = new FolderBrowserDialogExBase { FolderPathSaveDirMode = FolderBrowserDialogExBase.FolderPathSaveDirModeList.Normal, FolderPathSaveDir = Path.Combine(dir, "なし") };
                fold.SaveFolderSetting();
                form.Close();
            }, f => f.GetType().Name == "DialogForm" && Press(f, "Cancel"));
            Directory.Delete(dir, true);
            Assert.Equal(new[] { "Cancel:前回:0", "[]", "FPathK.xml" }, got);
            Assert.Equal(new[] { "フォルダパス等の設定保存先が見つかりません。\r\n保存先のパスが正しいか確認してください。\r\n\r\n保存先のパス：" + Path.Combine(dir, "なし") }, seen);
        }

        // --- 5. エラー吹き出し・入力エリアの初期化・値の保存 ---
        [Fact]
        public void HiddenBalloonStaysOffScreenWhenRepainted()
        {
            var left = new List<int>();
            Ui.Run(() =>
            {
                var txt = new TextBoxExBase();
                var form = Screen(txt);
                // DoEvents lets the owned balloon form be created; Single expects exactly one
                // owned form.
                Application.DoEvents();
                var popup = form.OwnedForms.Single();
                // Shown next to the box, the balloon's Left must not be negative.
                form.ErrorToolTip.ShowPopup("必須入力です。", txt);
                left.Add(popup.Left);
                // Hiding moves the balloon to a negative Left, and the repaint must not bring it
                // back.
                form.ErrorPopupHide();
                popup.Refresh();
                left.Add(popup.Left);
                form.Close();
            });
            Assert.True(left[0] >= 0, "shown at " + left[0]);
            Assert.True(left[1] < 0, "hidden at " + left[1]);
        }

        [Fact]
        public void InputAreaMoveFirstKeepsListedControlsAndTheirFlags()
        {
            var got = new List<string>();
            Ui.Run(() =>
            {
                var txtUser = new TextBoxExBase { Text = "yamada", IsControlClear = false };
                var txtKeep = new TextBoxExBase { Text = "keep" };
                var txtOther = new TextBoxExBase { Text = "other" };
                var form = Screen(txtUser, txtKeep, txtOther);
                // Only txtOther, which is not in the list, is cleared; the listed boxes keep their
                // text, and their IsControlClear values stay False and True as set.
                form.InputAreaMoveFirst(new List<Norroto.ElriZa.Core.Intfs.IControlClear> { txtUser, txtKeep });
                foreach (var t in new[] { txtUser, txtKeep, txtOther }) got.Add(t.Text + ":" + t.IsControlClear);
                form.Close();
            });
            Assert.Equal(new[] { "yamada:False", "keep:True", ":True" }, got);
        }

        public class Kbn { public int Code { get; set; } public string Name { get; set; } }

        [Fact]
        public void ComboWithIntValueMemberGetsItsSavedChoiceBack()
        {
            object restored = null;
            Ui.Run(() =>
            {
                var cmb = new ComboBoxExBase { Name = "cmbKbn", DropDownStyle = ComboBoxStyle.DropDownList };
                var form = Screen(cmb);
                form.SharedInfo = new TempAppInfo();
                form.Name = "frmKbn";
                cmb.DisplayMember = "Name"; cmb.ValueMember = "Code";
                cmb.DataSource = new List<Kbn> { new Kbn { Code = 1, Name = "一" }, new Kbn { Code = 13, Name = "十三" } };
                cmb.SelectedValue = 13;
                // Saves 13, then the selection moves to 1 and ControlValueRead restores 13; the
                // assert compares against a boxed int, so a string "13" would not match.
                cmb.ControlValueWrite();
                cmb.SelectedValue = 1;
                cmb.ControlValueRead();
                restored = cmb.SelectedValue;
                form.Close();
            });
            Assert.Equal(13, restored);
        }

        // Mono のファイル・フォルダ選択画面で利用者の選択をまねる
        private static bool PickFile(Form f, string openPath, string savePath, Action pickFolder)
        {
            // Handles only Mono's "DialogForm"; the folder dialog is told apart by its title and
            // needs pickFolder to set the path before OK is pressed.
            if (f.GetType().Name != "DialogForm") return false;
            if (f.Text == "Browse For Folder") { pickFolder(); return Press(f, "OK"); }
            // Open and save dialogs take the path in their editable combo, and then the button
            // matching the title is pressed.
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = f.Text == "Open" ? openPath : savePath;
            return Press(f, f.Text == "Open" ? "Open" : "Save");
        }
    }
}
