/*
 * Tests the search windows that the library's text boxes, combo boxes, date controls and grid
 * columns open. RunForm hosts the controls on a FormExBase inside Ui.Run, runs the test body from
 * the Shown event, and then closes the form. The answer callbacks act on CalendarWindow or
 * EasySearchWindow when they appear. They reach non-public Control and DataGridView methods by
 * reflection to imitate mouse clicks and grid key presses. Results are read back from control
 * text, SelectedValue, grid events or the bound Item objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;
using Norroto.ElriZa.Core.Sort;
using Xunit;

namespace Norroto.Tests
{
    /// <summary>
    /// Row type for the bound grids and the easy-search sources.
    /// </summary>
    public class Item
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Flag { get; set; }
        public int? Qty { get; set; }
    }

    /// <summary>CalendarWindow and EasySearchWindow opened from the library's controls and grid columns.</summary>
    [Collection("UI")]
    public class SearchTests
    {
        /// <summary>Shows a FormExBase (without the error popup, whose disposed Region breaks Mono's painting) holding the controls, runs onShown, then closes it; answer deals with the windows.</summary>
        internal static List<string> RunForm(Control[] controls, Action<FormExBase> onShown, Func<Form, bool> answer = null)
        {
            return Ui.Run(() =>
            {
                var f = new FormExBase { Width = 800, Height = 500, ShowErrorToolTip = false };
                f.Controls.AddRange(controls);
                // The form closes as soon as onShown returns, which ends Application.Run and
                // returns the texts collected by Ui.Run.
                f.Shown += (s, e) => { onShown(f); f.Close(); };
                Application.Run(f);
            }, answer, 20000);
        }

        /// <summary>Clicks a day of the month calendar as a user would.</summary>
        static void ClickDate(Form w, DateTime day)
        {
            // Single throws unless the window holds exactly one MonthCalendar.
            var cal = w.Controls.OfType<MonthCalendar>().Single();
            // Scans the calendar every two pixels and stops at the first point whose hit test is
            // the wanted day's date cell.
            for (int y = 0; y < cal.Height; y += 2)
                for (int x = 0; x < cal.Width; x += 2)
                {
                    var hit = cal.HitTest(x, y);
                    if (hit.HitArea != MonthCalendar.HitArea.Date || hit.Time.Date != day) continue;
                    var m = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                    // OnMouseDown and OnMouseUp are protected on Control, so they are invoked by
                    // reflection with the same arguments, as one left click at that point.
                    foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cal, new object[] { m });
                    return;
                }
            // Reached only when no scanned point hits the day, for instance when the displayed
            // month does not show it.
            throw new Exception("day not shown: " + day);
        }

        /// <summary>A key the user presses in the grid.</summary>
        internal static bool Press(DataGridView grid, Keys key)
        {
            // ProcessDataGridViewKey is non-public, so reflection calls it; the result tells
            // whether the grid handled the key.
            return (bool)typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(key) });
        }

        static Func<Form, bool> PickDate(DateTime day, List<DateTime> opened)
        {
            return w =>
            {
                // Returns false for any form that is not the calendar, leaving it alone.
                if (!(w is CalendarWindow)) return false;
                // Records the date the calendar opened on before the click, so tests can check the
                // value passed in.
                opened.Add(w.Controls.OfType<MonthCalendar>().Single().SelectionStart);
                ClickDate(w, day);
                return true;
            };
        }

        [Fact]
        public void CalendarFromTextBoxSetsChosenDate()
        {
            var tb = new TextBoxExBase { ControlSearchMode = ControlSearchModeList.CalendarSearch, Text = "2024/01/05" };
            var opened = new List<DateTime>();
            // The calendar opens on 2024/01/05 from the text, and clicking the 20th writes
            // "2024/01/20" back in the same format.
            RunForm(new Control[] { tb }, f => tb.ControlSearchExcute(), PickDate(new DateTime(2024, 1, 20), opened));
            Assert.Equal(new[] { new DateTime(2024, 1, 5) }, opened);
            Assert.Equal("2024/01/20", tb.Text);
        }

        [Fact]
        public void CalendarFromGridColumnSetsBoundItem()
        {
            var rows = new SortBindingList<Item>(new List<Item> { new Item { Code = "2024/03/01" } });
            var col = new DataGridViewTextBoxColumnExBase { DataPropertyName = "Code", ControlSearchMode = ControlSearchModeList.CalendarSearch };
            var grid = new DataGridViewExBase { AutoGenerateColumns = false };
            grid.Columns.Add(col);
            var opened = new List<DateTime>();
            RunForm(new Control[] { grid }, f =>
            {
                // Binding and choosing the current cell happen after the form is shown, so grid[0,
                // 0] exists when the column's search runs.
                grid.DataSource = new BindingSource { DataSource = rows };
                grid.CurrentCell = grid[0, 0];
                col.ControlSearchExcute();
            }, PickDate(new DateTime(2024, 3, 15), opened));
            // The cell value "2024/03/01" becomes the calendar's start date, and the chosen date
            // is written into the bound Item's Code.
            Assert.Equal(new[] { new DateTime(2024, 3, 1) }, opened);
            Assert.Equal("2024/03/15", rows[0].Code);
        }

        [Fact]
        public void DateControlValueAndCheck()
        {
            var dc = new DateControlExBase { RangeMaxValue = "2024/12/31" };
            var results = new List<object>();
            RunForm(new Control[] { dc }, f =>
            {
                // A valid date gives true; "2024/02/30" is kept as typed but fails; "2025/01/01"
                // is past RangeMaxValue and fails; an empty value passes.
                foreach (var v in new[] { "2024/02/10", "2024/02/30", "2025/01/01", "" })
                {
                    dc.Value = v;
                    results.Add(dc.Value);
                    results.Add(dc.ErrorCheck());
                }
                dc.Value = "2024/02/30";
                // After clearing, the form-wide check still returns false because the control
                // holds the invalid "2024/02/30".
                f.MyErrorClear();
                results.Add(f.MyErrorCheck(f));
            });
            Assert.Equal(new object[] { "2024/02/10", true, "2024/02/30", false, "2025/01/01", false, "", true, false }, results);
        }

        static List<Item> Items()
        {
            return new List<Item> { new Item { Code = "A1", Name = "りんご" }, new Item { Code = "B2", Name = "みかん" }, new Item { Code = "C3", Name = "ぶどう" } };
        }

        static void SetParams(EasySearchWindowParams p, object source)
        {
            p.SearchDataSource = source;
            // ResultMember picks the property written back as the result. The two search items
            // give the window its input boxes in order: txtAutoCreate0 for Code and txtAutoCreate1
            // for Name.
            p.ResultMember = "Code";
            p.SearchItems.Add(new EasySearchWindowParamItems { Text = "コード", DataPropertyName = "Code" });
            p.SearchItems.Add(new EasySearchWindowParamItems { Text = "名称", DataPropertyName = "Name" });
        }

        /// <summary>Types the keyword into the name box, then presses Enter on the first row left.</summary>
        static Func<Form, bool> Choose(string keyword, List<int> shownRows)
        {
            return w =>
            {
                if (!(w is EasySearchWindow)) return false;
                var grid = Ui.Find<DataGridViewExBase>(w, "dgvResult");
                // Typing into the name box filters the result grid; the row count is taken right
                // afterwards.
                Ui.Find<TextBoxExBase>(w, "txtAutoCreate1").Text = keyword;
                shownRows.Add(grid.RowCount);
                grid.Focus();
                grid.CurrentCell = grid[0, 0];
                // Enter on the first remaining row chooses it and returns that row's ResultMember
                // value to the control.
                Press(grid, Keys.Enter);
                return true;
            };
        }

        [Fact]
        public void EasySearchFromTextBoxReturnsChosenCode()
        {
            var tb = new TextBoxExBase { ControlSearchMode = ControlSearchModeList.EasySearch };
            SetParams(tb.EasySearchParams, Items());
            var shown = new List<int>();
            RunForm(new Control[] { tb }, f => tb.ControlSearchExcute(), Choose("みかん", shown));
            // "みかん" leaves one row, B2, which becomes the text box value, and the search is not
            // marked cancelled.
            Assert.Equal(new[] { 1 }, shown);
            Assert.Equal("B2", tb.Text);
            Assert.False(tb.EasySearchParams.IsSearchCancel);
        }

        // A typed bracket is text, not a pattern, and an empty cell is searched as empty text.
        [Fact]
        public void EasySearchTakesTypedBracketAsTextOverEmptyCells()
        {
            var tb = new TextBoxExBase { ControlSearchMode = ControlSearchModeList.EasySearch };
            SetParams(tb.EasySearchParams, new List<Item> { new Item { Code = "N0" }, new Item { Code = "K1", Name = "[特]みかん" }, new Item { Code = "B2", Name = "みかん" } });
            var shown = new List<int>();
            RunForm(new Control[] { tb }, f => tb.ControlSearchExcute(), Choose("[特", shown));
            // "[特" leaves only K1; N0, whose Name is null, neither matches nor stops the filter.
            Assert.Equal(new[] { 1 }, shown);
            Assert.Equal("K1", tb.Text);
        }

        [Fact]
        public void EasySearchFromComboBoxSelectsChosenItem()
        {
            var cb = new ComboBoxExBase { ControlSearchMode = ControlSearchModeList.EasySearch, DataSource = Items(), ValueMember = "Code", DisplayMember = "Name" };
            // With a null SearchDataSource, the window lists the combo box's own items, so
            // choosing ぶどう selects C3.
            SetParams(cb.EasySearchParams, null);
            var shown = new List<int>();
            RunForm(new Control[] { cb }, f => cb.ControlSearchExcute(), Choose("ぶどう", shown));
            Assert.Equal(new[] { 1 }, shown);
            Assert.Equal("C3", cb.SelectedValue);
        }

        [Fact]
        public void EasySearchFromGridColumnsWritesBoundItems()
        {
            var rows = new SortBindingList<Item>(new List<Item> { new Item { Code = "A1" } });
            var text = new DataGridViewTextBoxColumnExBase { DataPropertyName = "Code", ControlSearchMode = ControlSearchModeList.EasySearch };
            SetParams(text.EasySearchParams, Items());
            var combo = new DataGridViewComboBoxColumnExBase { DataPropertyName = "Name", ControlSearchMode = ControlSearchModeList.EasySearch, DataSource = Items(), ValueMember = "Name", DisplayMember = "Name" };
            SetParams(combo.EasySearchParams, null);
            // The combo column's values are names, so its search returns Name instead of Code.
            combo.EasySearchParams.ResultMember = "Name";
            var grid = new DataGridViewExBase { AutoGenerateColumns = false };
            grid.Columns.AddRange(text, combo);
            var shown = new List<int>();
            var found = new List<string>();
            // ColumnControlSearched fires once per completed column search with the chosen value:
            // "B2" from the text column, then "みかん" from the combo column.
            grid.ColumnControlSearched += (s, e) => found.Add(e.ResultSelectValue.ToString());
            RunForm(new Control[] { grid }, f =>
            {
                grid.DataSource = new BindingSource { DataSource = rows };
                grid.CurrentCell = grid[0, 0];
                text.ControlSearchExcute();
                // The grid indexer takes column first, so [1, 0] is the Name cell of the only row.
                grid.CurrentCell = grid[1, 0];
                combo.ControlSearchExcute();
            }, Choose("みかん", shown));
            Assert.Equal(new[] { 1, 1 }, shown);
            Assert.Equal(new[] { "B2", "みかん" }, found);
            Assert.Equal("B2", rows[0].Code);
            Assert.Equal("みかん", rows[0].Name);
        }

        [Fact]
        public void GridColumnUserSearchAndCancelledEasySearch()
        {
            var rows = new SortBindingList<Item>(new List<Item> { new Item { Code = "A1", Name = "x" } });
            var text = new DataGridViewTextBoxColumnExBase { DataPropertyName = "Code", ControlSearchMode = ControlSearchModeList.UserSearch };
            var name = new DataGridViewTextBoxColumnExBase { DataPropertyName = "Name", ControlSearchMode = ControlSearchModeList.EasySearch };
            SetParams(name.EasySearchParams, Items());
            var grid = new DataGridViewExBase { AutoGenerateColumns = false };
            grid.Columns.AddRange(text, name);
            // A UserSearch column opens no window; the grid raises ColumnUserControlSearch, and
            // the SearchValue set here is written to the cell.
            grid.ColumnUserControlSearch += (s, e) => e.SearchValue = "Z9";
            RunForm(new Control[] { grid }, f =>
            {
                grid.DataSource = new BindingSource { DataSource = rows };
                grid.CurrentCell = grid[0, 0];
                text.ControlSearchExcute();
                grid.CurrentCell = grid[1, 0];
                name.ControlSearchExcute();
            }, w => { if (w is EasySearchWindow) w.Close(); return w is EasySearchWindow; });
            Assert.Equal("Z9", rows[0].Code);
            Assert.Equal("x", rows[0].Name);
            Assert.True(name.EasySearchParams.IsSearchCancel);
        }

        [Fact]
        public void SemiAutoEasySearchFromGridColumnAsksTheGrid()
        {
            var rows = new SortBindingList<Item>(new List<Item> { new Item { Code = "A1" } });
            var text = new DataGridViewTextBoxColumnExBase { DataPropertyName = "Code", ControlSearchMode = ControlSearchModeList.EasySearch };
            SetParams(text.EasySearchParams, Items());
            // In SemiAutoSearch, the window opens with an empty result grid. It fills only when
            // btnSearch asks the grid through ColumnSemiAutoSearch, which receives an Item built
            // from the search boxes.
            text.EasySearchParams.SearchAction = EasySearchWindowParams.SearchActionList.SemiAutoSearch;
            var grid = new DataGridViewExBase { AutoGenerateColumns = false };
            grid.Columns.Add(text);
            var asked = new List<string>();
            grid.ColumnSemiAutoSearch += (s, e) =>
            {
                asked.Add(((Item)e.ParamEntity).Code);
                // The handler's Result becomes the rows shown: Code "C" keeps only C3.
                e.Result = Items().Where(i => i.Code.StartsWith(((Item)e.ParamEntity).Code)).ToList();
            };
            var shown = new List<int>();
            RunForm(new Control[] { grid }, f =>
            {
                grid.DataSource = new BindingSource { DataSource = rows };
                grid.CurrentCell = grid[0, 0];
                text.ControlSearchExcute();
            }, w =>
            {
                if (!(w is EasySearchWindow)) return false;
                var result = Ui.Find<DataGridViewExBase>(w, "dgvResult");
                Ui.Find<TextBoxExBase>(w, "txtAutoCreate0").Text = "C";
                shown.Add(result.RowCount);
                Ui.Find<Button>(w, "btnSearch").PerformClick();
                shown.Add(result.RowCount);
                result.CurrentCell = result[0, 0];
                Press(result, Keys.Enter);
                return true;
            });
            Assert.Equal(new[] { "C" }, asked);
            // The result grid holds 0 rows before the search and 1 after, and choosing that row
            // writes C3 into the bound item.
            Assert.Equal(new[] { 0, 1 }, shown);
            Assert.Equal("C3", rows[0].Code);
        }
    }
}
