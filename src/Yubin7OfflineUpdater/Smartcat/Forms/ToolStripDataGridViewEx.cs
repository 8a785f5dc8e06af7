/*
 * Tool strip grid subclass that only calls its base constructor.
 */
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;


namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class ToolStripDataGridViewEx : Norroto.ElriZa.Core.ToolStripDataGridViewExBase
    {
        public ToolStripDataGridViewEx() : base()
        {

        }

    }
}
