/*
 * Combo box subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class ComboBoxEx : Norroto.ElriZa.Core.Forms.ComboBoxExBase
    {
        public ComboBoxEx() : base()
        {

        }
    }
}
