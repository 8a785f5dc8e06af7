/*
 * A ListBox that adds Enter and Tab focus movement, a required-selection check, reset to a default
 * selection, and tracking of changes against a saved selection. An Enter or Tab key press and the
 * Validating event both reach ErrorCheckByControl, which may run ErrorCheck; ErrorCheck runs
 * MyErrorCheck and the ErrorChecking, ErrorChecked and ErrorCheckResult events. Error messages
 * gather in _errorInfo and are shown through the error provider of the owning form, which MyForm
 * casts to FormExBase. UserModifiedReset saves the selected indices and UserModified compares the
 * current selection with that saved copy.
 */
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.My;
using Norroto.ElriZa.Core.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
  [ToolboxBitmap(typeof(ListBox))]
	public class ListBoxExBase : ListBox, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl
	{
		public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;

		/// <summary>
		/// Hides the base property with new, so only code that sets it through this type or a
		/// derived type raises EnabledAnyChanged; setting it through a ListBox or Control reference
		/// skips the event. The event fires even when the value does not change.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				OnEnabledAnyChanged(new EventArgs());
			}
		}

		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
				OnVisibleAnyChanged(new EventArgs());
			}
		}

		/// <summary>
		/// Raises nothing while in design mode; the handler is copied to a local before the null
		/// test, so a handler removed in between is still called once.
		/// </summary>
		protected internal virtual void OnEnabledAnyChanged(EventArgs e)
		{
			bool designMode = this.DesignMode;
			if (!designMode)
			{
				ILinkControl.EnabledAnyChangedEventHandler enabledAnyChangedEvent = this.EnabledAnyChanged;
				if (enabledAnyChangedEvent != null)
				{
					enabledAnyChangedEvent(this, e);
				}
			}
		}

		/// <summary>
		/// The explicit interface member forwards to the virtual method, so callers using
		/// ILinkControl also reach any override.
		/// </summary>
		void ILinkControl.OnEnabledAnyChanged(EventArgs e)
		{
			this.OnEnabledAnyChanged(e);
		}

		public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;

		protected internal virtual void OnVisibleAnyChanged(EventArgs e)
		{
			bool designMode = this.DesignMode;
			if (!designMode)
			{
				ILinkControl.VisibleAnyChangedEventHandler visibleAnyChangedEvent = this.VisibleAnyChanged;
				if (visibleAnyChangedEvent != null)
				{
					visibleAnyChangedEvent(this, e);
				}
			}
		}

		void ILinkControl.OnVisibleAnyChanged(EventArgs e)
		{
			this.OnVisibleAnyChanged(e);
		}

		public event IInputError.ErrorCheckingEventHandler ErrorChecking;

		public event IInputError.ErrorCheckedEventHandler ErrorChecked;

		public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult;

		public event IInputControl.KeyPressEnterEventHandler KeyPressEnter;

		public event IControlClear.ControlClearingEventHandler ControlClearing;

		public event IControlClear.ControlClearedEventHandler ControlCleared;

		/// <summary>
		/// Defaults: Tab acts like Enter, validation runs the check, a selection is required, and
		/// clearing selects the first item.
		/// </summary>
		public ListBoxExBase()
		{
			this._myControlSetting = new InputControlSetting();
			this._linkControl = new List<LinkControlSetteing>();
			this._isControlTabKey = true;
			this._isErrorCheckValidate = true;
			this._errorInfo = new InputErrorInfo();
			this._errorProviderSetting = new InputErrorProviderSetting();
			this._errorSetting = new InputErrorSetting();
			this._isMustSelect = true;
			this._isControlClear = true;
			this._clearValue = ListBoxExBase.ClearValueMode.SelectTop;
			this._modifiedValue = new List<int>();
			this._isCancelValidateCheck = false;
		}

		[Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue(false)]
    [Category("Extend - 動作")]
    [Description("入力関連のコントロール全般での共通設定を行います。")]
		public InputControlSetting ControlSetting
		{
			get
			{
				return this._myControlSetting;
			}
		}

		[Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Extend - 動作")]
    [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
		public List<LinkControlSetteing> LinkControl
		{
			get
			{
				return this._linkControl;
			}
		}

		[Browsable(true)]
    [DefaultValue(true)]
    [Category("Extend - 動作")]
    [Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。")]
		public virtual bool IsControlTabKey
		{
			get
			{
				return this._isControlTabKey;
			}
			set
			{
				this._isControlTabKey = value;
			}
		}

		[Browsable(true)]
    [DefaultValue(true)]
    [Category("Extend - 動作")]
    [Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。")]
		public virtual bool IsErrorCheckValidate
		{
			get
			{
				return this._isErrorCheckValidate;
			}
			set
			{
				this._isErrorCheckValidate = value;
			}
		}

		[Browsable(false)]
		public InputErrorInfo ErrorInfo
		{
			get
			{
				return this._errorInfo;
			}
		}

		[Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Extend - エラーチェック")]
    [Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
		public InputErrorProviderSetting ErrorProviderSetting
		{
			get
			{
				return this._errorProviderSetting;
			}
		}

		[Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Extend - エラーチェック")]
    [Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")]
		public InputErrorSetting ErrorSetting
		{
			get
			{
				return this._errorSetting;
			}
		}

		[Browsable(true)]
    [DefaultValue(true)]
    [Category("Extend - エラーチェック")]
    [Description("必須選択チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。")]
		public bool IsMustSelect
		{
			get
			{
				return this._isMustSelect;
			}
			set
			{
				this._isMustSelect = value;
			}
		}

		[Browsable(true)]
    [DefaultValue(true)]
    [Category("Extend - 初期化")]
    [Description("自動でクリア処理を行う場合はTrueを設定します。")]
		public bool IsControlClear
		{
			get
			{
				return this._isControlClear;
			}
			set
			{
				this._isControlClear = value;
			}
		}

		[Browsable(true)]
    [DefaultValue(ClearValueMode.SelectTop)]
    [Category("Extend - 初期化")]
    [Description("[ IsControlClearプロパティ = True ]が選択されている場合に実行されるクリア内容です")]
		public ClearValueMode ClearValue
		{
			get
			{
				return this._clearValue;
			}
			set
			{
				this._clearValue = value;
			}
		}

		/// <summary>
		/// False whenever the control is disabled or hidden. Otherwise the current selected indices
		/// are compared one by one with the saved list. Saved [1,3] and current [1,4] differ at
		/// position 1, so the result is true. Current [1] differs by count, so the result is true.
		/// Before the first UserModifiedReset the saved list is empty, so any selection counts as
		/// modified.
		/// </summary>
		[Browsable(false)]
		public bool UserModified
		{
			get
			{
				bool result;
				if (!(this.Enabled & this.Visible))
				{
					result = false;
				}
				else
				{
					if (base.SelectedIndices.Count != this._modifiedValue.Count)
					{
						result = true;
					}
					else
					{
						// With no selection num is -1, the loop does not run, and an empty saved
						// list gives false.
						int num = checked(base.SelectedIndices.Count - 1);
						for (int i = 0; i <= num; i++)
						{
							if (base.SelectedIndices[i] != this._modifiedValue[i])
							{
								return true;
							}
						}
						result = false;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Returns true when there is no error. ErrorCheckResult is raised on every path. Earlier
		/// errors are cleared first, so each call starts from an empty error list.
		/// </summary>
		public bool ErrorCheck()
		{
			this.ClearErrorItem();
			ErrorCheckingEventArgs errorCheckingEventArgs = new ErrorCheckingEventArgs();
			IInputError.ErrorCheckingEventHandler errorCheckingEventHandler = this.ErrorChecking;
			if (errorCheckingEventHandler != null)
				errorCheckingEventHandler(this, errorCheckingEventArgs);
			bool result;
			// A handler that sets Cancel skips every check, and the control passes.
			if (errorCheckingEventArgs.Cancel)
			{
				IInputError.ErrorCheckResultEventHandler errorCheckResultEvent = this.ErrorCheckResult;
				if (errorCheckResultEvent != null)
					errorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
				result = true;
			}
			else
			{
				// When a selection is not required and nothing is selected, the control passes
				// without calling MyErrorCheck or raising ErrorChecked. The == binds tighter than
				// &, so this reads as !_isMustSelect & (SelectedIndex == -1).
				if (!this._isMustSelect & base.SelectedIndex == -1)
				{
					IInputError.ErrorCheckResultEventHandler errorCheckResultEvent = this.ErrorCheckResult;
					if (errorCheckResultEvent != null)
						errorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
					result = true;
				}
				else
				{
					// MyErrorCheck fails only for a required selection with nothing selected, and
					// it has already set the provider text by that point.
					if (!this.MyErrorCheck())
					{
						IInputError.ErrorCheckResultEventHandler errorCheckResultEvent = this.ErrorCheckResult;
						if (errorCheckResultEvent != null)
							errorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
						result = false;
					}
					else
					{
						ErrorCheckedEventArgs errorCheckedEventArgs = new ErrorCheckedEventArgs();
						IInputError.ErrorCheckedEventHandler errorCheckedEventHandler = this.ErrorChecked;
						if (errorCheckedEventHandler != null)
							errorCheckedEventHandler(this, errorCheckedEventArgs);
						foreach (string text in errorCheckedEventArgs.ErrorMessage)
							this._errorInfo.AddError(text);
						IInputError.ErrorCheckResultEventHandler errorCheckResultEvent = this.ErrorCheckResult;
						if (errorCheckResultEvent != null)
							errorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
						// Messages added by ErrorChecked handlers turn a passing built-in check
						// into a failure.
						if (errorCheckedEventArgs.ErrorMessage.Count > 0)
						{
							// Shows the built-in and handler messages together by reading the
							// collected error info through its indexer with a line-break argument.
							this.MyForm().MyErrProvider.SetError(this, this._errorInfo["\r\n"], this._errorProviderSetting);
							result = false;
						}
						else
							result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Replaces _errorInfo with a new object rather than emptying it, so a reference taken
		/// earlier from ErrorInfo keeps the old messages. The error provider text is set to empty.
		/// </summary>
		public void ClearErrorItem()
		{
			this._errorInfo = new InputErrorInfo();
			this.MyForm().MyErrProvider.SetError(this, "");
		}

		/// <summary>
		/// Errors are cleared before ControlClearing runs, so they are cleared even when a handler
		/// cancels. A cancel also skips ControlCleared. With IsControlClear false, the selection is
		/// left as it is but ControlCleared still fires. The saved selection is not reset here, so
		/// UserModified may report true afterwards.
		/// </summary>
		public void ControlClear()
		{
			this.ClearErrorItem();
			ControlClearingEventArgs controlClearingEventArgs = new ControlClearingEventArgs();
			IControlClear.ControlClearingEventHandler controlClearingEventHandler = this.ControlClearing;
			if (controlClearingEventHandler != null)
				controlClearingEventHandler(this, controlClearingEventArgs);
			if (!controlClearingEventArgs.Cancel)
			{
				if (this.IsControlClear)
				{
					var clearValue = this.ClearValue;
					if (clearValue != ClearValueMode.SelectTop)
					{
						if (clearValue == ClearValueMode.UnSelect)
						{
							base.ClearSelected();
						}
					}
					else
					{
						// SelectTop on an empty list leaves everything unchanged.
						if (base.Items.Count > 0)
						{
							base.SelectedIndex = 0;
						}
					}
				}
				ControlClearedEventArgs controlClearedEventArgs = new ControlClearedEventArgs();
				IControlClear.ControlClearedEventHandler controlClearedEventHandler = this.ControlCleared;
				if (controlClearedEventHandler != null)
				{
					controlClearedEventHandler(this, controlClearedEventArgs);
				}
			}
		}

		/// <summary>
		/// Saves the selected indices in the order SelectedIndices gives them. UserModified
		/// compares in that same order. Call this after loading or saving so that later changes
		/// count as modified.
		/// </summary>
		public void UserModifiedReset()
		{
			this._modifiedValue = new List<int>();
			int num = checked(base.SelectedIndices.Count - 1);
			for (int i = 0; i <= num; i++)
			{
				this._modifiedValue.Add(base.SelectedIndices[i]);
			}
		}

    public bool IsValueMember(object key)
    {
      return this.GetValueMemberIndex(key) != -1;
    }

    /// <summary>
    /// Returns -1 when there is no DataSource or no items. Otherwise it finds the property named by
    /// ValueMember on the first item's type and uses it for every item. It returns the index of the
    /// first item whose value Equals the key. For Ids 5, 7 and 9, a key of 7 gives 1. The key must
    /// have the same boxed type as the value: an int 7 does not Equal a long 7.
    /// </summary>
    public int GetValueMemberIndex(object key)
    {
      var flag = (this.DataSource == null || this.Items.Count == 0);
      int result;
      if (flag)
      {
        result = -1;
      }
      else
      {
        PropertyInfo pi = this.Items[0].GetType().GetProperty(this.ValueMember);
        // The query is deferred, so Count and First each run it again. IndexOf returns the first
        // equal item, so duplicate items map to the earlier index.
        IEnumerable<int> source = from x in this.Items.Cast<object>() 
                                  where pi.GetValue(x, null).Equals(key) 
                                  select this.Items.IndexOf(x);

        if (source.Count<int>() == 0)
        {
          result = -1;
        }
        else
        {
          result = source.First<int>();
        }
      }
      return result;
    }

    /// <summary>
    /// Returns null when no item's ValueMember value matches the key.
    /// </summary>
    public object GetValueMemberItem(object key)
		{
      int valueMemberIndex = this.GetValueMemberIndex(key);
			object result;
			if (valueMemberIndex == -1)
			{
				result = null;
			}
			else
			{
        result = this.Items[valueMemberIndex];
			}
			return result;
		}

		/// <summary>
		/// Returns an empty string when there is no match. Otherwise it reads the DisplayMember
		/// property and casts the value to string.
		/// </summary>
		public string GetValueMemberDisplayMember(object key)
		{
      int valueMemberIndex = this.GetValueMemberIndex(key);
			string result;
			if (valueMemberIndex == -1)
			{
				result = "";
			}
			else
			{
        result = (string)SharedReflection.GetProperty(this.Items[valueMemberIndex], this.DisplayMember);
			}
			return result;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!this.DesignMode)
			{
				// Cleared on every key press, so a leftover flag from an earlier move cannot
				// suppress a later validation check.
				this._isCancelValidateCheck = false;
				if (SharedControl.IsKeyPressEnterOrTabKey(e))
				{
					// Marking the key handled stops the ListBox from acting on Enter or Tab
					// itself. A failed check returns here without calling base.OnKeyPress.
					e.Handled = true;
					if (this.ErrorCheckByControl())
					{
						KeyPressEnterEventArgs keyPressEnterEventArgs = new KeyPressEnterEventArgs();
						IInputControl.KeyPressEnterEventHandler keyPressEnterEvent = this.KeyPressEnter;
						if (keyPressEnterEvent != null)
							keyPressEnterEvent(this, keyPressEnterEventArgs);
						if (this._myControlSetting.IsMoveEnterKey)
						{
							if (!keyPressEnterEventArgs.MoveCancel)
							{
								// Focus is about to leave, which raises Validating. The flag makes
								// OnValidating skip a second run of the check that just passed.
								this._isCancelValidateCheck = true;
								// Holding Shift gives forward = false, so Shift+Enter or Shift+Tab
								// moves to the previous control.
								bool shiftKeyDown = !MyProject.Computer.Keyboard.ShiftKeyDown;
								this.FindForm().SelectNextControl(this, shiftKeyDown, true, true, true);
							}
							// Runs even when a handler set MoveCancel; only the focus move is
							// skipped.
							SharedControl.EnterKeyMoveClick(this.FindForm());
							return;
						}
					}
					else
					{
						return;
					}
				}
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// The check's result is ignored and e.Cancel is not set here, so focus can still leave
		/// when there is an error. The finally block clears the flag even if a check or handler
		/// throws.
		/// </summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			try
			{
				if (!this.DesignMode && this._isErrorCheckValidate && !SharedControl.GetSuspendCheckValidate(this) && !this._isCancelValidateCheck)
				{
					this.ErrorCheckByControl();
				}
				base.OnValidating(e);
			}
			finally
			{
				this._isCancelValidateCheck = false;
			}
		}

		/// <summary>
		/// Marking Tab as an input key stops Windows Forms from moving focus with it, so Tab
		/// reaches OnKeyPress and follows the Enter path. With IsControlTabKey false, normal tab
		/// navigation applies.
		/// </summary>
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			if (!this.DesignMode && this._isControlTabKey && e.KeyCode == Keys.Tab)
			{
				e.IsInputKey = true;
			}
			base.OnPreviewKeyDown(e);
		}

		/// <summary>
		/// The message text comes from the owning form's message set.
		/// </summary>
		private bool MyErrorCheck()
		{
			bool result;
			if (this._isMustSelect && base.SelectedIndex == -1)
			{
				this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgMustSelect);
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Adds to the existing messages, then shows all of them so far, not only the new one.
		/// </summary>
		private void SetErrorItem(string errMsg)
		{
			this._errorInfo.AddError(errMsg);
			this.MyForm().MyErrProvider.SetError(this, this._errorInfo["\r\n"], this._errorProviderSetting);
		}

		private FormExBase MyForm()
		{
			return (FormExBase)this.FindForm();
		}

		private bool ErrorCheckByControl()
		{
			bool result;
			// In both NoCheck and UserCallOnly modes, Enter, Tab and Validating report success
			// without checking. Only other modes run ErrorCheck from the keyboard or from
			// validation.
			if (this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck || this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly)
			{
				result = true;
			}
			else
			{
				if (!this.ErrorCheck())
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		private InputControlSetting _myControlSetting;

		private List<LinkControlSetteing> _linkControl;

		private bool _isControlTabKey;

		private bool _isErrorCheckValidate;

		private InputErrorInfo _errorInfo;

		private InputErrorProviderSetting _errorProviderSetting;

		private InputErrorSetting _errorSetting;

		private bool _isMustSelect;

		private bool _isControlClear;

    /// <summary>
    /// SelectTop selects index 0 when there are items; UnSelect clears all selections.
    /// </summary>
    public enum ClearValueMode
    {
      SelectTop,
      UnSelect
    }

    private ClearValueMode _clearValue;
    /// <summary>
    /// The selection saved by UserModifiedReset, holding indices in SelectedIndices order.
    /// </summary>
    private List<int> _modifiedValue;
    /// <summary>
    /// Set only when an Enter or Tab key press has passed the check and moved focus. Cleared by the
    /// next key press or at the end of OnValidating.
    /// </summary>
    private bool _isCancelValidateCheck;
  }
}
