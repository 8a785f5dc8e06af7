/*
 * UI tests for DataGridViewExBase, its extended columns, ToolStripDataGridViewExBase and
 * SortBindingList. Each grid test builds a fresh grid with Grid() and hosts it through Run, which
 * hands the controls to SearchTests.RunForm. The test does its work in the shown callback and
 * gathers results into a list that is asserted after Run returns. Keys, header clicks and calendar
 * picks reach protected methods through reflection. Answer callbacks handle message boxes, the
 * save dialog and the calendar window. Run returns strings that the tests search for message
 * texts. TempAppInfo points settings at a temporary folder made once per process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;
using Norroto.ElriZa.Core.Sort;
using Xunit;

namespace Norroto.Tests
{
    /// <summary>The caller's shared information: settings go to a temporary folder.</summary>
    public class TempAppInfo : Norroto.ElriZa.Core.MyApplication.SharedInformationBase
    {
        /// <summary>
        /// A random folder name made when the class is first used; the CSV test writes its file
        /// under Root.
        /// </summary>
        public static readonly string Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "grid_" + Guid.NewGuid().ToString("N"))).FullName;
        public override string GetAppDataRoot() { return Root; }
        public override string GetUserSettingPath() { return Root; }
    }

    /// <summary>DataGridViewExBase with its columns, and ToolStripDataGridViewExBase linked to it.</summary>
    [Collection("UI")]
    public class GridTests
    {
        /// <summary>
        /// Each code becomes an Item whose Name is "n" plus its position, so Rows("", "1x") gives
        /// ("", "n0") and ("1x", "n1").
        /// </summary>
        static SortBindingList<Item> Rows(params string[] codes)
        {
            return new SortBindingList<Item>(codes.Select((c, i) => new Item { Code = c, Name = "n" + i }).ToList());
        }

        /// <summary>A grid with code (must, number), name, check (must check) and button columns.</summary>
        static DataGridViewExBase Grid()
        {
            // AutoGenerateColumns is off, so a bound list shows only the four columns defined
            // below.
            var grid = new DataGridViewExBase { AutoGenerateColumns = false, Width = 500, Name = "dgv" };
            grid.Columns.AddRange(
                new DataGridViewTextBoxColumnExBase { Name = "code", HeaderText = "コード", DataPropertyName = "Code", IsMustInput = true, ErrorCheckType = DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Number },
                new DataGridViewTextBoxColumnExBase { Name = "name", HeaderText = "名称", DataPropertyName = "Name" },
                new DataGridViewCheckBoxColumnExBase { Name = "flag", HeaderText = "選択", DataPropertyName = "Flag", IsMustCheck = true },
                new DataGridViewButtonColumnExBase { Name = "btn", HeaderText = "詳細" });
            return grid;
        }

        static List<string> Run(DataGridViewExBase grid, object rows, Action<FormExBase> onShown, Func<Form, bool> answer = null, params Control[] more)
        {
            // The grid is the first control, followed by any extras such as a tool strip or a box
            // to receive focus.
            return SearchTests.RunForm(new Control[] { grid }.Concat(more).ToArray(), f =>
            {
                // Binding happens inside the shown callback. With null rows the grid stays
                // unbound, which is what lets tests call Rows.Add directly.
                if (rows != null) grid.DataSource = new BindingSource { DataSource = rows };
                onShown(f);
            }, answer);
        }

        [Fact]
        public void ErrorCheckAllMarksCellsRowsAndGrid()
        {
            var grid = Grid();
            var rows = Rows("", "1x", "3");
            // Adds a row-level error only to the row whose code is "3".
            grid.RowErrorChecked += (s, e) => { if (rows[e.Row.Index].Code == "3") e.ErrorMessage.Add("行エラー"); };
            var got = new List<object>();
            Run(grid, rows, f =>
            {
                var msg = f.MyErrMessage;
                got.Add(grid.ErrorCheckAll());
                // The expected texts turn each literal backslash-n in the message into CRLF before
                // comparing.
                got.AddRange(new object[] { grid[0, 0].ErrorText == msg.ErrMsgMustInput.Replace("\\n", "\r\n"), grid[0, 1].ErrorText == msg.ErrMsgNumberOnly.Replace("\\n", "\r\n"), grid.Rows[2].ErrorText, grid.IsErrorGrid });
                rows[0].Code = "1"; rows[1].Code = "2"; rows[2].Code = "4"; grid.Refresh();
                got.Add(grid.ErrorCheckAll());
                got.Add(grid.IsErrorGridOnly);
                rows[1].Flag = true; grid.Refresh();
                got.Add(grid.ErrorCheckAll());
            });
            // The first check fails on the empty must-input code in row 0, "1x" in row 1 and the
            // row error in row 2, and the grid is marked in error. After the codes are fixed, only
            // a grid-level error remains, because no flag is set. Setting one flag makes the check
            // pass.
            Assert.Equal(new object[] { false, true, true, "行エラー", true, false, true, true }, got);
        }

        static bool Dialog(Control c, Keys key)
        {
            // Invokes the protected ProcessDialogKey through reflection, as if the key had reached
            // the control.
            return (bool)c.GetType().GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { key });
        }

        static bool TypeKey(Control c, char ch)
        {
            var e = new KeyPressEventArgs(ch);
            // Invoking OnKeyPress on the editing control runs the handlers attached when it was
            // shown, and Handled reports whether the key was dropped.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            return e.Handled;
        }

        [Fact]
        public void EnterEditsChecksAndMovesToNextCell()
        {
            var grid = Grid();
            var rows = Rows("1", "2");
            int errors = 0;
            grid.CellUserEditError += (s, e) => errors++;
            var got = new List<object>();
            Run(grid, rows, f =>
            {
                grid.Focus();
                grid.CurrentCell = grid[0, 0];
                SearchTests.Press(grid, Keys.Enter);
                got.Add(grid.IsCurrentCellInEditMode);
                got.Add(TypeKey(grid.EditingControl, 'a'));
                got.Add(TypeKey(grid.EditingControl, '5'));
                grid.EditingControl.Text = "1x";
                Dialog(grid.EditingControl, Keys.Enter);
                got.Add(grid.CurrentCellAddress.X);
                got.Add(errors);
                SearchTests.Press(grid, Keys.Enter);
                grid.EditingControl.Text = "7";
                Dialog(grid.EditingControl, Keys.Enter);
                got.Add(grid.CurrentCellAddress.X);
                SearchTests.Press(grid, Keys.Enter);
                Dialog(grid.EditingControl, Keys.Enter);
                SearchTests.Press(grid, Keys.Enter);
                SearchTests.Press(grid, Keys.Enter);
                got.Add(grid.CurrentCellAddress);
            });
            // Enter starts editing. In the number column 'a' is dropped and '5' accepted. Enter on
            // "1x" stays in column 0 and raises one edit error. "7" commits and moves to column 1,
            // and the remaining Enters end at cell (0,1).
            Assert.Equal(new object[] { true, true, false, 0, 1, 1, new System.Drawing.Point(0, 1) }, got);
            Assert.Equal("7", rows[0].Code);
        }

        [Fact]
        public void ErrorCheckAllDeletesEmptyRows()
        {
            var grid = Grid();
            var got = new List<object>();
            Run(grid, null, f =>
            {
                // The second and fourth rows hold only empty or null values, and the third row has
                // just a code.
                foreach (var r in new[] { new object[] { "1", "a", true }, new object[] { "", "" }, new object[] { "3" }, new object[] { null, "" } })
                    grid.Rows.Add(r);
                grid.ErrorCheckAll();
                // RowCount minus the new row: with the default setting, all four added rows
                // remain.
                got.Add(grid.RowCount - 1);
                grid.DeleteEmptyRows = DataGridViewExBase.DeleteEmptyRowsType.ForErrorCheckAll;
                got.Add(grid.ErrorCheckAll());
                got.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)));
            });
            // ForErrorCheckAll removes the two empty rows, leaving 1, 3 and the new row's empty
            // value at the end.
            Assert.Equal(new object[] { 4, true, "1,3," }, got);
        }

        static void ClickHeader(DataGridView grid, int col)
        {
            // Row index −1 makes this a header click on column col.
            var e = new DataGridViewCellMouseEventArgs(col, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
        }

        [Fact]
        public void HeaderClickSortsThroughSortBindingList()
        {
            var grid = Grid();
            var rows = Rows("3", "10", "", "2");
            var got = new List<string>();
            Run(grid, rows, f =>
            {
                ClickHeader(grid, 0);
                got.Add(string.Join(",", Enumerable.Range(0, 4).Select(i => grid[0, i].Value)));
                ClickHeader(grid, 0);
                got.Add(string.Join(",", Enumerable.Range(0, 4).Select(i => grid[0, i].Value)));
                got.Add(grid.SortOrder.ToString());
                var list = (System.ComponentModel.IBindingList)rows;
                got.Add(list.IsSorted + " " + list.SortProperty.Name + " " + list.SortDirection);
            });
            // The first click sorts ascending as text, with the empty code first and "10" before
            // "2". The second click reverses the order, and the bound list reports a descending
            // sort on Code.
            Assert.Equal(new[] { ",10,2,3", "3,2,10,", "Descending", "True Code Descending" }, got);
        }

        static void Click(Control parent, string name)
        {
            // Each form holds exactly one tool strip, and its items are looked up by name.
            parent.Controls.OfType<ToolStrip>().Single().Items[name].PerformClick();
        }

        /// <summary>Answers the delete question with Yes and saves the CSV to path.</summary>
        static Func<Form, bool> YesAndSaveAs(string path, List<string> proposed)
        {
            return w =>
            {
                // A message mentioning deletion is answered with Yes or はい.
                var text = Ui.MessageText(w);
                if (text != null && text.Contains("削除"))
                {
                    w.Controls.OfType<Button>().First(b => b.Text.Contains("Yes") || b.Text.Contains("はい")).PerformClick();
                    return true;
                }
                // Any other window is left for other handling.
                if (w.Text != "データ保存先を指定してください") return false;
                // Mono's dialog: the file-name box holds the proposed name; Save confirms.
                var name = w.Controls.OfType<ComboBox>().Single(c => c.Text != "ＣＳＶファイル" && !(c.GetType().Name == "DirComboBox"));
                proposed.Add(name.Text);
                name.Text = path;
                w.Controls.OfType<Button>().Single(c => c.Text == "Save").PerformClick();
                return false; // Mono shows the same dialog form again next time
            };
        }

        [Fact]
        public void ToolStripMovesDeletesAndSavesCsv()
        {
            var grid = Grid();
            // LinkDataGridView ties the tool strip buttons to this grid.
            var ts = new ToolStripDataGridViewExBase { LinkDataGridView = grid, Dock = DockStyle.Top };
            string csv = Path.Combine(TempAppInfo.Root, "明細.csv");
            var got = new List<object>();
            var proposed = new List<string>();
            // Codes of the data rows, excluding the new row, joined with commas.
            Func<string> codes = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
            var seen = Run(grid, null, f =>
            {
                f.SharedInfo = new TempAppInfo();
                f.Name = "frmGrid";
                // Saving before any rows exist produces the no-data message checked below.
                Click(ts, "tsbSaveCsv");
                // Only the row with code "2" is checked.
                foreach (var c in new[] { "1", "2", "3" }) grid.Rows.Add(c, "n" + c, c == "2");
                grid.Focus();
                grid.CurrentCell = grid[1, 0];
                // Starting at row 0: Last goes to 3 (the new row), Previous to 2, First to 0 and
                // Next to 1.
                foreach (var b in new[] { "tsbLast", "tsbPrevious", "tsbFirst", "tsbNext" })
                {
                    Click(ts, b);
                    got.Add(grid.CurrentCellAddress.Y);
                }
                // From row 1, Down gives 1,3,2 with code 2 on row 2, then MostUp moves it to the
                // top, giving 2,1,3.
                Click(ts, "tsbDown");
                Click(ts, "tsbMostUp");
                got.Add(codes());
                // After the Yes answer, the row with code 2 is removed, leaving 1,3.
                Click(ts, "tsbDelete");
                got.Add(codes());
                Click(ts, "tsbSaveCsv");
                // The CSV is read back as Shift_JIS.
                got.Add(File.ReadAllLines(csv, System.Text.Encoding.GetEncoding("shift_jis")));
                File.Delete(csv);
                Click(ts, "tsbSaveCsv");
            }, YesAndSaveAs(csv, proposed), ts);
            var lines = got.Last();
            Assert.Equal(new object[] { 3, 2, 0, 1, "2,1,3", "1,3" }, got.Take(6));
            Assert.Contains("出力対象のデータ(行)が存在しません。", seen);
            Assert.Contains(seen, m => m.Contains("出力件数：2件"));
            // The second dialog proposes the file chosen the first time.
            Assert.Equal(new[] { "明細出力データ", "明細.csv" }, proposed);
            Assert.True(File.Exists(csv));
            // The header comes first, then each data row with every field quoted; an unchecked
            // flag is written as text.
            Assert.Equal(new[] { "\"コード\",\"名称\",\"選択\"", "\"1\",\"n1\",\"チェックＯＦＦ\"", "\"3\",\"n3\",\"チェックＯＦＦ\"" }, lines);
        }

        [Fact]
        public void SortBindingListSortsNumbersAsNumbersWithEmptyAsZero()
        {
            // Quantities in the order 10, −1, null, 9.
            var list = new SortBindingList<Item>(new[] { 10, -1, (int?)null, 9 }.Select(q => new Item { Qty = q }).ToList());
            ((System.ComponentModel.IBindingList)list).ApplySort(System.ComponentModel.TypeDescriptor.GetProperties(typeof(Item))["Qty"], System.ComponentModel.ListSortDirection.Ascending);
            // null sorts between −1 and 9 because an empty value counts as zero.
            Assert.Equal(new int?[] { -1, null, 9, 10 }, list.Select(i => i.Qty));
        }

        [Fact]
        public void EnterOnEmptyNewRowLeavesTheGrid()
        {
            var grid = Grid();
            var next = new TextBoxExBase { Top = 300, TabIndex = 5 };
            Control active = null;
            Run(grid, null, f =>
            {
                grid.Rows.Add("1", "a", true);
                grid.Focus();
                // Row 1 is the empty new row.
                grid.CurrentCell = grid[0, 1];
                SearchTests.Press(grid, Keys.Enter);
                Dialog(grid.EditingControl, Keys.Enter);
                active = f.ActiveControl;
            }, null, next);
            // Enter on the empty new row moves focus to the next control in tab order.
            Assert.Same(next, active);
        }

        [Fact]
        public void GridChecksMustLineAndDuplicateGroups()
        {
            var grid = Grid();
            grid.IsMustLineInput = true;
            // Groups are separated by "|" and the columns within a group by commas: code with
            // name, and name alone.
            grid.IsDupeInput = "code,name|name";
            var got = new List<object>();
            Run(grid, null, f =>
            {
                got.Add(grid.ErrorCheckAll());
                // The "|" key of GridErrorInfo holds the grid-level messages.
                got.Add(grid.GridErrorInfo["|"] == f.MyErrMessage.ErrMsgMustLineInput);
                foreach (var r in new[] { new object[] { "1", "a", true }, new object[] { "2", "a" }, new object[] { "1", "a" } })
                    grid.Rows.Add(r);
                got.Add(grid.ErrorCheckAll());
                got.Add(grid.GridErrorInfo["|"]);
            });
            var dupe = new InputErrorMessage().ErrMsgGridDupe;
            // Rows 1 and 3 repeat code 1 with name a, and name a repeats in rows 1–2 and 1–3. Each
            // pair is reported against the first row, and the messages are joined with "|".
            Assert.Equal(new object[] { false, true, false, string.Join("|",
                dupe.Replace("$param1$", "コード、名称").Replace("$param2$", "1行目、3行目"),
                dupe.Replace("$param1$", "名称").Replace("$param2$", "1行目、2行目"),
                dupe.Replace("$param1$", "名称").Replace("$param2$", "1行目、3行目")) }, got);
        }

        [Fact]
        public void EditingStripsAndRestoresAutoFormat()
        {
            var grid = Grid();
            var code = (DataGridViewTextBoxColumnExBase)grid.Columns[0];
            // PadZero with a length of 5 strips zeros when editing starts and pads back to 5
            // digits when it ends.
            code.IsAutoFormat = DataGridViewTextBoxColumnExBase.AutoFormatList.PadZero;
            code.MaxInputLength = 5;
            var name = (DataGridViewTextBoxColumnExBase)grid.Columns[1];
            name.IsAutoFormat = DataGridViewTextBoxColumnExBase.AutoFormatList.UserFormat;
            // UserFormat leaves the work to these events: entering the cell removes the brackets
            // and leaving adds them back.
            grid.UserFormatCellBeginEdit += (s, e) => e.CellValue = e.CellValue.Trim('[', ']');
            grid.UserFormatCellEndEdit += (s, e) => e.CellValue = "[" + e.CellValue + "]";
            var got = new List<object>();
            Run(grid, null, f =>
            {
                grid.Rows.Add("00012", "[a]", true);
                grid.Focus();
                grid.CurrentCell = grid[0, 0];
                foreach (var col in new[] { 0, 1 })
                {
                    SearchTests.Press(grid, Keys.Enter);
                    got.Add(grid.EditingControl.Text);
                    grid.EditingControl.Text += "3";
                    Dialog(grid.EditingControl, Keys.Enter);
                    got.Add(grid[col, 0].Value);
                }
            });
            // "00012" edits as "12", becomes "123" and is padded back to "00123". "[a]" edits as
            // "a" and returns as "[a3]".
            Assert.Equal(new object[] { "12", "00123", "a", "[a3]" }, got);
        }

        [Fact]
        public void NewListInBindingSourceRedrawsCheckColors()
        {
            var grid = Grid();
            var flag = (DataGridViewCheckBoxColumnExBase)grid.Columns[2];
            flag.IsChangeCheckColor = true;
            flag.TrueValue = true;
            flag.FalseValue = false;
            var rows = Rows("1", "2");
            rows[0].Flag = true;
            var got = new List<object>();
            Run(grid, Rows("9"), f =>
            {
                ((BindingSource)grid.DataSource).DataSource = rows;
                got.Add(grid.Rows[0].DefaultCellStyle.BackColor.Name);
                got.Add(grid.Rows[1].DefaultCellStyle.BackColor.Name);
            });
            // Checked row 0 is coloured orange and unchecked row 1 white.
            Assert.Equal(new object[] { "Orange", "White" }, got);
        }

        /// <summary>Answers the delete question with the button whose text holds reply[0].</summary>
        static Func<Form, bool> Reply(string[] reply)
        {
            return w =>
            {
                var text = Ui.MessageText(w);
                if (text == null || !text.Contains("削除")) return false;
                w.Controls.OfType<Button>().First(b => b.Text.Contains(reply[0])).PerformClick();
                return true;
            };
        }

        [Fact]
        public void RowRemoveAtKeepsRowOnNoAndNamesAndClearsTheRemovedRow()
        {
            var grid = Grid();
            // An array, so the answer callback sees the reply being changed inside the test.
            var reply = new[] { "No" };
            var named = new List<object>();
            var got = new List<object>();
            Run(grid, null, f =>
            {
                // Joined once shown: Mono raises UserDeletedRow while showing the form.
                grid.UserPreDeletingRow += (s, e) => named.Add(e.Row.Cells[0].Value);
                grid.UserDeletingRow += (s, e) => named.Add(e.Row.Cells[0].Value);
                grid.UserDeletedRow += (s, e) => named.Add(e.Row.Cells[0].Value);
                foreach (var c in new[] { "1", "2", "3", "x" }) grid.Rows.Add(c, "n", true);
                grid.CurrentCell = grid[0, 0];
                got.Add(grid.RowRemoveAt(1, true, false));
                got.Add(grid.RowRemoveCurrent(false));
                got.Add(grid.RowCount - 1);
                reply[0] = "Yes";
                got.Add(grid.RowRemoveAt(2, true, true));
                got.Add(grid.ErrorCheckAll());
                got.Add(grid.RowRemoveAt(2, true, false));
                got.Add(grid.IsErrorGrid + " " + grid.IsErrorAll);
            }, Reply(reply));
            // With No, RowRemoveAt(1) and RowRemoveCurrent return false and all four rows stay.
            // With Yes, code 3 is removed, the check then fails on "x", and removing row 2 (now
            // "x") clears both error flags. The three events record only code 3, from the removal
            // called with true as its third argument.
            Assert.Equal(new object[] { false, false, 4, true, false, true, "False False" }, got);
            Assert.Equal(new object[] { "3", "3", "3" }, named);
        }

        [Fact]
        public void CheckBoxSelectAllAndColoursWithoutTrueFalseValues()
        {
            var grid = Grid();
            ((DataGridViewCheckBoxColumnExBase)grid.Columns[2]).IsChangeCheckColor = true;
            var got = new List<object>();
            Run(grid, null, f =>
            {
                foreach (var b in new[] { false, true, false }) grid.Rows.Add("1", "a", b);
                // No TrueValue or FalseValue is set, so the colours follow the raw bool values.
                grid.DrawCheckBoxBackColor();
                got.Add(string.Join(",", Enumerable.Range(0, 3).Select(i => grid.Rows[i].DefaultCellStyle.BackColor.Name)));
                grid.CheckBoxCellSelect(2, true);
                got.Add(string.Join(",", grid.GetCheckedRowIndexs(2)));
            });
            // CheckBoxCellSelect(2, true) checks every row, so all three indexes come back.
            Assert.Equal(new object[] { "White,Orange,White", "0,1,2" }, got);
        }

        [Fact]
        public void CellEditPadsToEditLengthAndChecksSJisMinAndEditValue()
        {
            var grid = Grid();
            var code = (DataGridViewTextBoxColumnExBase)grid.Columns[0];
            code.ErrorCheckType = DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric;
            // With MaxNumericSeisu at 5 and no MaxInputLength, PadZero yields "00012" below.
            code.MaxNumericSeisu = 5;
            code.IsAutoFormat = DataGridViewTextBoxColumnExBase.AutoFormatList.PadZero;
            var name = (DataGridViewTextBoxColumnExBase)grid.Columns[1];
            name.MinInputLength = 4;
            name.MaxInputLength = 10;
            // End-edit checking is off, yet Enter still rejects "1x" and the cursor stays in
            // column 0.
            grid.IsDoCheckCellEndEdit = false;
            var got = new List<object>();
            Run(grid, null, f =>
            {
                grid.Rows.Add("1", "あい", true);
                grid.Rows.Add("5", "abcd", true);
                grid.Focus();
                grid.CurrentCell = grid[0, 0];
                SearchTests.Press(grid, Keys.Enter);
                grid.EditingControl.Text = "12";
                Dialog(grid.EditingControl, Keys.Enter);
                got.Add(grid[0, 0].Value);
                grid.CurrentCell = grid[0, 1];
                SearchTests.Press(grid, Keys.Enter);
                grid.EditingControl.Text = "1x";
                Dialog(grid.EditingControl, Keys.Enter);
                got.Add(grid.CurrentCellAddress.X);
                // "あい" passes MinInputLength 4, since its length is counted as 4 here.
                got.Add(grid.ErrorCheckCell(1, 0));
                // The given value is checked instead of the cell's.
                got.Add(grid.ErrorCheckCell(0, 1, "123"));
                // A null value fails in the must-input code column.
                got.Add(grid.ErrorCheckCell(0, 0, null));
            });
            Assert.Equal(new object[] { "00012", 0, true, true, false }, got);
        }

        public class Typed { public short Num { get; set; } public DateTime At { get; set; } }

        [Fact]
        public void SortBindingListSortsShortAndDateTimeByValue()
        {
            var list = new SortBindingList<Typed>(new short[] { 10, 9, 2 }.Select(n => new Typed { Num = n, At = n == 2 ? new DateTime(2025, 1, 1) : new DateTime(2024, 2, 1, n, 0, 0) }).ToList());
            var props = System.ComponentModel.TypeDescriptor.GetProperties(typeof(Typed));
            var got = new List<string>();
            foreach (var p in new[] { "Num", "At" })
            {
                ((System.ComponentModel.IBindingList)list).ApplySort(props[p], System.ComponentModel.ListSortDirection.Ascending);
                got.Add(string.Join(",", list.Select(t => t.Num)));
                // The list is rebuilt reversed, so the date sort starts from 10,9,2. The two
                // same-day times of 9:00 and 10:00 come before the date in the following year,
                // giving 9,10,2.
                list = new SortBindingList<Typed>(list.Reverse().ToList());
            }
            Assert.Equal(new[] { "2,9,10", "9,10,2" }, got);
        }

        [Fact]
        public void CalendarPickOnNewRowRaisesDefaultValues()
        {
            var grid = Grid();
            var code = (DataGridViewTextBoxColumnExBase)grid.Columns[0];
            // Error checking is off so that a date text is accepted in the code column.
            code.ErrorCheckType = DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.None;
            code.ControlSearchMode = ControlSearchModeList.CalendarSearch;
            // Gives new rows the name 既定, which the assert reads back.
            grid.DefaultValuesNeeded += (s, e) => e.Row.Cells[1].Value = "既定";
            var rows = Rows("2024/01/01");
            Run(grid, rows, f =>
            {
                // Row 1 is the new row, so picking a date there creates an item.
                grid.CurrentCell = grid[0, 1];
                code.ControlSearchExcute();
            }, w =>
            {
                if (!(w is CalendarWindow)) return false;
                var cal = w.Controls.OfType<MonthCalendar>().Single();
                // Raises the calendar's date selection with its preselected date, which the assert
                // expects to be today.
                typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cal, new object[] { new DateRangeEventArgs(cal.SelectionStart, cal.SelectionStart) });
                return true;
            });
            // The item made for the picked date (the last one; Mono adds another on entering the new row).
            Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd") + " 既定", rows.Last().Code + " " + rows.Last().Name);
        }

        [Fact]
        public void EnterTypedInComboEditorMovesToNextCell()
        {
            // A combo column followed by a text column; the combo editor is the one being driven.
            var grid = new DataGridViewExBase { AutoGenerateColumns = false, Width = 500 };
            var combo = new DataGridViewComboBoxColumnExBase { Name = "kind" };
            combo.Items.AddRange("a", "b");
            grid.Columns.AddRange(combo, new DataGridViewTextBoxColumnExBase { Name = "name" });
            int col = -1;
            Run(grid, null, f =>
            {
                grid.Rows.Add("a", "x");
                grid.Focus();
                grid.CurrentCell = grid[0, 0];
                Assert.NotNull(grid.BindingContext); // made on first use; Mono then ends the edit
                grid.BeginEdit(true);
                // A carriage return typed into the combo editor is expected to move the current
                // cell to column 1.
                TypeKey(grid.EditingControl, '\r');
                col = grid.CurrentCellAddress.X;
            });
            Assert.Equal(1, col);
        }
    }
}
