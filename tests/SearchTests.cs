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
    public class Item
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Flag { get; set; }
    }

    /// <summary>CalendarWindow and EasySearchWindow opened from the library's controls and grid columns.</summary>
    [Collection("UI")]
    public class SearchTests
    {
        /// <summary>Shows a FormExBase holding the controls, runs onShown, then closes it; answer deals with the windows.</summary>
        internal static List<string> RunForm(Control[] controls, Action<FormExBase> onShown, Func<Form, bool> answer = null)
        {
            return Ui.Run(() =>
            {
                var f = new FormExBase { Width = 800, Height = 500 };
                f.Controls.AddRange(controls);
                f.Shown += (s, e) => { onShown(f); f.Close(); };
                Application.Run(f);
            }, answer);
        }

        /// <summary>Clicks a day of the month calendar as a user would.</summary>
        static void ClickDate(Form w, DateTime day)
        {
            var cal = w.Controls.OfType<MonthCalendar>().Single();
            for (int y = 0; y < cal.Height; y += 2)
                for (int x = 0; x < cal.Width; x += 2)
                {
                    var hit = cal.HitTest(x, y);
                    if (hit.HitArea != MonthCalendar.HitArea.Date || hit.Time.Date != day) continue;
                    var m = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                    foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cal, new object[] { m });
                    return;
                }
            throw new Exception("day not shown: " + day);
        }

        static Func<Form, bool> PickDate(DateTime day, List<DateTime> opened)
        {
            return w =>
            {
                if (!(w is CalendarWindow)) return false;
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
            RunForm(new Control[] { tb }, f => tb.ControlSearchExcute(), PickDate(new DateTime(2024, 1, 20), opened));
            Assert.Equal(new[] { new DateTime(2024, 1, 5) }, opened);
            Assert.Equal("2024/01/20", tb.Text);
        }
    }
}
