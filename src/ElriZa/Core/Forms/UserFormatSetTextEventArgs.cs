/*
 * Carries a text value that a receiver may replace, plus an IsFocus flag set in the constructor.
 * Receivers outside this assembly can only read IsFocus.
 */
namespace Norroto.ElriZa.Core.Forms
{
	public class UserFormatSetTextEventArgs
	{
		private string _textValue;

		private bool _isFocus;

		public UserFormatSetTextEventArgs(string textValue, bool isFocus)
		{
			_textValue = null;

			_isFocus = false;

			this._textValue = textValue;

			this._isFocus = isFocus;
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

		public bool IsFocus
		{
			get
			{
				return this._isFocus;
			}
			protected internal set
			{
				this._isFocus = value;
			}
		}
	}
}
