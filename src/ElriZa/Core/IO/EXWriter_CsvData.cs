/*
 * Event argument types for row-reading events. Each carries the row number, the row's content (raw
 * CSV fields, or an entity built from an Excel row) and one flag. The row number and content have
 * protected internal setters, so only code in this assembly or a derived type fills them. The
 * flags have public setters.
 */
using System;

namespace Norroto.ElriZa.Core.IO
{
	public class CsvDataReadingEventArgs : EventArgs
	{
		private int _readRowNo;

		private string[] _readFields;

		private bool _isSkipRow;

		public CsvDataReadingEventArgs()
		{
			this._readRowNo = 0;
			this._isSkipRow = false;
		}

		public int ReadRowNo
		{
			get
			{
				return this._readRowNo;
			}
			protected internal set
			{
				this._readRowNo = value;
			}
		}

		public string[] ReadFields
		{
			get
			{
				return this._readFields;
			}
			protected internal set
			{
				this._readFields = value;
			}
		}

		/// <summary>
		/// A handler can set this public flag for the current row. It starts false.
		/// </summary>
		public bool IsSkipRow
		{
			get
			{
				return this._isSkipRow;
			}
			set
			{
				this._isSkipRow = value;
			}
		}
	}
	public class ExcelDataReadingEventArgs<readEntity> : EventArgs
	{
		private int _readRowNo;

		private readEntity _entityForImport;

		private bool _isReadEnd;

		public ExcelDataReadingEventArgs()
		{
			this._readRowNo = 0;
			this._entityForImport = default(readEntity);
			this._isReadEnd = false;
		}

		public int ReadRowNo
		{
			get
			{
				return this._readRowNo;
			}
			protected internal set
			{
				this._readRowNo = value;
			}
		}

		public readEntity EntityForImport
		{
			get
			{
				return this._entityForImport;
			}
			protected internal set
			{
				this._entityForImport = value;
			}
		}

		/// <summary>
		/// This public setter starts false. EntityForImport starts as default(readEntity), which is
		/// null when readEntity is a reference type.
		/// </summary>
		public bool IsReadEnd
		{
			get
			{
				return this._isReadEnd;
			}
			set
			{
				this._isReadEnd = value;
			}
		}
	}
}
