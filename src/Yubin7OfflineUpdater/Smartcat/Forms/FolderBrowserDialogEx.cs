/*
 * Folder browser dialog whose constructor sets FolderPathSaveDir to a fixed folder path ending in
 * UserSetting.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using Microsoft.VisualBasic;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    [ToolboxBitmap(typeof(FolderBrowserDialog))]
    public class FolderBrowserDialogEx : Norroto.ElriZa.Core.Forms.FolderBrowserDialogExBase
    {
        public FolderBrowserDialogEx() : base()
        {
            FolderPathSaveDir = "\\QuaneMex\\SmartCat2\\UserSetting";
        }
    }
}
