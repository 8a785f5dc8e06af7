/*
 * Panel subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class PanelEx : Norroto.ElriZa.Core.Forms.PanelExBase
    {
        public PanelEx() : base()
        {
        }

    }
}
