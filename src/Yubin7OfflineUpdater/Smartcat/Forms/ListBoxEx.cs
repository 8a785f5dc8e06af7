/*
 * List box subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class ListBoxEx : Norroto.ElriZa.Core.Forms.ListBoxExBase
    {
        public ListBoxEx() : base()
        {

        }
    }
}
