/*
 * Writes delimited text rows. Fields are appended one at a time to a line buffer, optionally
 * wrapped in double quotes. WriteFieldEnd then writes the buffer as one line and adds one to
 * WriteRows. The calls must come in this order: Open, then WriteFieldAppend for each field,
 * WriteFieldEnd after each row, and finally Close or Dispose.
 */
using System;
using System.IO;
using System.Text;

namespace Norroto.ElriZa.Core.IO
{
	public class ExportCsvWriter : ExportDataWriter
	{
		private string _delimiter;

		private bool _isEncircle;

		private StreamWriter _sWriter;

		private StringBuilder _writeLineBuffer;

		private int _writeFieldCount;

		public ExportCsvWriter()
		{
			this._delimiter = ",";
			this._isEncircle = true;
			this._writeLineBuffer = new StringBuilder();
		}

		public string Delimiter
		{
			get
			{
				return this._delimiter;
			}
			set
			{
				this._delimiter = value;
			}
		}

		public bool IsEncircle
		{
			get
			{
				return this._isEncircle;
			}
			set
			{
				this._isEncircle = value;
			}
		}

		public void Open(string fpath, bool append)
		{
			this.Open(fpath, append, "shift_jis");
		}

		/// <summary>
		/// Disposes any writer still held and resets the row count, field count and buffer before
		/// opening the file. With append true, rows are added to an existing file. An encoding name
		/// that Encoding.GetEncoding does not know throws.
		/// </summary>
		public void Open(string fpath, bool append, string enc)
		{
			this.MyDispose();
			this.InitWrite();
			this._sWriter = new StreamWriter(fpath, append, Encoding.GetEncoding(enc));
		}

		public void Close()
		{
			if (this._sWriter != null)
			{
				this._sWriter.Close();
			}
		}

		/// <summary>
		/// Open must have been called first. Resetting the field count here means the next row's
		/// first field gets no leading delimiter.
		/// </summary>
		public void WriteFieldEnd()
		{
			this._sWriter.WriteLine(this._writeLineBuffer.ToString());
			base.WriteRows = checked(base.WriteRows + 1);
			this._writeFieldCount = 0;
			if (this._writeLineBuffer.Length != 0)
			{
				this._writeLineBuffer.Remove(0, this._writeLineBuffer.Length);
			}
		}

		public void WriteFieldAppend(ref string value)
		{
			// Because of the post-increment, the delimiter goes before every field except the
			// first of a line, so fields a then b give a,b.
			if (this._writeFieldCount++ > 0)
			{
				this._writeLineBuffer.Append(this._delimiter);
			}
			// When quoting is off, the value is appended exactly as given, so a delimiter inside
			// it is not escaped.
			if (!this._isEncircle)
			{
				this._writeLineBuffer.Append(value);
				return;
			}
			// Inner quotes are doubled, so b"c is written as "b""c".
			this._writeLineBuffer.Append('"');
			this._writeLineBuffer.Append(value.Replace("\"", "\"\""));
			this._writeLineBuffer.Append('"');
		}

		/// <summary>
		/// Each numeric overload formats with ToString under the current culture, then takes the
		/// string path, including quoting.
		/// </summary>
		public void WriteFieldAppend(ref int value)
		{
			string text = value.ToString();
			this.WriteFieldAppend(ref text);
		}

		public void WriteFieldAppend(ref long value)
		{
			string text = value.ToString();
			this.WriteFieldAppend(ref text);
		}

		public void WriteFieldAppend(ref double value)
		{
			string text = value.ToString();
			this.WriteFieldAppend(ref text);
		}

		public void WriteFieldAppend(ref decimal value)
		{
			string text = value.ToString();
			this.WriteFieldAppend(ref text);
		}

		protected internal override void InitWrite()
		{
			base.InitWrite();
			this._writeFieldCount = 0;
			if (this._writeLineBuffer.Length != 0)
			{
				this._writeLineBuffer.Remove(0, this._writeLineBuffer.Length);
			}
		}

		public override void Dispose()
		{
			try
			{
				this.MyDispose();
			}
			finally
			{
				base.Dispose();
			}
		}

		private void MyDispose()
		{
			if (this._sWriter != null)
			{
				this._sWriter.Dispose();
			}
		}
	}
}
