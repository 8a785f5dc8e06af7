/*
 * Semi-auto search args: it carries the parameter entity to the receiver, plus a Result list that
 * stays null until a receiver sets it. Both are writable.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Norroto.ElriZa.Core.Forms
{
	public class SemiAutoSearchEventArgs : EventArgs
	{
		private object _paramEntity;

		private IList _result;

		public SemiAutoSearchEventArgs(object paramEntity)
		{
			_paramEntity = null;
			_result = null;

			this._paramEntity = paramEntity;
		}

		public object ParamEntity
		{
			get
			{
				return this._paramEntity;
			}
			set
			{
				_paramEntity = value;
			}
		}

		public IList Result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
	}
}
