/*
 * Base for the export writers. It keeps the WriteRows counter, which InitWrite resets to zero, and
 * an empty Dispose that subclasses extend.
 */
using System;

namespace Norroto.ElriZa.Core.IO
{
	public abstract class ExportDataWriter : IDisposable
	{
		private int _writeRows;

		protected ExportDataWriter()
		{
			this._writeRows = 0;
		}

		public int WriteRows
		{
			get
			{
				return this._writeRows;
			}
			protected internal set
			{
				this._writeRows = value;
			}
		}

		protected internal virtual void InitWrite()
		{
			this._writeRows = 0;
		}

		public virtual void Dispose()
		{
			return;
		}
	}
}
