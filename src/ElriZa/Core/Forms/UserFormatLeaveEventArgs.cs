/*
 * Holds a text value passed on leave; it is writable, so a receiver can substitute another string.
 */
namespace Norroto.ElriZa.Core.Forms
{
	public class UserFormatLeaveEventArgs
	{
		private string _textValue;

		public UserFormatLeaveEventArgs(string textValue)
		{
			_textValue = null;

			this._textValue = textValue;
		}

		public string TextValue
		{
			get
			{
				return this._textValue;
			}
			set
			{
				this._textValue = value;
			}
		}
	}
}
