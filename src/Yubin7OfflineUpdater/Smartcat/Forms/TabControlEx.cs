/*
 * Derives directly from the standard TabControl and adds nothing.
 */
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class TabControlEx : TabControl
    {

        public TabControlEx() : base()
        {

        }

    }
}
