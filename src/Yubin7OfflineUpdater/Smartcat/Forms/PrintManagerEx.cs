/*
 * Print manager subclass whose only constructor calls the base; it adds nothing else.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class PrintManagerEx : Norroto.ElriZa.Core.Forms.PrintManager
    {
        public PrintManagerEx() : base()
        {

        }
    }
}
