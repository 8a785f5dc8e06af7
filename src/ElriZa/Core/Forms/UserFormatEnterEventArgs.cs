/*
 * Holds a text value passed on entry; it is writable, so a receiver can substitute another string.
 */
namespace Norroto.ElriZa.Core.Forms
{
	public class UserFormatEnterEventArgs
	{
		private string _textValue;

		public UserFormatEnterEventArgs(string textValue)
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
