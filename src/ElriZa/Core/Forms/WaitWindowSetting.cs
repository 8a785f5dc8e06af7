/*
 * Designer-editable settings for a wait window: the title, whether to show a cancel button and a
 * progress bar, and the bar style. InitForm copies all four onto a WaitWindow at call time, so
 * edits made afterwards need another call. ButtonClickBeforeEventArgs hands an instance of this
 * class to event receivers.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class WaitWindowSetting
	{
		private string _title;

		private bool _showCancelButton;

		private bool _showProgressBar;

		private ProgressBarStyle _useProgressBarStyle;

		/// <summary>
		/// Defaults: the title "Please Wait", no cancel button, and a progress bar shown in
		/// Continuous style. These match the DefaultValue attributes, so the designer persists only
		/// changed values.
		/// </summary>
		public WaitWindowSetting()
			: base()
		{
			_title = "Please Wait";
			_showCancelButton = false;
			_showProgressBar = true;
			_useProgressBarStyle = ProgressBarStyle.Continuous;
		}

		[Browsable(true)]
		[DefaultValue("Please Wait")]
		[Description("メニュータイトルを設定します")]
		[Category("Extend - 全般")]
		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("キャンセルボタンを表示する場合はTrueを設定してください")]
		[Category("Extend - 全般")]
		public bool ShowCancelButton
		{
			get
			{
				return this._showCancelButton;
			}
			set
			{
				this._showCancelButton = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(true)]
		[Description("プログレスバーを表示する場合はTrueを設定してください")]
		[Category("Extend - 全般")]
		public bool ShowProgressBar
		{
			get
			{
				return this._showProgressBar;
			}
			set
			{
				this._showProgressBar = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(ProgressBarStyle.Continuous)]
		[Description("使用するプログレスバーのスタイルを設定してください")]
		[Category("Extend - 全般")]
		public ProgressBarStyle UseProgressBarStyle
		{
			get
			{
				return this._useProgressBarStyle;
			}
			set
			{
				this._useProgressBarStyle = value;
			}
		}

		#region "メソッド群"

		/// <summary>
		/// フォームに値を引き渡し、表示を初期化する
		/// </summary>
		public void InitForm(WaitWindow frm)
		{
			// frm and its MyProgressBar must both be non-null, or this throws
			// NullReferenceException.
			frm.Text = _title;
			frm.ShowCancelButton = _showCancelButton;
			frm.ShowProgressBar = _showProgressBar;
			frm.MyProgressBar.Style = _useProgressBarStyle;
		}
		#endregion //メソッド群
	}
}
