/*
 * A DataGridViewCellStyle that the property grid shows as an expandable object; it adds no
 * members.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DataGridViewCellStyleExBase : DataGridViewCellStyle
	{
		public DataGridViewCellStyleExBase()
			: base()
		{
		}
	}
}
