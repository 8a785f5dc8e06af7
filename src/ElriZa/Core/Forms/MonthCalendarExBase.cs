/*
 * Subclasses the WinForms MonthCalendar, adding nothing beyond an empty constructor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// The designer toolbox shows this control with the standard MonthCalendar icon.
    /// </summary>
    [ToolboxBitmap(typeof(MonthCalendar))]
    public class MonthCalendarExBase : MonthCalendar
    {
        public MonthCalendarExBase()
        {
           
        }
    }
}
