/*
 * Checked list box subclass that adds nothing to its base class.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class CheckedListBoxEx : Norroto.ElriZa.Core.Forms.CheckedListBoxExBase
    {
        public CheckedListBoxEx() : base()
        {

        }
    }
}
