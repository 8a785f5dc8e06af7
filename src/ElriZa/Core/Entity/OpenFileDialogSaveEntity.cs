/*
 * Holds a file path that starts as an empty string, so reads return "" until a caller sets it.
 */
namespace Norroto.ElriZa.Core.Entity
{
	public class OpenFileDialogSaveEntity
	{
        public OpenFileDialogSaveEntity()
        {
            this._filePath = "";
        }

        private string _filePath;
        public string FilePath
        {
            get{ return _filePath; }
            set { _filePath = value; }
        }
	}
}
