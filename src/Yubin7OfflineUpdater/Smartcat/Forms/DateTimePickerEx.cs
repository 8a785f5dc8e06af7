/*
 * Date picker subclass that adds nothing but the standard DateTimePicker toolbox icon.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class DateTimePickerEx : Norroto.ElriZa.Core.Forms.DateTimePickerExBase
    {
        public DateTimePickerEx() : base()
        {

        }

    }
}
