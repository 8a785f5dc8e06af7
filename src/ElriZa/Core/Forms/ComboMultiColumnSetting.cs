/*
 * Holds the name of the data-source property a combo should show and the width to show it with,
 * both plain field-backed settings.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Forms
{
	/// <summary>
	/// ExpandableObjectConverter lets the property grid show this object as an expandable node, so
	/// DisplayMember and DisplayWidth can be edited in place.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ComboMultiColumnSetting
	{
		private string _displayMember;
		private int _displayWidth;

		public ComboMultiColumnSetting()
		{
			_displayMember = "";
			_displayWidth = 0;
		}

		#region "Designer用プロパティ"
		[Browsable(true)]
		[DefaultValue("")]
		[Description("コンボに表示されるデータソースのプロパティを設定してください")]
		[Category("Extend - 表示")]
		public string DisplayMember
		{
			get { return _displayMember; }
			set { _displayMember = value; }
		}

		[Browsable(true)]
		[DefaultValue(0)]
		[Description("コンボに表示される内容の幅を設定してください")]
		[Category("Extend - 表示")]
		public int DisplayWidth
		{
			get { return _displayWidth; }
			set { _displayWidth = value; }
		}

		#endregion
	}
}
