/*
 * Radio button subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class RadioButtonEx : Norroto.ElriZa.Core.Forms.RadioButtonExBase
    {
        public RadioButtonEx() : base()
        {

        }
    }
}
