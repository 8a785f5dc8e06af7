/*
 * Message box class that derives from MessageBoxExBase and adds nothing.
 */
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class MyMsgBox : Norroto.ElriZa.Core.Forms.MessageBoxExBase
    {
        public MyMsgBox() : base()
        {

        }
    }
}
