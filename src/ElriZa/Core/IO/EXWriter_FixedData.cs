/*
 * Event argument types for fixed-width line reading and for two entity-level events.
 * FixedDataReadingEventArgs carries a raw line. ReadDataEntityWroteEventArgs carries an entity for
 * import and an entity for edit, plus a skip flag. ReadDataErrorCheckedEventArgs carries the same
 * two entities with no flag. In each type the row number and entity values have protected internal
 * setters, so handlers can only read them; the skip flags are the only public setters.
 */
using System;

namespace Norroto.ElriZa.Core.IO
{
	public class FixedDataReadingEventArgs : EventArgs
	{
		private int _readRowNo;

		private string _readLine;

		private bool _isSkipRow;

		public FixedDataReadingEventArgs()
		{
			this._readRowNo = 0;
			// ReadLine starts as an empty string, unlike ReadFields in the CSV args, which starts
			// null.
			this._readLine = "";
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

		public string ReadLine
		{
			get
			{
				return this._readLine;
			}
			protected internal set
			{
				this._readLine = value;
			}
		}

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
	public class ReadDataEntityWroteEventArgs<readEntity> : EventArgs
	{
		private int _readRowNo;

		private readEntity _entityForImport;

		private readEntity _entityForEdit;

		private bool _isSkipRow;

		public ReadDataEntityWroteEventArgs()
		{
			this._readRowNo = 0;
			this._entityForImport = default(readEntity);
			// Both entity fields start as default(readEntity), which is null when readEntity is a
			// reference type.
			this._entityForEdit = default(readEntity);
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

		public readEntity EntityForEdit
		{
			get
			{
				return this._entityForEdit;
			}
			protected internal set
			{
				this._entityForEdit = value;
			}
		}

		/// <summary>
		/// This is the only public setter in the class, so a handler can mark this row. It starts
		/// false.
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
    /// <summary>
    /// The payload matches ReadDataEntityWroteEventArgs but has no public setter, so handlers of
    /// this event can only inspect the row.
    /// </summary>
    public class ReadDataErrorCheckedEventArgs<readEntity> : EventArgs
    {
        private int _readRowNo;

        private readEntity _entityForImport;

        private readEntity _entityForEdit;

        public ReadDataErrorCheckedEventArgs()
        {
            this._readRowNo = 0;
            this._entityForImport = default(readEntity);
            this._entityForEdit = default(readEntity);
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

        public readEntity EntityForEdit
        {
            get
            {
                return this._entityForEdit;
            }
            protected internal set
            {
                this._entityForEdit = value;
            }
        }
    }
}
