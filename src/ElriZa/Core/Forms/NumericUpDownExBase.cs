/*
 * Extends the standard NumericUpDown with form-level input checking, Enter/Tab focus movement,
 * clearing to a preset value and modified-state tracking. Key presses flow through OnKeyPress.
 * There Enter or Tab runs ErrorCheckByControl, raises KeyPressEnter and may move focus to the next
 * control. OnValidating runs the same check when focus leaves, unless the Enter path has just run
 * it; the two share the _isCancelValidateCheck flag. Errors collect in _errorInfo and are shown
 * through the parent FormExBase's error provider, so the control must sit on such a form.
 * ControlClear and UserModifiedReset let the host reset the value and the baseline that
 * UserModified compares against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Utility;
using Norroto.ElriZa.Core.My;
using System.Drawing;
using Norroto.ElriZa.Core.EnumType;
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Forms
{

    /// <summary>
    /// Winformの標準NumericUpDownの機能を拡張するためのクラスです。
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class NumericUpDownExBase
        : NumericUpDown, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl
    {

        #region "　変数、コレクション"

        /// <summary>
        /// Backing delegates for the hand-written add/remove accessors below. Each stays null until
        /// a handler is added, which is why every raise site checks for null before invoking.
        /// </summary>
        private ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent;
        private ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChangedEvent;
        private IInputError.ErrorCheckingEventHandler ErrorCheckingEvent;
        private IInputError.ErrorCheckedEventHandler ErrorCheckedEvent;
        private IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent;
        private IInputControl.KeyPressEnterEventHandler KeyPressEnterEvent;
        private IControlClear.ControlClearingEventHandler ControlClearingEvent;
        private IControlClear.ControlClearedEventHandler ControlClearedEvent;

        // 独自プロパティ
        private bool _isSelectAll = true;
        /// <summary>
        /// The setting objects below are created once and exposed through get-only properties, so
        /// the designer fills them in place through DesignerSerializationVisibility.Content rather
        /// than replacing them.
        /// </summary>
        private InputControlSetting _myControlSetting = new InputControlSetting();
        private List<LinkControlSetteing> _linkControl = new List<LinkControlSetteing>();
        private bool _isControlTabKey = true;
        private bool _isErrorCheckValidate = true;

        /// <summary>
        /// Holds the messages from the current check; ClearErrorItem swaps in a new instance, so a
        /// reference taken from ErrorInfo before a check keeps the old messages.
        /// </summary>
        private InputErrorInfo _errorInfo = new InputErrorInfo();
        private InputErrorProviderSetting _errorProviderSetting = new InputErrorProviderSetting();
        private InputErrorSetting _errorSetting = new InputErrorSetting();

        // コントロール初期化用
        private bool _isControlClear = true;
        /// <summary>
        /// Value written by ControlClear when IsControlClear is true.
        /// </summary>
        private decimal _clearValue = decimal.Zero;

        // 入力状態保持用
        private decimal _modifiedValue = decimal.Zero;

        // 入力チェック時のValidateチェックを行わないフラグ
        private bool _isCancelValidateCheck = false;

        #endregion

        #region "プロパティ定義"

        // 連動情報設定
        [Browsable(true)]
        [Category("Extend - 動作")]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<LinkControlSetteing> LinkControl
        {
            get
            {
                // Returns the live list, so the designer and callers add link settings directly to
                // it.
                return _linkControl;
            }
        }

        // ILinkControlのイベントとコールメソッド
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged
        {
            // Delegate.Combine appends the handler, and Delegate.Remove drops its last occurrence;
            // adding the same handler twice makes it run twice.
            add { EnabledAnyChangedEvent = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Combine(EnabledAnyChangedEvent, value); }
            remove { EnabledAnyChangedEvent = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Remove(EnabledAnyChangedEvent, value); }
        }
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged
        {
            add { VisibleAnyChangedEvent = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Combine(VisibleAnyChangedEvent, value); }
            remove { VisibleAnyChangedEvent = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Remove(VisibleAnyChangedEvent, value); }
        }

        /// <summary>
        /// コントロールのEnabledプロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // This hides Control.Enabled with new, so only assignments made through a
                // NumericUpDownExBase-typed reference raise EnabledAnyChanged; setting Enabled
                // through a Control reference changes the state silently.
                base.Enabled = value;
                OnEnabledAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// コントロールのVisibleプロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // Like Enabled, only raises VisibleAnyChanged when set through this type, not
                // through a base-class reference.
                base.Visible = value;
                OnVisibleAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Enabledのいずれかのプロパティが変更された際にイベントが発生します。
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // Suppressed at design time, so linked controls are not toggled while the form is
            // edited in the designer.
            if (!this.DesignMode)
            {
                // Copying the delegate to a local before the null test means a handler removed
                // between the test and the call cannot cause a null invocation.
                ILinkControl.EnabledAnyChangedEventHandler handler = EnabledAnyChangedEvent;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }
        /// <summary>
        /// Explicit interface forwarder so code holding only an ILinkControl can raise the event
        /// through the virtual method.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }

        /// <summary>
        /// Visibleのいずれかのプロパティが変更された際にイベントが発生します。
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (!this.DesignMode)
            {
                ILinkControl.VisibleAnyChangedEventHandler handler = VisibleAnyChangedEvent;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }

        // IInputErrorのイベントとコールメソッド
        public event IInputError.ErrorCheckingEventHandler ErrorChecking
        {

            add { ErrorCheckingEvent = (IInputError.ErrorCheckingEventHandler)System.Delegate.Combine(ErrorCheckingEvent, value); }
            remove { ErrorCheckingEvent = (IInputError.ErrorCheckingEventHandler)System.Delegate.Remove(ErrorCheckingEvent, value); }
        }
        public event IInputError.ErrorCheckedEventHandler ErrorChecked
        {

            add { ErrorCheckedEvent = (IInputError.ErrorCheckedEventHandler)System.Delegate.Combine(ErrorCheckedEvent, value); }
            remove { ErrorCheckedEvent = (IInputError.ErrorCheckedEventHandler)System.Delegate.Remove(ErrorCheckedEvent, value); }
        }

        public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult
        {

            add { ErrorCheckResultEvent = (IInputError.ErrorCheckResultEventHandler)System.Delegate.Combine(ErrorCheckResultEvent, value); }
            remove { ErrorCheckResultEvent = (IInputError.ErrorCheckResultEventHandler)System.Delegate.Remove(ErrorCheckResultEvent, value); }
        }

        // IInputControlのイベントとコールメソッド
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter
        {

            add { KeyPressEnterEvent = (IInputControl.KeyPressEnterEventHandler)System.Delegate.Combine(KeyPressEnterEvent, value); }
            remove { KeyPressEnterEvent = (IInputControl.KeyPressEnterEventHandler)System.Delegate.Remove(KeyPressEnterEvent, value); }
        }

        // IControlClearのイベントとコールメソッド
        public event IControlClear.ControlClearingEventHandler ControlClearing
        {

            add { ControlClearingEvent = (IControlClear.ControlClearingEventHandler)System.Delegate.Combine(ControlClearingEvent, value); }
            remove { ControlClearingEvent = (IControlClear.ControlClearingEventHandler)System.Delegate.Remove(ControlClearingEvent, value); }
        }

        public event IControlClear.ControlClearedEventHandler ControlCleared
        {

            add { ControlClearedEvent = (IControlClear.ControlClearedEventHandler)System.Delegate.Combine(ControlClearedEvent, value); }
            remove { ControlClearedEvent = (IControlClear.ControlClearedEventHandler)System.Delegate.Remove(ControlClearedEvent, value); }
        }

        // 独自プロパティ
        [Browsable(true)]
        [Category("Extend - 動作")]
        [Description("フォーカスを取得した時にテキストを選択状態にする場合はTrueを設定してください。")]
        [DefaultValue(true)]
        public bool IsSelectAll
        {
            get
            {
                return _isSelectAll;
            }
            set
            {
                _isSelectAll = value;
            }
        }

        [Browsable(true)]
        [Category("Extend - 動作")]
        [Description("入力関連のコントロール全般での共通設定を行います。")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputControlSetting ControlSetting
        {
            get
            {
                // Get-only; the IsMoveEnterKey flag of this object decides in OnKeyPress whether
                // Enter/Tab moves focus.
                return _myControlSetting;
            }
        }

        [Browsable(true)]
        [Category("Extend - 動作")]
        [Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。")]
        [DefaultValue(true)]
        bool IInputControl.IsControlTabKey
        {
            // Implemented explicitly, so callers must cast to IInputControl to read or change it;
            // OnPreviewKeyDown reads the backing field.
            get
            {
                return _isControlTabKey;
            }
            set
            {
                _isControlTabKey = value;
            }
        }

        [Browsable(true)]
        [Category("Extend - 動作")]
        [Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。")]
        [DefaultValue(true)]
        public virtual bool IsErrorCheckValidate
        {
            get
            {
                // Read only by OnValidating; when false, leaving the control shows no error,
                // though Enter/Tab still checks.
                return _isErrorCheckValidate;
            }
            set
            {
                _isErrorCheckValidate = value;
            }
        }

        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            get
            {
                return _errorInfo;
            }
        }

        [Browsable(true)]
        [Category("Extend - エラーチェック")]
        [Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get
            {
                return _errorProviderSetting;
            }
        }

        [Browsable(true)]
        [Category("Extend - エラーチェック")]
        [Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputErrorSetting ErrorSetting
        {
            get
            {
                return _errorSetting;
            }
        }

        [Browsable(true)]
        [Category("Extend - 初期化")]
        [Description("自動でクリア処理を行う場合はTrueを設定します。")]
        [DefaultValue(true)]
        public bool IsControlClear
        {
            get
            {
                return _isControlClear;
            }
            set
            {
                _isControlClear = value;
            }
        }

        [Browsable(true)]
        [Category("Extend - 初期化")]
        [Description("自動でクリア処理が行われた場合に設定される数値です")]
        [DefaultValue(0f)]
        public decimal ClearValue
        {
            get
            {
                return _clearValue;
            }
            set
            {
                _clearValue = value;
            }
        }

        [Browsable(false)]
        public bool UserModified
        {
            get
            {
                // A disabled or hidden control never counts as modified, whatever its value.
                if (!this.Enabled || !this.Visible)
                {
                    return false;
                }
                else
                {
                    // Compares against the snapshot taken by UserModifiedReset. The snapshot
                    // starts at zero, so Value 5 with no reset yet reports true, and Value 0
                    // reports false.
                    if (this.Value == _modifiedValue)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        #endregion

        #region "コントロールチェック"

        /// <summary>
        /// コントロールの値をチェックし、NGの場合にはエラープロバイダにエラーメッセージを設定してFalseを返却します。
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool ErrorCheck()
        {
            // Old messages are removed first, so a check that passes or is skipped always leaves
            // the provider empty.
            ClearErrorItem();

            // When the shared helper says no check is needed, this returns true before any event
            // fires, so ErrorCheckResult is not raised on this path.
            if (!SharedControl.IsNeedControlAutoCheck(this, this.ErrorSetting, this.ReadOnly))
            {
                // エラーチェック不要の場合
                return true;
            }

            // コードのみのエラーチェック開始時
            ErrorCheckingEventArgs ErrorCheckingArgs = new ErrorCheckingEventArgs();
            // Handlers can set Cancel to skip all checks; the control then counts as valid and
            // ErrorCheckResult still fires.
            if (ErrorCheckingEvent != null) { ErrorCheckingEvent(this, ErrorCheckingArgs); }
            if (ErrorCheckingArgs.Cancel)
            {
                if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this)); }
                return true;
            }

            // デフォルトのチェック
            if (!MyErrorCheck())
            {
                if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this)); }
                return false;
            }

            // 独自チェック
            ErrorCheckedEventArgs ErrorCheckedArgs = new ErrorCheckedEventArgs();
            // Handlers report extra errors by adding strings to ErrorMessage; any entry makes the
            // check fail.
            if (ErrorCheckedEvent != null) { ErrorCheckedEvent(this, ErrorCheckedArgs); }
            // ErrorCheckResult fires after the custom messages are added to _errorInfo, so
            // listeners see those messages.
            if (ErrorCheckedArgs.ErrorMessage.Count > 0)
            {
                // カスタムメッセージによりエラーの場合
                foreach (string error in ErrorCheckedArgs.ErrorMessage)
                {
                    _errorInfo.AddError(error);
                }

                // Re-sets the provider with all collected messages, as SetErrorItem does for
                // built-in errors.
                MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], this._errorProviderSetting);
                if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this)); }
                return false;
            }

            if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this)); }
            return true;
        }

        /// <summary>
        /// エラープロバイダの表示を削除します。
        /// </summary>
        /// <remarks></remarks>
        public void ClearErrorItem()
        {
            // A new instance replaces the old one rather than emptying it, so messages from
            // earlier checks never carry over.
            _errorInfo = new InputErrorInfo();
            // MyForm casts the parent form, so this call fails when the control is not on a
            // FormExBase or not on any form.
            MyForm().MyErrProvider.SetError(this, "");
        }

        #endregion

        #region "初期化"

        /// <summary>
        /// コントロールの初期化処理を実行します。
        /// </summary>
        /// <remarks></remarks>
        public void ControlClear()
        {
            // Errors are cleared even when a ControlClearing handler cancels the reset.
            ClearErrorItem();

            ControlClearingEventArgs ControlClearingEventArgs = new ControlClearingEventArgs();
            if (ControlClearingEvent != null) { ControlClearingEvent(this, ControlClearingEventArgs); }
            if (!ControlClearingEventArgs.Cancel)
            {
                if (this.IsControlClear)
                {
                    // The NumericUpDown Value setter throws ArgumentOutOfRangeException when
                    // ClearValue lies outside Minimum..Maximum, so the two must be kept
                    // consistent.
                    Value = ClearValue;
                }

                ControlClearedEventArgs ControlClearedEventArgs = new ControlClearedEventArgs();
                // ControlCleared fires whenever clearing was not cancelled, including when
                // IsControlClear is false and the value was left as it was.
                if (ControlClearedEvent != null) { ControlClearedEvent(this, ControlClearedEventArgs); }
            }
        }

        /// <summary>
        /// ユーザー入力状態をリセットします。
        /// </summary>
        public void UserModifiedReset()
        {
            // Takes the current value as the new baseline for UserModified; call it after loading
            // data so loaded values do not count as user input.
            _modifiedValue = this.Value;
        }
        #endregion

        #region "各種イベント処理実装部"

        /// <summary>
        /// Handles each typed character: the length limit comes first, then key filtering, then the
        /// Enter/Tab path. The early returns skip base.OnKeyPress, so a blocked key never reaches
        /// the standard handling.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The flag is reset on every key so that a skip set by an earlier Enter cannot
            // suppress a later Validating check.
            if (!this.DesignMode)
            {
                // OnValidatingイベント側でValidateチェックを実行しないように調整
                _isCancelValidateCheck = false;

                // SJisでの最大文字数即時チェック処理
                if (SharedControl.MaxLengthSJisKeyPress(this.Text, this.MyMaxLength, this.MyTextBox.SelectedText, e, true))
                {
                    // エラーが発生しているのでキー入力を閉じる
                    return;
                }

                // 入力された文字が制御対象かをチェックし、対象となる文字列の場合には入力を受け付けない
                if (ErrorCheckKeyPress(e))
                {
                    e.Handled = true;
                    return;
                }

                // Tab reaches this point only because OnPreviewKeyDown marks it as an input key.
                if (SharedControl.IsKeyPressEnterOrTabKey(e))
                {
                    // Setting Handled stops the character from being inserted or beeped, even when
                    // the check below fails.
                    e.Handled = true;

                    // ENTERキーによる遷移チェック
                    if (!ErrorCheckByControl())
                    {
                        return;
                    }

                    // 利用者での個別遷移イベント向け
                    KeyPressEnterEventArgs KeyPressEnterEventArgs = new KeyPressEnterEventArgs();
                    if (KeyPressEnterEvent != null) { KeyPressEnterEvent(this, KeyPressEnterEventArgs); }

                    // When IsMoveEnterKey is false the key is still marked handled and falls
                    // through to base.OnKeyPress, leaving focus where it is.
                    if (this._myControlSetting.IsMoveEnterKey == true)
                    {
                        if (KeyPressEnterEventArgs.MoveCancel == false)
                        {
                            // KeydownでのErrorCheckチェック用。当該イベント実行中にValidatingイベントが発火するため回避
                            _isCancelValidateCheck = true;

                            // Moves backward when Shift is held and forward otherwise, wrapping at
                            // the ends and only to tab stops.
                            this.FindForm().SelectNextControl(this, !MyProject.Computer.Keyboard.ShiftKeyDown, true, true, true);
                        }

                        // Called even when a handler set MoveCancel, so the form-level follow-up
                        // after an Enter still happens.
                        SharedControl.EnterKeyMoveClick(this.FindForm());
                        return;
                    }
                }
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Runs the error check when focus leaves, except in design mode, when IsErrorCheckValidate
        /// is off, when the shared helper suspends validation for this control, or right after an
        /// Enter-driven move.
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // エラーチェック Validatingイベント
                if (!this.DesignMode)
                {
                    if (_isErrorCheckValidate && !SharedControl.GetSuspendCheckValidate(this) && !_isCancelValidateCheck)
                    {
                        // The result does not set e.Cancel, so a failing value shows its error but
                        // focus can still leave.
                        ErrorCheckByControl();
                    }
                }
                // The finally below clears the skip flag even if a Validating handler throws, so
                // the next focus change is checked again.
                base.OnValidating(e);
            }
            finally
            {
                // OnKeyPressでの遷移時の抑止を解除
                _isCancelValidateCheck = false;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // 文字を選択状態にする処理
            if (!this.DesignMode)
            {
                if (_isSelectAll == true)
                {
                    // Selecting the whole text on entry lets the user type over the value instead
                    // of editing it.
                    MyTextBox.SelectAll();
                }
            }

            base.OnEnter(e);
        }

        // TABキーを独自で制御する場合にはTrueを設定し、ここで利用者側にキーを渡すようにする
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (!this.DesignMode)
            {
                // Marking Tab as an input key keeps it from being used for focus navigation and
                // delivers it as a key press, so OnKeyPress can handle it like Enter.
                if (_isControlTabKey == true)
                {
                    if (e.KeyCode == Keys.Tab)
                    {
                        e.IsInputKey = true;
                    }
                }
            }

            base.OnPreviewKeyDown(e);
        }

        #endregion

        #region "内部処理"

        /// <summary>
        /// コントロールキーチェック
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool ErrorCheckKeyPress(KeyPressEventArgs e)
        {
            // コントロールキーの場合
            if (SharedControl.IsKeyPressSystemKey(e))
            {
                return false;
            }

            // 数値以外の入力はNumericUpDownが標準で制御済み
            return false;
        }

        /// <summary>
        /// 個別のエラーチェックを行います。
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool MyErrorCheck()
        {
            // Checks run on the displayed Text rather than Value, since Value may still hold the
            // last accepted number while the text holds the typed one.
            string sTmp = this.Text;

            // 必須チェック
            if (sTmp.Length == 0)
            {
                // An empty box fails as missing input before the numeric and range checks.
                SetErrorItem(MyForm().MyErrMessage.ErrMsgMustInput);
                return false;
            }

            // 数値型チェック
            if (!SharedCheck.IsNumeric(sTmp, true, Int32.MaxValue, Int32.MaxValue))
            {
                string sErrMsg = MyForm().MyErrMessage.ErrMsgNumericOnly;
                // The message placeholders are filled with the integer digit count, the number of
                // decimal places, and a phrase saying whether a minus sign is allowed, which
                // depends on Minimum being negative.
                sErrMsg = sErrMsg.Replace("$param1$", this.MaxNumericSeisu.ToString());
                sErrMsg = sErrMsg.Replace("$param2$", this.DecimalPlaces.ToString());
                if (this.IsNumericMinus)
                {
                    sErrMsg = sErrMsg.Replace("$param3$", "入力可能");
                }
                else
                {
                    sErrMsg = sErrMsg.Replace("$param3$", "入力不可");
                }

                SetErrorItem(sErrMsg);
                return false;
            }

            // 最大最小値チェック
            decimal nNum = decimal.Parse(sTmp);
            // With Minimum 0 and Maximum 100, text "150" parses to 150, which exceeds Maximum, so
            // the message is filled as 0 以上 and 100 以下.
            if ((this.Minimum > nNum) || (this.Maximum < nNum))
            {
                string sErrMsg = MyForm().MyErrMessage.ErrMsgRangeW;
                sErrMsg = sErrMsg.Replace("$param1$", this.Minimum.ToString());
                sErrMsg = sErrMsg.Replace("$param2$", "以上");
                sErrMsg = sErrMsg.Replace("$param3$", this.Maximum.ToString());
                sErrMsg = sErrMsg.Replace("$param4$", "以下");
                SetErrorItem(sErrMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 親フォーム関連処理
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private FormExBase MyForm()
        {
            // FindForm returns null off a form, and the cast throws InvalidCastException for any
            // form not derived from FormExBase; every error-provider call here depends on this.
            return (FormExBase)this.FindForm();
        }

        /// <summary>
        /// エラー設定
        /// </summary>
        /// <param name="errMsg"></param>
        /// <remarks></remarks>
        private void SetErrorItem(string errMsg)
        {
            // Messages accumulate until ClearErrorItem runs, so the provider shows every error
            // raised during one check.
            _errorInfo.AddError(errMsg);
            MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], this._errorProviderSetting);
        }

        private void EnterKeyWaitActionStart()
        {
        }

        private void EnterKeyWaitActionEnd()
        {
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        /// <returns>入力エラーの場合にはFalse</returns>
        private bool ErrorCheckByControl()
        {
            // NoCheck and UserCallOnly mean automatic checks on Enter and leave are skipped and
            // the control counts as valid; ErrorCheck can still be called directly.
            if (this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck || this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly)
            {
                // エラーチェック不要の場合
            }
            else
            {
                if (!ErrorCheck())
                {
                    // エラーの場合
                    // 文字を選択状態にする処理
                    MyTextBox.SelectAll();

                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// コントロールにあるTextBoxを取得する
        /// </summary>
        protected TextBox MyTextBox
        {
            get
            {
                // NumericUpDown hosts its edit box as a TextBox-derived child; First throws if
                // none is present.
                return this.Controls.OfType<TextBox>().Select(x => x).First();
            }
        }

        /// <summary>
        /// 足りない文字まで結合してチェック
        /// アプリでのみチェックしているため入力後の文字で見ること
        /// </summary>
        /// <returns></returns>
        protected int MyMaxLength
        {
            // Counts the widest text the limits allow: one for a minus sign when Minimum is
            // negative, decimal places plus one for the point, and the longer integer part of
            // Minimum and Maximum. With Minimum -100, Maximum 9999.99 and DecimalPlaces 2 this
            // gives 1 + 3 + 4 = 8, the length of "-9999.99".
            get
            {
                int maxLength = 0;

                // マイナス記号
                if(Minimum < 0)
                {
                    maxLength++;
                }

                // 小数部
                if (DecimalPlaces > 0)
                {
                    maxLength += (DecimalPlaces + 1);
                }

                // 整数部
                int maxSeisu = 0;
                List<string> chkMaxLength = new List<string>();
                // The minus sign is stripped so that only digits count; the sign has already been
                // counted above.
                chkMaxLength.Add(Minimum.ToString().Replace("-", ""));
                chkMaxLength.Add(Maximum.ToString().Replace("-", ""));

                foreach (string num in chkMaxLength)
                {
                    string strNum = num;
                    // Only the digits before '.' are kept, so 9999.99 counts as 4 digits.
                    if (strNum.IndexOf('.') != -1)
                    {
                        strNum = strNum.Substring(0, strNum.IndexOf('.'));
                    }
                    if (strNum.Length > maxSeisu)
                    {
                        maxSeisu = strNum.Length;
                    }
                }
                maxLength += maxSeisu;

                return maxLength;
            }
        }

        protected bool IsNumericMinus
        {
            get
            {
                // A negative Minimum is the only condition that allows minus input; it feeds the
                // minus-sign count in MyMaxLength and the numeric error message.
                if (Minimum < 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        protected int MaxNumericSeisu
        {
            get
            {
                // Same integer-digit count as in MyMaxLength without the sign and decimal parts.
                // With Minimum -100 and Maximum 9999.99 it returns 4; with both at 0 it returns 1.
                int maxSeisu = 0;
                List<string> chkMaxLength = new List<string>();
                chkMaxLength.Add(Minimum.ToString().Replace("-", ""));
                chkMaxLength.Add(Maximum.ToString().Replace("-", ""));

                foreach (string num in chkMaxLength)
                {
                    string strNum = num;
                    if (strNum.IndexOf('.') != -1)
                    {
                        strNum = strNum.Substring(0, strNum.IndexOf('.'));
                    }
                    if (strNum.Length > maxSeisu)
                    {
                        maxSeisu = strNum.Length;
                    }
                }

                return maxSeisu;
            }
        }

    }
}
