/*
 * Outcome of a search: whether it was cancelled, the selected value and the selected row's bound
 * item, all writable.
 */
using System;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class ControlSearchedEventArgs : EventArgs
	{
		private bool _isSearchCancel;

		private object _resultSelectValue;

		private object _resultSelectDataBoundItem;

		/// <summary>
		/// The parameterless form leaves the outcome as not cancelled with nothing selected.
		/// </summary>
		public ControlSearchedEventArgs()
		{
			_isSearchCancel = false;
			_resultSelectValue = null;
			_resultSelectDataBoundItem = null;
		}

		/// <summary>
		/// Copies the three outcome fields from an EasySearchWindowParams once; later changes to
		/// param are not seen here, and a null param throws NullReferenceException.
		/// </summary>
		public ControlSearchedEventArgs(EasySearchWindowParams param)
		{
			_isSearchCancel = false;
			_resultSelectValue = null;
			_resultSelectDataBoundItem = null;

			this._isSearchCancel = param.IsSearchCancel;

			this._resultSelectValue = param.ResultSelectValue;
			this._resultSelectDataBoundItem = param.ResultSelectDataBoundItem;
		}

		public bool IsSearchCancel
		{
			get
			{
				return this._isSearchCancel;
			}
			set
			{
				_isSearchCancel = value;
			}
		}

		public object ResultSelectValue
		{
			get
			{
				return this._resultSelectValue;
			}
			set
			{
				this._resultSelectValue = value;
			}
		}

		public object ResultSelectDataBoundItem
		{
			get
			{
				return this._resultSelectDataBoundItem;
			}
			set
			{
				this._resultSelectDataBoundItem = value;
			}
		}
	}
}
