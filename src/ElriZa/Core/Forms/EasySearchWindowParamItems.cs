/*
 * Describes one item of the easy search window: its title text, the entity property it reads, its
 * width and its IME mode. It also says whether the item serves as a keyword, a result column or
 * both. A new item is a 100-wide keyword and display member with no IME control and empty text and
 * property name.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EasySearchWindowParamItems
	{
		private ImeMode _imeMode;

		private string _text;

		private bool _isKeyWordMember;

		private bool _isDisplayMember;

		private string _dataPropertyName;

		private int _width;

		public EasySearchWindowParamItems()
			: base()
		{
			// Each value here must match its DefaultValue attribute; otherwise the designer's
			// reset and its skip-unchanged persistence disagree with a fresh item.
			_imeMode = ImeMode.NoControl;
			_text = "";
			_isKeyWordMember = true;
			_isDisplayMember = true;
			_dataPropertyName = "";
			_width = 100;
		}

		[Browsable(true)]
		[DefaultValue(ImeMode.NoControl)]
		[Description("検索キーワード入力コントロールのIME(Input Method Editor)モードを取得または設定します")]
		[Category("Extend - その他")]
		public ImeMode ImeMode
		{
			get
			{
				return this._imeMode;
			}
			set
			{
				this._imeMode = value;
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Description("検索キーワード・表示項目の論理タイトルを取得または設定します")]
		[Category("Extend - その他")]
		public string Text
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}

		/// <summary>
		/// IsKeyWordMember and IsDisplayMember are independent, so an item can be searched on
		/// without being listed, or listed without being searched on.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[Description("項目をキーワードとして使用する場合はTrueを設定します")]
		[Category("Extend - その他")]
		public bool IsKeyWordMember
		{
			get
			{
				return this._isKeyWordMember;
			}
			set
			{
				this._isKeyWordMember = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(true)]
		[Description("項目を検索結果の一覧に表示する場合はTrueを設定します")]
		[Category("Extend - その他")]
		public bool IsDisplayMember
		{
			get
			{
				return this._isDisplayMember;
			}
			set
			{
				this._isDisplayMember = value;
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Description("検索ソースに指定されたエンティティのプロパティ名を取得または設定します")]
		[Category("Extend - その他")]
		public string DataPropertyName
		{
			get
			{
				return this._dataPropertyName;
			}
			set
			{
				this._dataPropertyName = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(100)]
		[Description("項目の表示幅を取得または設定します")]
		[Category("Extend - その他")]
		public int Width
		{
			get
			{
				return this._width;
			}
			set
			{
				this._width = value;
			}
		}
	}
}
