/*
 * Slots a receiver fills before a search starts: a data source to search, or one of three file and
 * folder dialogs. All four start null and are plain read-write slots, so any combination may be
 * set.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class ControlSearchingEventArgs : EventArgs
	{
		private object _useSearchDataSource;

		private OpenFileDialog _openFileSearchDialog;

		private SaveFileDialog _saveFileSearchDialog;

		private FolderBrowserDialog _folderBrowserSearchDialog;

		public ControlSearchingEventArgs()
		{
			_useSearchDataSource = null;
			_openFileSearchDialog = null;
			_saveFileSearchDialog = null;
			_folderBrowserSearchDialog = null;
		}

		/// <summary>
		/// Typed as object, so any kind of source can be passed.
		/// </summary>
		public object UseSearchDataSource
		{
			get
			{
				return this._useSearchDataSource;
			}
			set
			{
				_useSearchDataSource = value;
			}
		}

		public OpenFileDialog OpenFileSearchDialog
		{
			get
			{
				return this._openFileSearchDialog;
			}
			set
			{
				this._openFileSearchDialog = value;
			}
		}

		public SaveFileDialog SaveFileSearchDialog
		{
			get
			{
				return this._saveFileSearchDialog;
			}
			set
			{
				this._saveFileSearchDialog = value;
			}
		}

		public FolderBrowserDialog FolderBrowserSearchDialog
		{
			get
			{
				return this._folderBrowserSearchDialog;
			}
			set
			{
				this._folderBrowserSearchDialog = value;
			}
		}
	}
}
