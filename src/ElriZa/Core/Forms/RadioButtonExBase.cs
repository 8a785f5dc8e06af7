/*
 * Extends a WinForms radio button with key-driven focus movement, error checking, clearing, change
 * tracking and link notifications. Enter and Tab presses, as recognized by SharedControl, run the
 * control's own error check, raise KeyPressEnter and can move focus. Validating runs the same
 * check unless the key handler has just moved focus, which it signals through
 * _isCancelValidateCheck. ErrorCheck chains the ErrorChecking, class-level and ErrorChecked
 * stages, then reports errors through the owning FormExBase's error provider, so the control must
 * sit on such a form. UserModifiedReset stores a baseline that UserModified compares Checked
 * against, and ControlClear resets errors and optionally Checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms
{
    [ToolboxBitmap(typeof(RadioButton))]
    public class RadioButtonExBase : RadioButton, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl
    {
        //イベントを呼び出し元に渡すベントを定義する

        #region ILinkControlのイベント定義
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;
        #endregion
        #region IErrorCheckのイベント定義
        /// <summary>
        /// ErrorCheck raises these in order: ErrorChecking before any check and able to cancel it,
        /// ErrorChecked after the class-level check to collect caller errors, and ErrorCheckResult
        /// once on every return path.
        /// </summary>
        public event IInputError.ErrorCheckingEventHandler ErrorChecking;
        public event IInputError.ErrorCheckedEventHandler ErrorChecked;
        public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult;
        #endregion
        #region IInputControlのイベント定義
        /// <summary>
        /// Raised from OnKeyPress only after the control's own error check passes; a handler can
        /// set MoveCancel to keep focus on this control.
        /// </summary>
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter;
        #endregion
        #region IControlClearのイベント定義
        /// <summary>
        /// Both come from ControlClear; setting Cancel in ControlClearing skips the reset of
        /// Checked and suppresses ControlCleared.
        /// </summary>
        public event IControlClear.ControlClearingEventHandler ControlClearing;
        public event IControlClear.ControlClearedEventHandler ControlCleared;
        #endregion

        #region コントロール独自プロパティ

        private InputControlSetting _myControlSetting;
        /// <summary>
        /// Exposed without a setter but mutable; with Content serialization the designer writes the
        /// list's items instead of assigning a new list.
        /// </summary>
        private List<LinkControlSetteing> _linkControl;
        private bool _isControlTabKey;
        private bool _isErrorCheckValidate;
        /// <summary>
        /// ClearErrorItem replaces this with a new instance on every check, so a reference taken
        /// from ErrorInfo earlier does not see later errors.
        /// </summary>
        private InputErrorInfo _errorInfo;
        private InputErrorProviderSetting _errorProviderSetting;
        private InputErrorSetting _errorSetting;
        private bool _isControlClear;
        private bool _clearValue;

        public enum BindModeList { SingleBind, GroupKeyBind };
        private BindModeList _bindMode;
        private string _bindKey;
        /// <summary>
        /// Checked state captured by UserModifiedReset; it starts false, so a control that is
        /// checked before the first reset already reads as modified.
        /// </summary>
        private bool _modifiedValue;

        #endregion

        /// <summary>
        /// Lets one key-driven focus move suppress the duplicate check in the Validating that the
        /// move causes; it lives for a single validation at most.
        /// </summary>
        private bool _isCancelValidateCheck;

        public RadioButtonExBase() 
        {
            _myControlSetting = new InputControlSetting();
            _linkControl = new List<LinkControlSetteing>();
            _isControlTabKey = true;
            _isErrorCheckValidate = true;
            _errorInfo = new InputErrorInfo();
            _errorProviderSetting = new InputErrorProviderSetting();
            _errorSetting = new InputErrorSetting();
            _isControlClear = false;
            _clearValue = false;
            _bindMode = BindModeList.SingleBind;
            _bindKey = "";
            _modifiedValue = false;
            _isCancelValidateCheck = false;
        }

        #region ILinkControlプロパティ

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [Category("Extend - 動作")]
        public List<LinkControlSetteing> LinkControl
        {
            get { return _linkControl; }
        }
        #endregion

        #region ILinkControlメソッド

        /// <summary>
        /// Hides rather than overrides Control.Enabled, so only assignments through a
        /// RadioButtonExBase-typed reference raise EnabledAnyChanged; assigning through a Control
        /// reference changes the state without the event. The event fires even when the value does
        /// not change.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                OnEnabledAnyChanged(new EventArgs());
            }

        }

        /// <summary>
        /// Hidden the same way as Enabled: VisibleAnyChanged fires on every set made through this
        /// type, whether or not the value changed.
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                OnVisibleAnyChanged(new EventArgs());
            }
        }

        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // No link notifications at design time, so property changes made in the designer don't
            // drive linked controls.
            if (!DesignMode)
            {
                if ((EnabledAnyChanged != null))
                {
                    EnabledAnyChanged(this, e);
                }
            }
        }

        /// <summary>
        /// The explicit interface member forwards to the overridable method, so a subclass override
        /// also changes what ILinkControl callers trigger.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }

        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                if ((VisibleAnyChanged != null))
                {
                    VisibleAnyChanged(this, e);
                }
            }
        }

        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }

        #endregion

        #region IInputControlプロパティ

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(false)]
        [Description("入力関連のコントロール全般での共通設定を行います。")]
        [Category("Extend - 動作")]
        public InputControlSetting ControlSetting
        {
            get { return _myControlSetting; }
        }

        [Browsable(true), DefaultValue(true)]
        [Description("TABキーを独自に制御する場合はTrueを設定します。" +
                      "Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。")]
        [Category("Extend - 動作")]
        public virtual bool IsControlTabKey
        {
            get { return _isControlTabKey; }
            set { _isControlTabKey = value; }
        }
        [Browsable(true), DefaultValue(true)]
        [Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。")]
        [Category("Extend - 動作")]
        public virtual bool IsErrorCheckValidate
        {
            get { return _isErrorCheckValidate; }
            set { _isErrorCheckValidate = value; }
        }
        #endregion

        #region IErrorCheckプロパティ

        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            get { return _errorInfo; }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
        [Category("Extend - エラーチェック")]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get { return _errorProviderSetting; }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")]
        [Category("Extend - エラーチェック")]
        public InputErrorSetting ErrorSetting
        {
            get { return _errorSetting; }
        }

        #endregion

        #region IControlClearプロパティ

        [Browsable(true), DefaultValue(false)]
        [Description("自動でクリア処理を行う場合はTrueを設定します。")]
        [Category("Extend - 初期化")]
        public bool IsControlClear
        {
            get { return _isControlClear; }
            set { _isControlClear = value; }
        }

        [Browsable(true), DefaultValue(false)]
        [Description("[ IsControlClearプロパティ = True ]が選択されている場合にCheckedに設定される値です")]
        [Category("Extend - 初期化")]
        public bool ClearValue
        {
            get { return _clearValue; }
            set { _clearValue = value; }
        }

        #endregion

        #region バインド用プロパティ
        [Browsable(true), DefaultValue(typeof(BindModeList), "SingleBind")]
        [Description("バインドモードを設定します。SingleBind ･･･ プロパティと１対１でバインドします。GroupKeyBind ･･･ １つのプロパティと１対Ｎで指定キーが一致するものをチェックＯＮとしてバインドします。また、チェックＯＮの指定キーをバインド先のプロパティに反映します。")]
        [Category("Extend - バインド")]
        public BindModeList bindMode
        {
            get { return _bindMode; }
            set { _bindMode = value; }
        }

        [Browsable(true), DefaultValue("")]
        [Description("グループでのバインドを行う場合にチェックＯＮにするキー値を設定します。")]
        [Category("Extend - バインド")]
        public string BindKey
        {
            get { return _bindKey; }
            set { _bindKey = value; }
        }
        #endregion

        #region IUserModified実装
        [Browsable(false)]
        public bool UserModified
        {
            // The hidden Enabled and Visible here simply read the base values, so a disabled or
            // hidden control reports false whatever its Checked state.
            get
            {
                //非表示や使用不可状態の場合は未変更として返す
                if (!Enabled | !Visible)
                {
                    return false;
                }

                //値が異なれば変更したとカウント
                return Checked == _modifiedValue ? false : true;
            }
        }
        #endregion

        #region IInputErrorメソッド
        /// <summary>
        /// 入力エラーチェック
        /// </summary>
        /// <returns>True - エラー無し / False - エラー有り</returns>
        /// <remarks>呼び出し元で追加されたエラーチェックも含めて実行する。</remarks>
        public bool ErrorCheck()
        {
            // Clearing first keeps errors from an earlier run out of this one, and blanks the
            // provider even when a handler then cancels.
            ClearErrorItem();

            ErrorCheckingEventArgs checking = new ErrorCheckingEventArgs();
            if (ErrorChecking != null)
            {
                ErrorChecking(this, checking); //---------- ErrorCheckingイベント
            }

            //独自エラーチェックの抑止
            if (checking.Cancel)
            {
                // A cancel in ErrorChecking counts as a pass, yet ErrorCheckResult is still raised
                // so listeners see every check finish.
                if (ErrorCheckResult != null)
                {
                    ErrorCheckResult(this, new ErrorCheckResultEventArgs(this)); //---- ErrorCheckResultイベント
                }
                return true;
            }

            #region 独自定義のエラーチェック

            //クラス定義したエラーチェックを実行
            if (!MyErrorCheck())
            {
                // When the class-level check fails, ErrorChecked is never raised, so caller-added
                // checks do not run.
                if (ErrorCheckResult != null)
                {
                    ErrorCheckResult(this, new ErrorCheckResultEventArgs(this)); //-------- ErrorCheckResultイベント
                }
                return false;
            }
            #endregion

            // Handlers add messages to ErrorMessage; any message at all makes the check fail,
            // and ErrorCheckResult is raised after those errors are stored.
            ErrorCheckedEventArgs checkedArgs = new ErrorCheckedEventArgs();
            if (ErrorChecked != null)
            {
                ErrorChecked(this, checkedArgs); //--------- ErrorCheckedイベント
            }

            //呼び出し元でエラー処理がある場合にはエラー情報を更新
            if (checkedArgs.ErrorMessage.Count > 0)
            {
                // Messages go into the _errorInfo just cleared, so it holds only this run's
                // errors; for example, an ErrorChecked handler that adds two messages yields
                // exactly two entries, displayed together.
                foreach (string err in checkedArgs.ErrorMessage)
                {
                    _errorInfo.AddError(err);
                }

                //エラー表示
                MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);

                if (ErrorCheckResult != null)
                {
                    ErrorCheckResult(this, new ErrorCheckResultEventArgs(this)); //---------- ErrorCheckResultイベント
                }

                //エラー有り
                return false;
            }
            else
            {
                // No caller errors: the check passes and the provider stays as ClearErrorItem left
                // it.
                if (ErrorCheckResult != null)
                {
                    ErrorCheckResult(this, new ErrorCheckResultEventArgs(this)); //---------- ErrorCheckResultイベント
                }
                return true;
            }
        }

        /// <summary>
        /// エラーチェック情報のクリア
        /// </summary>
        public void ClearErrorItem()
        {
            // A new instance rather than emptying the old one. MyForm casts FindForm's result, so
            // the next line throws InvalidCastException on a form that isn't a FormExBase, and
            // NullReferenceException when the control is on no form.
            _errorInfo = new InputErrorInfo();
            MyForm().MyErrProvider.SetError(this, "");
        }
        #endregion

        #region IControlClearメソッド

        /// <summary>
        /// コントロールの初期化を行う
        /// </summary>
        public void ControlClear()
        {
            //エラーチェック情報の初期化
            ClearErrorItem();

            // Errors were cleared before this event, so even a cancelled clear removes the error
            // display.
            ControlClearingEventArgs cancel = new ControlClearingEventArgs();
            //イベント
            if (ControlClearing != null)
            {
                ControlClearing(this, cancel);
            }

            if (!cancel.Cancel)
            {
                // IsControlClear gates only the value reset; ControlCleared below is raised
                // whenever the clear isn't cancelled.
                if (IsControlClear)
                {
                    // With AutoCheck on, setting a radio button to true unchecks its siblings in
                    // the same container, so a ClearValue of true on one button decides the whole
                    // group's state.
                    Checked = _clearValue;	//初期化値を設定
                }

                ControlClearedEventArgs complete = new ControlClearedEventArgs();
                //イベント
                if (ControlCleared != null)
                {
                    ControlCleared(this, complete);
                }
            }
        }

        #endregion

        #region IUserModified実装

        /// <summary>
        /// ユーザが変更した値かどうかの判断基準を設定する
        /// </summary>
        public void UserModifiedReset()
        {
            // Whatever Checked is now becomes the unmodified state. Example: reset while checked,
            // then the user unchecks it, and UserModified returns true; checking it again makes it
            // false.
            _modifiedValue = Checked;
        }
        #endregion

        #region コントロール独自のメソッド

        /// <summary>
        /// キー入力された場合(Enterは独自処理)
        /// </summary>
        /// <param name="e">入力されたキーの情報が格式納されたクラス</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!DesignMode)
            {
                // Reset on every key, so a flag left by an earlier press never suppresses a later
                // Validating check.
                _isCancelValidateCheck = false;
                //入力されたキーがEnterおよびTABの場合にはValidateをスキップ＆Enter押下イベントを実行
                if (SharedControl.IsKeyPressEnterOrTabKey(e))
                {
                    // Marked handled before the check, so Enter or Tab gets no default handling
                    // even when the check fails and focus stays put.
                    e.Handled = true;

                    //コントロール単位のエラーチェックを実行
                    if (ErrorCheckByControl())
                    {
                        // Reached only when the check passed or the error mode skips automatic
                        // checks, so KeyPressEnter handlers never see a failed control.
                        KeyPressEnterEventArgs enterKey = new KeyPressEnterEventArgs();
                        //入力キー押下イベント
                        if (KeyPressEnter != null)
                        {
                            KeyPressEnter(this, enterKey);
                        }

                        //Enter押下での動作ｎｐ設定をチェックし、必要であればフォーカス移動
                        if (_myControlSetting.IsMoveEnterKey)
                        {
                            if (!enterKey.MoveCancel)
                            {
                                // Set before SelectNextControl because moving focus raises
                                // Validating, and this flag makes that validation skip the check
                                // just done.
                                _isCancelValidateCheck = true;

                                // A held Shift reverses the direction; tabStopOnly, nested and
                                // wrap are all true, so the move skips non-tab-stop controls and
                                // wraps around the form.
                                bool shiftKey = My.MyProject.Computer.Keyboard.ShiftKeyDown;
                                Form frm = this.FindForm();
                                frm.SelectNextControl(this, !shiftKey, true, true, true);

                            }

                            //Enter押下時に同じ結果OKのボタンが存在するか調べてOKは起動する
                            SharedControl.EnterKeyMoveClick(this.FindForm());
                            // EnterKeyMoveClick runs even when a handler cancelled the move, and
                            // this return skips base.OnKeyPress. When IsMoveEnterKey is false,
                            // execution falls through to base.OnKeyPress with Handled already
                            // true.
                            return;
                        }
                    }
                    else
                    {
                        // A failed check keeps focus here and skips base handling.
                        return;
                    }
                }
            }
            
            //NOTE--- 上記以外のキーはベースのイベントでハンドリングしてもらう
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Validateイベントの動作を独自制限
        /// </summary>
        /// <param name="e">判定制限の情報かく為案されたクラス</param>
        /// <remarks>独自にフォーカス喪失判定を制限する</remarks>
        protected override void OnValidating(CancelEventArgs e)
        {
            try
            {
                if (!DesignMode)
                {
                    //フォーカス離脱時にエラーチェックを行うように設定されているかを判定
                    if (_isErrorCheckValidate & !SharedControl.GetSuspendCheckValidate(this) & !_isCancelValidateCheck)
                    {
                        // The result only updates the error display; e.Cancel is left to
                        // base.OnValidating and its handlers.
                        ErrorCheckByControl();
                    }
                }

                base.OnValidating(e);
            }
            finally
            {
                // Clearing in finally keeps the skip to one validation, even if a Validating
                // handler throws.
                _isCancelValidateCheck = false;
            }

        }

        /// <summary>
        /// キー入力を通知する前に発生
        /// </summary>
        /// <param name="e">キーボードの入力方向針が格式納されたクラス</param>
        /// <remarks>TABキーを特別扱いするように設定</remarks>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (!DesignMode)
            {
                //TabキーもEnterキーと同様の動作をするようにモディファイ
                if (_isControlTabKey & e.KeyCode == Keys.Tab)
                {
                    // Treating Tab as an input key keeps WinForms from using it for focus
                    // navigation, so it reaches the key events and OnKeyPress can handle it like
                    // Enter.
                    e.IsInputKey = true;
                }
            }

            base.OnPreviewKeyDown(e);
        }
        #endregion

        #region クラス内のみで使用する処理

        #region ここに独自のエラーチェック処理を記述
        /// <summary>
        /// エラーチェック
        /// </summary>
        /// <returns> True - 正常 / False - 異常</returns>
        private Boolean MyErrorCheck()
        {
            // Returning false here makes ErrorCheck fail before ErrorChecked is raised;
            // SetErrorItem is the helper for recording the message that is shown.
            return true;
        }

        /// <summary>
        /// エラー情報の格納
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        private void SetErrorItem(string errMsg)
        {
            // Appends rather than replaces, then redraws the provider with every message gathered
            // so far in this run.
            _errorInfo.AddError(errMsg);
            MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
        }
        #endregion

        /// <summary>
        /// 親のフォームを取得する
        /// </summary>
        /// <returns>親のフォーム</returns>
        private FormExBase MyForm()
        {
            // A direct cast: it throws InvalidCastException when the form isn't a FormExBase and
            // yields null when the control is on no form.
            return (FormExBase)this.FindForm();
        }

        /// <summary>
        /// 自身の動作設定に応じてエラーチェックを行う
        /// </summary>
        /// <returns>True - OK / False - NG</returns>
        private Boolean ErrorCheckByControl()
        {
            //エラーチェック不要の場合はスキップ
            if (ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck ||
                ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly)
            {
                // UserCallOnly skips only these automatic runs from Enter, Tab and Validating; a
                // direct call to ErrorCheck still performs the check.
                return true;
            }

            //エラーチェック実行
            if (!ErrorCheck())
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
