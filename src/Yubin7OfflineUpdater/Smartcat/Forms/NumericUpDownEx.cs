/*
 * Numeric up-down subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class NumericUpDownEx : Norroto.ElriZa.Core.Forms.NumericUpDownExBase
    {

        public NumericUpDownEx() : base()
        {

        }

    }
}
