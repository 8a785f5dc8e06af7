/*
 * Check box subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class CheckBoxEx : Norroto.ElriZa.Core.Forms.CheckBoxExBase
    {
        public CheckBoxEx() : base()
        {

        }
    }

}
