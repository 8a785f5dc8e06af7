/*
 * Carries the WaitWindowSetting given at construction to receivers, which can read it but cannot
 * replace it.
 */
using System;

namespace Norroto.ElriZa.Core.Forms
{
	public class ButtonClickBeforeEventArgs : EventArgs
	{
		private WaitWindowSetting _waitWinSetting;

		public ButtonClickBeforeEventArgs(WaitWindowSetting wset)
		{
			this._waitWinSetting = wset;
		}

		public WaitWindowSetting WaitWinSetting
		{
			get
			{
				return this._waitWinSetting;
			}
		}
	}
}
