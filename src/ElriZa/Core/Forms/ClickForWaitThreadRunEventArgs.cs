/*
 * Event args with no data; only the event itself carries meaning.
 */
using System;

namespace Norroto.ElriZa.Core.Forms
{
	public class ClickForWaitThreadRunEventArgs : EventArgs
	{
		public ClickForWaitThreadRunEventArgs()
		{
		}
	}
}
