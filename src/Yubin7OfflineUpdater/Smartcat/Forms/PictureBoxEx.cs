/*
 * Picture box subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class PictureBoxEx : Norroto.ElriZa.Core.Forms.PictureBoxExBase
    {
        public PictureBoxEx() : base()
        {

        }
    }
}
