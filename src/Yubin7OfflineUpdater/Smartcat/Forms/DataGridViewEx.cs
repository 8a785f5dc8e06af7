/*
 * Grid whose constructor sets the background of the base's read-only cell style to Gainsboro.
 */
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;
using System.Drawing;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class DataGridViewEx : Norroto.ElriZa.Core.Forms.DataGridViewExBase
    {
        public DataGridViewEx() : base()
        {
            MyDefaultCellStyleReadOnly.BackColor = Color.Gainsboro;
        }
    }
}
