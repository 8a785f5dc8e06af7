/*
 * Designer-editable search call settings: a list of search item definitions and a default result
 * member name, both starting empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Forms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EasySearchWindowCallParams
	{
		protected List<EasySearchWindowParamItems> _searchItems;

		private string _defaultResultMember;

		public EasySearchWindowCallParams()
			: base()
		{
			_searchItems = new List<EasySearchWindowParamItems>();
			_defaultResultMember = "";
		}

		/// <summary>
		/// Get-only with Content visibility, so the designer persists the items by adding them to
		/// this list rather than assigning a new one.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("検索キーワード・結果表示項目を設定してください")]
		[Category("Extend - その他")]
		public List<EasySearchWindowParamItems> SearchItems
		{
			get
			{
				return this._searchItems;
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Description("自動設定で初期値として使用する検索結果として返されるメンバ名を設定してください")]
		[Category("Extend - その他")]
		public string DefaultResultMember
		{
			get
			{
				return this._defaultResultMember;
			}
			set
			{
				this._defaultResultMember = value;
			}
		}

		/// <summary>
		/// SearchItemsを指定されたリストに置き換える
		/// </summary>
		public void SetSearchItems(List<EasySearchWindowParamItems> value)
		{
			// Stores the given list itself, not a copy, so later edits through either reference
			// are shared.
			_searchItems = value;
		}
	}
}
