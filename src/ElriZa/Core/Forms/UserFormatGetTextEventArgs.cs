/*
 * Holds a text value for a get-text step; it is writable, so a receiver can substitute another
 * string.
 */
namespace Norroto.ElriZa.Core.Forms
{
	public class UserFormatGetTextEventArgs
	{
		private string _textValue;

		public UserFormatGetTextEventArgs(string textValue)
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
