/*
 * Empty event args for a user control search; they carry no data.
 */
using System;

namespace Norroto.ElriZa.Core.Forms
{
	public class UserControlSearchEventArgs : EventArgs
	{
		public UserControlSearchEventArgs()
		{
		}
	}
}
