/*
 * Declares a printer name, a print dialog call that returns a bool, and a print call that takes a
 * PrintOrderSetting.
 */
using Norroto.ElriZa.Core.Print;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IPrintOrderDialogMngArgs
    {
        string PrinterName { get; }

        bool ShowPrintDialog();

        bool PrintForDialog(PrintOrderSetting setting);
    }
}
