/*
 * Extends the call settings with how the easy search window is bound and run, plus the outcome of
 * the last search. The designer-visible half picks a bind mode, a data source, the result member
 * and the search action. The hidden half (IsSearchCancel and the two ResultSelect values) is what
 * ControlSearchedEventArgs copies when built from these params. Defaults are DataSource binding,
 * AutoSearch, no source, an empty result member, not cancelled and nothing selected.
 */
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Forms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EasySearchWindowParams : EasySearchWindowCallParams
	{
		/// <summary>
		/// 簡易検索の動作
		/// </summary>
		public enum SearchActionList
		{
			AutoSearch,

			SemiAutoSearch
		}

		/// <summary>
		/// バインドモード
		/// </summary>
		public enum SearchBindModeList
		{
			DataSource,

			Manual
		}

		private SearchBindModeList _searchBindMode;

		private object _searchDataSource;

		private string _resultMember;

		private SearchActionList _searchAction;

		private bool _isSearchCancel;

		private object _resultSelectValue;

		private object _resultSelectDataBoundItem;

		public EasySearchWindowParams()
			: base()
		{
			_searchBindMode = SearchBindModeList.DataSource;
			_searchDataSource = null;
			_resultMember = "";
			_searchAction = SearchActionList.AutoSearch;
			_isSearchCancel = false;
			_resultSelectValue = null;
			_resultSelectDataBoundItem = null;
		}

		[Browsable(true)]
		[DefaultValue(SearchBindModeList.DataSource)]
		[Description("検索画面で使用するバインドモードを設定してください")]
		[Category("Extend - その他")]
		public SearchBindModeList SearchBindMode
		{
			get
			{
				return this._searchBindMode;
			}
			set
			{
				this._searchBindMode = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(null)]
		[Description("簡易検索画面で使用するデータソースを設定してください")]
		[Category("Extend - その他")]
		public object SearchDataSource
		{
			get
			{
				return this._searchDataSource;
			}
			set
			{
				this._searchDataSource = value;
			}
		}

		/// <summary>
		/// Per its description attribute, a value set here overrides the result member that would
		/// otherwise be read automatically, such as the inherited DefaultResultMember.
		/// </summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("検索結果として返されるメンバ名を設定してください。また、自動で設定が読込まれる場合でもここに値を設定することでこの内容に上書きできます。")]
		[Category("Extend - その他")]
		public string ResultMember
		{
			get
			{
				return this._resultMember;
			}
			set
			{
				this._resultMember = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(SearchActionList.AutoSearch)]
		[Description("簡易検索の動作を設定してください")]
		[Category("Extend - その他")]
		public SearchActionList SearchAction
		{
			get
			{
				return this._searchAction;
			}
			set
			{
				this._searchAction = value;
			}
		}

		/// <summary>
		/// These are runtime outcome values hidden from the grid. ControlSearchedEventArgs reads
		/// them only in its constructor, so they must be set before those args are built.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		public bool IsSearchCancel
		{
			get
			{
				return this._isSearchCancel;
			}
			set
			{
				this._isSearchCancel = value;
			}
		}

		[Browsable(false)]
		[DefaultValue(null)]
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

		[Browsable(false)]
		[DefaultValue(null)]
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
