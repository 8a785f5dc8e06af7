/*
 * Holds designer-editable settings that pair a target panel with the Text, Visible and Enabled
 * values meant for when that panel becomes the input area. Each property only reads and writes its
 * own private field, so nothing here applies the values or links them to each other.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	public class ButtonInputAreaSetting
	{
		private PanelExBase _inputAreaPanel;
		private bool _isTextChange;
		private string _setText;
		private bool _setVisible;
		private bool _setEnabled;

		/// <summary>
		/// These starting values match each property's DefaultValue attribute, so the designer
		/// treats an untouched instance as unchanged and writes none of its properties to generated
		/// code.
		/// </summary>
		public ButtonInputAreaSetting()
		{
			_inputAreaPanel = null;
			_isTextChange = false;
			_setText = "";
			_setVisible = true;
			_setEnabled = true;
		}


		#region "Designer用プロパティ"
		[Browsable(true)]
		[DefaultValue(typeof(PanelExBase), "Nothing")]
		[Description("入力エリアが[ InputAreaPanel ]に変更された場合、Textプロパティを指定した内容に変更する場合はTrueに設定してください")]
		[Category("Extend - その他")]
		public PanelExBase InputAreaPanel
		{
			get { return _inputAreaPanel; }
			set { _inputAreaPanel = value; }
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("入力エリアが[ InputAreaPanel ]に変更された場合、Textプロパティを指定した内容に変更する場合はTrueに設定してください")]
		[Category("Extend - その他")]
		public bool IsTextChange
		{
			get { return _isTextChange; }
			set { _isTextChange = value; }
		}

		/// <summary>
		/// Meant to take effect only when IsTextChange is true, as the description states; this
		/// class does not check that itself.
		/// </summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("入力エリアが[ InputAreaPanel ]に変更された場合にTextプロパティとして設定される内容を設定します。ただし、IsTextChange=Trueと設定されている場合だけ動作します")]
		[Category("Extend - その他")]
		public string SetText
		{
			get { return _setText; }
			set { _setText = value; }
		}

		[Browsable(true)]
		[DefaultValue(true)]
		[Description("入力エリアが[ InputAreaPanel ]に変更された場合にVisibleプロパティとして設定される内容を設定します")]
		[Category("Extend - その他")]
		public bool SetVisible
		{
			get { return _setVisible; }
			set { _setVisible = value; }
		}

		[Browsable(true)]
		[DefaultValue(true)]
		[Description("入力エリアが[ InputAreaPanel ]に変更された場合にEnabledプロパティとして設定される内容を設定します")]
		[Category("Extend - その他")]
		public bool SetEnabled
		{
			get { return _setEnabled; }
			set { _setEnabled = value; }
		}

		#endregion


	}
}
