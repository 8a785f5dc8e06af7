/*
 * Builds fixed-width records. Fields are appended to a line buffer, and padded fields are sized by
 * SharedString.GetByteCount rather than by character count. Write or WriteLine then flushes the
 * buffer to a shift_jis file and adds one to WriteRows. Open must come first, and Close or Dispose
 * ends the output.
 */
using Norroto.ElriZa.Core.Utility;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;
using System.Text;

namespace Norroto.ElriZa.Core.IO
{
	public class ExportFixedWriter : ExportDataWriter
	{
		private StreamWriter _sWriter;

		private StringBuilder _writeLineBuffer;

		public ExportFixedWriter()
		{
			this._writeLineBuffer = new StringBuilder();
		}

		public void Open(string fpath, bool append)
		{
			this.MyDispose();
			this.InitWrite();
			this._sWriter = new StreamWriter(fpath, append, Encoding.GetEncoding("shift_jis"));
		}

		public void Close()
		{
			if (this._sWriter != null)
			{
				this._sWriter.Close();
			}
		}

		/// <summary>
		/// Writes without a line break, so consecutive records run together. Both Write and
		/// WriteLine count one row.
		/// </summary>
		public void Write()
		{
			this._sWriter.Write(this._writeLineBuffer.ToString());
			base.WriteRows = checked(base.WriteRows + 1);
			if (this._writeLineBuffer.Length != 0)
			{
				this._writeLineBuffer.Remove(0, this._writeLineBuffer.Length);
			}
		}

		public void WriteLine()
		{
			this._sWriter.WriteLine(this._writeLineBuffer.ToString());
			base.WriteRows = checked(base.WriteRows + 1);
			if (this._writeLineBuffer.Length != 0)
			{
				this._writeLineBuffer.Remove(0, this._writeLineBuffer.Length);
			}
		}

		public void WriteFieldAppend(ref string value)
		{
			this._writeLineBuffer.Append(value);
		}

		public void WriteFieldAppendPadLeft(ref string value, int length)
		{
			this.WriteFieldAppendPadLeft(value, length, ' ');
		}

		/// <summary>
		/// Null becomes an empty string. With a one-byte padding character, the pad width is length
		/// minus the bytes beyond the character count. If GetByteCount gives 4 for a 2-character
		/// value and length is 5, PadLeft(3) adds one pad, making 5 bytes. A value already longer
		/// than length is written whole, not cut.
		/// </summary>
		public void WriteFieldAppendPadLeft(string value, int length, char paddingChar)
		{
			string text = value;
			if (value == null)
			{
				text = "";
			}
			value = text;
			if (SharedString.GetByteCount(Conversions.ToString(paddingChar)) == 1)
			{
				int num = checked(SharedString.GetByteCount(value) - value.Length);
				this._writeLineBuffer.Append(value.PadLeft(checked(length - num), paddingChar));
				return;
			}
			// For a padding character of more than one byte, take value ab (2 bytes), length 7 and
			// a two-byte pad. Since 7 - 2 = 5 is odd, num4 = 1 and num3 = 7 - 5/2 - 1 = 4, which
			// gives two pads (4 bytes). The total is then 6, which equals length - 1, so a space
			// is prepended to reach 7.
			int num2 = checked(SharedString.GetByteCount(value) - value.Length);
			int num3 = checked(length - num2);
			int num4 = 0;
			checked
			{
				if ((num3 - value.Length) % 2 == 1)
				{
					num4 = 1;
				}
				num3 = num3 - (num3 - value.Length) / 2 - num4;
				string text2 = value.PadLeft(num3, paddingChar);
				if (SharedString.GetByteCount(text2) == length - 1)
				{
					text2 = " " + text2;
				}
				this._writeLineBuffer.Append(text2);
			}
		}

		public void WriteFieldAppendPadRight(ref string value, int length)
		{
			this.WriteFieldAppendPadRight(value, length, ' ');
		}

		/// <summary>
		/// Mirrors WriteFieldAppendPadLeft, but the padding and the extra one-byte space go on the
		/// right.
		/// </summary>
		public void WriteFieldAppendPadRight(string value, int length, char paddingChar)
		{
			string text = value;
			if (value == null)
			{
				text = "";
			}
			value = text;
			if (SharedString.GetByteCount(Conversions.ToString(paddingChar)) == 1)
			{
				int num = checked(SharedString.GetByteCount(value) - value.Length);
				this._writeLineBuffer.Append(value.PadRight(checked(length - num), paddingChar));
				return;
			}
			int num2 = checked(SharedString.GetByteCount(value) - value.Length);
			int num3 = checked(length - num2);
			int num4 = 0;
			checked
			{
				if ((num3 - value.Length) % 2 == 1)
				{
					num4 = 1;
				}
				num3 = num3 - (num3 - value.Length) / 2 - num4;
				string text2 = value.PadRight(num3, paddingChar);
				if (SharedString.GetByteCount(text2) == length - 1)
				{
					text2 += " ";
				}
				this._writeLineBuffer.Append(text2);
			}
		}

		protected internal override void InitWrite()
		{
			base.InitWrite();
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
