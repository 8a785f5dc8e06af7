/*
 * Holds a folder path that starts as an empty string, so a fresh instance returns "" rather than
 * null until a caller assigns a value.
 */
namespace Norroto.ElriZa.Core.Entity
{
	public class FolderBrowserDialogSaveEntity
	{
        public FolderBrowserDialogSaveEntity()
        {
            this._folderPath = "";
        }

        private string _folderPath;
        public string FolderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; }
        }
    }
}
