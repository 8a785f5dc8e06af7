/*
 * A snapshot of whether an input error exists, read once from inpErr.ErrorInfo.IsError at
 * construction; a null inpErr throws.
 */
using System;
using Norroto.ElriZa.Core.Intfs;

namespace Norroto.ElriZa.Core.Forms
{
	public class ErrorCheckResultEventArgs : EventArgs
	{
		private bool _isError;

		public ErrorCheckResultEventArgs(IInputError inpErr)
		{
			_isError = false;

			this._isError = inpErr.ErrorInfo.IsError;
		}

		public bool IsError
		{
			get
			{
				return this._isError;
			}
		}
	}
}
