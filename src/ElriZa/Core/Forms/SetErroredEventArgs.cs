/*
 * Read-only record of a control marked in error and the error text given for it, both fixed at
 * construction.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class SetErroredEventArgs : EventArgs
	{
		private Control _errorControl;

		private string _errorText;

		public SetErroredEventArgs(Control ctl, string text)
		{
			_errorControl = null;
			_errorText = null;

			this._errorControl = ctl;

			this._errorText = text;
		}

		public Control ErrorControl
		{
			get
			{
				return this._errorControl;
			}
		}

		public string ErrorText
		{
			get
			{
				return this._errorText;
			}
		}
	}
}
