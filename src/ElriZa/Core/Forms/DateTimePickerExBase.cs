/*
 * Extends the WinForms date picker with shared input behaviour: Enter/Tab handling that can move
 * focus, event-driven error checking shown through the host form's error provider, clearing to a
 * default date, change tracking against a remembered value, and extra notifications whenever
 * Enabled or Visible is set. On Enter or Tab, OnKeyPress runs ErrorCheckByControl, which calls
 * ErrorCheck unless the error setting turns automatic checks off. If the check passes,
 * KeyPressEnter is raised and focus may move on. Before moving focus, _isCancelValidateCheck is
 * set so the Validating pass triggered by the move does not check a second time. Error display
 * goes through MyForm(), so ErrorCheck, ClearErrorItem and ControlClear need the control to sit on
 * a FormExBase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.My;
using Norroto.ElriZa.Core.Utility;
using Microsoft.VisualBasic;

using System.Drawing;
using D = System.Drawing;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// Shows the standard DateTimePicker icon for this class in the designer toolbox.
    /// </summary>
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class DateTimePickerExBase : DateTimePicker, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl
    {
        /// <summary>
        /// Settings shared by input controls; only IsMoveEnterKey is read here, in OnKeyPress, to
        /// decide whether Enter/Tab moves focus.
        /// </summary>
        private InputControlSetting _myControlSetting;
        /// <summary>
        /// Link settings exposed through LinkControl; this class does not read them itself, it only
        /// raises EnabledAnyChanged and VisibleAnyChanged for whatever consumes them.
        /// </summary>
        private List<LinkControlSetteing> _linkControl;
        /// <summary>
        /// When true, OnPreviewKeyDown marks Tab as an input key so it reaches this control's key
        /// handling instead of being used for normal focus navigation.
        /// </summary>
        private bool _isControlTabKey;
        /// <summary>
        /// Gates the automatic check in OnValidating; ErrorCheck and the Enter/Tab path ignore it.
        /// </summary>
        private bool _isErrorCheckValidate;
        /// <summary>
        /// Replaced with a new instance by every ClearErrorItem call, so a reference taken from
        /// ErrorInfo before a check does not see the messages of later checks.
        /// </summary>
        private InputErrorInfo _errorInfo;
        private InputErrorProviderSetting _errorProviderSetting;
        private InputErrorSetting _errorSetting;
        private bool _isControlClear;
        private ClearValueList _clearValue;
        /// <summary>
        /// String form of Value saved by UserModifiedReset. It starts empty, and DateTime.ToString
        /// never returns an empty string, so UserModified reads true (while enabled and visible)
        /// until the first reset.
        /// </summary>
        private string _modifiedValue;
        /// <summary>
        /// Set just before this control moves focus after a passed check, read and cleared by
        /// OnValidating so that one validation is skipped.
        /// </summary>
        private bool _isCancelValidateCheck;


        /// <summary>
        /// The defaults set here match the DefaultValue attributes on IsControlTabKey,
        /// IsErrorCheckValidate, IsControlClear and ClearValue, so the designer writes those
        /// properties only when they differ.
        /// </summary>
        public DateTimePickerExBase()
        {
            _myControlSetting = new InputControlSetting();
            _linkControl = new List<LinkControlSetteing>();
            _isControlTabKey = true;
            _isErrorCheckValidate = true;
            _errorInfo = new InputErrorInfo();
            _errorProviderSetting = new InputErrorProviderSetting();
            _errorSetting = new InputErrorSetting();
            _isControlClear = true;
            _clearValue = ClearValueList.Today;
            _modifiedValue = "";
            _isCancelValidateCheck = false;
        }

        
        #region ILinkControl インターフェイス
        
        /// <summary>
        /// 他のコントロールのEnabledやVisibleなどの連動情報を設定します。
        /// </summary>
        /// <returns></returns>
        [
        System.ComponentModel.Browsable(true)
        , System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        , System.ComponentModel.Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")
        , System.ComponentModel.Category("Extend - 動作")
        ]
        public List<LinkControlSetteing> LinkControl
        {
            // Returns the live list with no setter; designer serialization with Content visibility
            // adds items to this same instance.
            get {
                return _linkControl;
            }
        }

        /// <summary>
        /// Enabledプロパティの値がどんな方法で変更されても
        /// このEventで通知されます。
        /// <para></para>
        /// もし、唯一Enabledプロパティの値が変更された事が知りたいだけの場合は
        ///  NetFramework3.0で新規Eventが追加された
        ///   「EnabledChanged」Eventを使った方がよい。
        /// <para></para>
        /// 動的にこのEventのイベントハンドラを消すとイベントに対する連動が停止するため
        /// ILinkControlインターフェイスを使用するクラスは
        /// 常にコントロールに対してEventハンドラを設定しておく必要があります。
        /// </summary>
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;
        /// <summary>
        /// Visibleプロパティの値がどんな方法で変更されても
        /// このEventで通知されます。
        /// <para></para>
        /// もし、唯一Visibleプロパティの値が変更された事が知りたいだけの場合は
        ///  NetFramework3.0で新規Eventが追加された
        ///   「VisibleChanged」Eventを使った方がよい。
        ///   <para></para>
        ///   動的にこのEventのイベントハンドラを消すとイベントに対する連動が停止するため
        /// ILinkControlインターフェイスを使用するクラスは
        /// 常にコントロールに対してEventハンドラを設定しておく必要があります。
        /// </summary>
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;

        /// <summary>
        /// ユーザー定義でDateTimePickerのEnabelプロパティを標記変更した場合は
        /// OnEnabledAnyChanged()を実行して
        /// EnabledAnyChanged Event を発行します。
        /// <para></para>
        /// ILinkControlインターフェイスによるEvent発行では
        /// 稀にonLoadイベント時にEventハンドラへの関連付けが消えているケースがありました。
        /// そのため、強制的に再度Enabledプロパティを標記変更してEventを発行させます。
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            // Because this hides Control.Enabled with new rather than overriding it, only writes
            // made through a reference typed as this class (or a subclass) raise
            // EnabledAnyChanged; a write through a Control reference skips it. The event fires on
            // every set, even when the value does not change.
            set
            {
                base.Enabled = value;
                this.OnEnabledAnyChanged(new System.EventArgs());
            }
        }
        /// <summary>
        /// ユーザー定義でDateTimePickerのVisibleプロパティを標記変更した場合は
        /// OnVisibleAnyChanged()を実行して
        /// VisibleAnyChanged Event を発行します。
        /// <para></para>
        /// ILinkControlインターフェイスによるEvent発行では
        /// 稀にonLoadイベント時にEventハンドラへの関連付けが消えているケースがありました。
        /// そのため、強制的に再度Enabledプロパティを標記変更してEventを発行させます。
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            // Hides Control.Visible with new, so as with Enabled the event fires only for writes
            // through a reference typed as this class.
            set
            {
                base.Visible = value;
                // Raises VisibleAnyChanged on every set so controls linked to visibility are
                // resynchronised.
                this.OnVisibleAnyChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// ユーザー定義でDateTimePickerのEnabelプロパティを標記変更した場合は
        /// "EnabledAnyChanged Event"を発行します。
        /// <para></para>
        /// ILinkControlインターフェイスによるEvent発行では
        /// 稀にonLoadイベント時にEventハンドラへの関連付けが消えているケースがありました。
        /// そのため、強制的に再度Enabledプロパティを標記変更してEventを発行させます。
        /// </summary>
        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // At design time no handlers run, so changing the property in the designer does not
            // drive linked controls.
            if (!this.DesignMode)
            {
                // Copies the delegate to a local first, so a handler removed between the null test
                // and the call cannot cause a null invocation.
                ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent = this.EnabledAnyChanged;
                if (EnabledAnyChangedEvent != null)
                {
                    EnabledAnyChangedEvent(this, e);
                }
            }
        }
        /// <summary>
        /// The explicit interface member forwards to the virtual method, so callers using
        /// ILinkControl also reach any override in a derived class.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            this.OnEnabledAnyChanged(e);
        }

        /// <summary>
        /// ユーザー定義でDateTimePickerのVisibleプロパティを標記変更した場合は
        /// "VisibleAnyChanged Event"を発行します。
        /// <para></para>
        /// ILinkControlインターフェイスによるEvent発行では
        /// 稀にonLoadイベント時にEventハンドラへの関連付けが消えているケースがありました。
        /// そのため、強制的に再度Enabledプロパティを標記変更してEventを発行させます。
        /// </summary>
        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            // Same design-time guard and local delegate copy as OnEnabledAnyChanged.
            if (!this.DesignMode)
            {
                ILinkControl.VisibleAnyChangedEventHandler visibleAnyChangedEvent = this.VisibleAnyChanged;
                if (visibleAnyChangedEvent != null)
                {
                    visibleAnyChangedEvent(this, e);
                }
            }
        }
        /// <summary>
        /// Forwards the interface call to the overridable method, as for Enabled.
        /// </summary>
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            this.OnVisibleAnyChanged(e);
        }
        #endregion
        #region IInputError　インターフェイス
        /// <summary>
        /// チェック処理が開始されるときに発生するイベントです。
        /// <para></para>
        /// このイベントにハンドラを割り当てない場合は、標準のチェック処理を実行します。
        /// </summary>
        public event IInputError.ErrorCheckingEventHandler ErrorChecking;
        /// <summary>
        /// チェック処理が完了したときに発生するイベントです。
        /// <para></para>
        /// このイベントにハンドラを割り当てない場合は、標準のチェック処理を実行します。
        /// </summary>
        public event IInputError.ErrorCheckedEventHandler ErrorChecked;
        /// <summary>
        /// チェック処理の実行後に発生するイベントです。
        /// <para></para>
        /// このイベントはイベントハンドラに結果を伝える手法の一つであるため、
        ///  標準処理ではOnErrorResultの戻り値を参照して処理が実行されます。
        /// </summary>
        public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult;
        /// <summary>
        /// エラー情報クラスのインスタンス
        /// </summary>
        [
        System.ComponentModel.Browsable(false)
        ]
        public InputErrorInfo ErrorInfo
        {
            get
            {
                // Returns the current instance, which ClearErrorItem replaces at the start of each
                // check.
                return _errorInfo;
            }
        }
        /// <summary>
        /// コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。
        /// </summary>
        [
        System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        , System.ComponentModel.Browsable(true)
        , System.ComponentModel.Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")
        , System.ComponentModel.Category("Extend - エラーチェック")
        ]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get
            {
                return _errorProviderSetting;
            }
        }
        /// <summary>
        /// コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [
        System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        , System.ComponentModel.Browsable(true)
        , System.ComponentModel.Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")
        , System.ComponentModel.Category("Extend - エラーチェック")
        ]
        public InputErrorSetting ErrorSetting
        {
            get
            {
                // RunErrorCheck on this object is what ErrorCheckByControl compares to decide
                // whether the Enter/Tab and Validating paths check at all.
                return _errorSetting;
            }
        }
        #endregion

        #region IInputControl インターフェイス
        /// <summary>
        /// 入力関連のコントロール全般での共通設定
        /// </summary>
        [
        System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        , System.ComponentModel.Browsable(true)
        , System.ComponentModel.DefaultValue(false)
        , System.ComponentModel.Description("入力関連のコントロール全般での共通設定を行います。")
        , System.ComponentModel.Category("Extend - 動作")
        ]
        public InputControlSetting ControlSetting
        {
            get
            {
                return _myControlSetting;
            }
        }
        /// <summary>
        /// TABキーを独自に制御する場合はTrueを設定します
        /// <para></para>
        /// Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。
        /// </summary>
        [
        System.ComponentModel.DefaultValue(true)
        , System.ComponentModel.Browsable(true)
        , System.ComponentModel.Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。")
        , System.ComponentModel.Category("Extend - 動作")
        ]
        public virtual bool IsControlTabKey
        {
            get
            {
                return _isControlTabKey;
            }
            set
            {
                _isControlTabKey = value;
            }
        }
        /// <summary>
        /// Validateイベントを使用してEnterキーが押された場合に
        /// エラーチェックを同様に実行する場合はTrueを設定します。
        /// </summary>
        [
        System.ComponentModel.DefaultValue(true)
        , System.ComponentModel.Browsable(true)
        , System.ComponentModel.Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。")
        , System.ComponentModel.Category("Extend - 動作")
        ]
        public virtual bool IsErrorCheckValidate
        {
            get
            {
                return _isErrorCheckValidate;
            }
            set
            {
                _isErrorCheckValidate = value;
            }
        }
        /// <summary>
        /// Enterキーが押された場合に発生します。
        /// </summary>
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter;
        #endregion

        #region IControlClear インターフェイス
        /// <summary>
        /// コントロールのクリアが行われる直前に発生するイベントです
        /// </summary>
        public event IControlClear.ControlClearingEventHandler ControlClearing;
        /// <summary>
        /// コントロールのクリアが行われた後に発生するイベントです
        /// </summary>
        public event IControlClear.ControlClearedEventHandler ControlCleared;
        /// <summary>
        /// 自動でクリア処理を行う場合はTrueを設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [
        System.ComponentModel.Browsable(true)
        , System.ComponentModel.DefaultValue(true)
        , System.ComponentModel.Description("自動でクリア処理を行う場合はTrueを設定します。")
        , System.ComponentModel.Category("Extend - 初期化")
        ]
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
        /// <summary>
        /// [ IsControlClearプロパティ = True ]が選択されている場合に初期化される内容です
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [
        System.ComponentModel.Browsable(true)
        , System.ComponentModel.DefaultValue(typeof(ClearValueList), "Today")
        , System.ComponentModel.Description("[ IsControlClearプロパティ = True ]が選択されている場合に初期化される内容です")
        , System.ComponentModel.Category("Extend - 初期化")
        ]
        public ClearValueList ClearValue
        {
            // Read only by ControlClear, and only while IsControlClear is true.
            get { return _clearValue; }
            set { _clearValue = value; }
        }
        /// <summary>
        /// Has a single member, so the switch in ControlClear has one case.
        /// </summary>
        public enum ClearValueList : int
        {
            /// <summary>
            /// 今日の日付
            /// </summary>
            Today = 0
        }
        #endregion
        #region IUserModified インターフェイス
        /// <summary>
        /// この値がTrueの場合はユーザーによって標準変更されています。
        /// <para></para>
        /// 上書きした場合にユーザーが選択した情報が失われるためユーザー以外の変更が無いかを確認する場合に使用します。
        /// <para></para>
        /// UserModifiedResetメソッドは対象コントロールの値を取得して
        /// 取得した値を変更前の値として記憶します。
        /// <para></para>
        /// モデルプロジェクトによるユーザーの手動比較などを行う場合はオーバーライドで追加比較などを行います。
        /// </summary>
        [
        System.ComponentModel.Browsable(false)
        ]
        public bool UserModified
        {
            get
            {
                // A disabled or hidden control never reports a change, whatever its value.
                if ((!Enabled) || (!Visible))
                {
                    return false;
                }
                // Compares the text forms of the dates. The default DateTime.ToString format stops
                // at seconds, so two values that differ only in milliseconds count as unmodified.
                if (this.Value.ToString() == _modifiedValue)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion
        /// <summary>
        /// エラーチェックを実行して、true:成功 false:失敗のBoolean値を返します。
        /// <para></para>
        /// 主にValidatingイベント以外で使用される想定です。
        /// <para></para>
        /// なお、Validatingイベントを使用する場合は
        ///  SuspendCheckValidateメソッドは
        /// エラーチェックをキャンセルするように設定しないと
        /// Validatingイベント実行時に同時にエラーチェックが２度実行されます。
        /// </summary>
        /// <returns></returns>
        public bool ErrorCheck()
        {
            // Clears earlier messages and the error icon first, so each call reports only its own
            // findings. This needs the FormExBase host that MyForm requires.
            ClearErrorItem();
            ErrorCheckingEventArgs beforEvent = new ErrorCheckingEventArgs();

            // ErrorChecking Event 実行
            IInputError.ErrorCheckingEventHandler ErrorCheckingEvent = this.ErrorChecking;
            if (ErrorCheckingEvent != null)
            {
                ErrorCheckingEvent(this, beforEvent);
            }
            // When an ErrorChecking handler sets Cancel, the check counts as done by the handler.
            // ErrorCheckResult still fires, and the method returns true without running the
            // built-in check or ErrorChecked.
            if (beforEvent.Cancel)
            {
                // 個別イベント内でチェック済みなため変更しない
                IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent = this.ErrorCheckResult;
                if (ErrorCheckResultEvent != null)
                {
                    ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
                }
                return true;
            }
            if (!MyErrorCheck())
            {
                IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent = this.ErrorCheckResult;
                if (ErrorCheckResultEvent != null)
                {
                    ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
                }
                return false;
            }
            // ErrorChecked handlers report problems by adding strings to ErrorMessage. For
            // example, a handler that adds two messages causes both to go into ErrorInfo, the icon
            // text is rebuilt, and the method returns false.
            ErrorCheckedEventArgs afterEvent = new ErrorCheckedEventArgs();
            // ErrorChecked Event 実行
            IInputError.ErrorCheckedEventHandler ErrorCheckedEvent = this.ErrorChecked;
            if (ErrorCheckedEvent != null)
            {
                ErrorCheckedEvent(this, afterEvent);
            }
            if (afterEvent.ErrorMessage.Count > 0)
            {
                // エラー情報の取得
                foreach (string sErrMsg in afterEvent.ErrorMessage)
                {
                    // Each message is appended in the order the handlers added it.
                    _errorInfo.AddError(sErrMsg);
                }
                // エラー通知表示
                MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
            }
            // ErrorCheckResult fires after the messages from ErrorChecked are added, so result
            // handlers see them in ErrorInfo.
            IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent2 = this.ErrorCheckResult;
            if (ErrorCheckResultEvent2 != null)
            {
                ErrorCheckResultEvent2(this, new ErrorCheckResultEventArgs(this));
            }
            // Success depends only on ErrorChecked messages; with no handler attached the list
            // stays empty and the result is true.
            return afterEvent.ErrorMessage.Count == 0;
        }
        /// <summary>
        /// エラー情報を初期化します。
        /// </summary>
        public void ClearErrorItem()
        {
            // Swaps in a fresh info object instead of emptying the old one, then passes an empty
            // string to remove the form's error icon for this control.
            _errorInfo = new InputErrorInfo();
            MyForm().MyErrProvider.SetError(this, "");
        }
        /// <summary>
        /// コントロールのクリアを行います。
        /// <para></para>
        /// 「_clearValue」引数にコントロールを初期化する内容を指定します。
        /// </summary>
        public void ControlClear()
        {
            // Errors are cleared before ControlClearing is raised, so they are gone even when a
            // handler cancels the clear.
            ClearErrorItem();
            ControlClearingEventArgs beforEvent = new ControlClearingEventArgs();
            // ControlClearing Event 実行
            IControlClear.ControlClearingEventHandler ControlClearingEvent = this.ControlClearing;
            if (ControlClearingEvent != null)
            {
                ControlClearingEvent(this, beforEvent);
            }
            // Cancel skips both the value reset and ControlCleared. With IsControlClear false the
            // value is left alone, but ControlCleared still fires.
            if (!beforEvent.Cancel)
            {
                if (this.IsControlClear)
                {
                    switch (_clearValue)
                    {
                        case ClearValueList.Today:
                            // DateAndTime.Today is the local date at midnight. Assigning Value
                            // raises the picker's ValueChanged and throws if the date falls
                            // outside MinDate or MaxDate.
                            this.Value = DateAndTime.Today;
                            break;
                    }
                }
                ControlClearedEventArgs afterEvent = new ControlClearedEventArgs();
                IControlClear.ControlClearedEventHandler ControlClearedEvent = this.ControlCleared;
                if (ControlClearedEvent != null)
                {
                    ControlClearedEvent(this, afterEvent);
                }
            }
        }
        /// <summary>
        /// 各コントロールに対してユーザーが変更したかを確認しない値として
        /// コントロールの値を取得して記憶する場合に使用します。
        /// </summary>
        public void UserModifiedReset()
        {
            // Call this after loading a value programmatically, so that UserModified then reports
            // only later changes. The saved text uses the current culture's default format.
            this._modifiedValue = this.Value.ToString();
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!this.DesignMode)
            {
                // Reset on every key press, so a flag left over from an earlier Enter cannot
                // suppress a later validation.
                _isCancelValidateCheck = false;
                // Enterキー以外は除外
                if (SharedControl.IsKeyPressEnterOrTabKey(e))
                {
                    // Marked handled before the check, so Enter/Tab is consumed even when the
                    // check fails and focus stays on the control.
                    e.Handled = true;
                    // Runs the check unless ErrorSetting disables automatic checks; on failure
                    // neither KeyPressEnter nor the focus move happens.
                    if (!ErrorCheckByControl())
                    {
                        return;
                    }
                    KeyPressEnterEventArgs beforEvent = new KeyPressEnterEventArgs();
                    // KeyPressEnter Event 実行
                    IInputControl.KeyPressEnterEventHandler KeyPressEnterEvent = this.KeyPressEnter;
                    if (KeyPressEnterEvent != null)
                    {
                        KeyPressEnterEvent(this, beforEvent);
                    }
                    // When moving on Enter is off, control falls through to base.OnKeyPress with
                    // the event already marked handled.
                    if (_myControlSetting.IsMoveEnterKey)
                    {
                        if (!beforEvent.MoveCancel)
                        {
                            // Must be set before SelectNextControl, because moving focus raises
                            // Validating on this control, which would otherwise repeat the check
                            // that just passed.
                            _isCancelValidateCheck = true;
                            // Arguments are forward, tabStopOnly, nested and wrap: holding Shift
                            // moves to the previous control, only tab stops are used, child
                            // controls are searched, and the move wraps at the ends.
                            this.FindForm().SelectNextControl(this, !MyProject.Computer.Keyboard.ShiftKeyDown, true, true, true);
                        }
                        // Called whether or not a KeyPressEnter handler cancelled the move.
                        SharedControl.EnterKeyMoveClick(this.FindForm());
                        return;
                    }
                }
            }
            base.OnKeyPress(e);
        }
        protected override void OnValidating(CancelEventArgs e)
        {
            try
            {
                // The check result is not used to set e.Cancel, so a failed check shows the error
                // but does not keep focus here.
                if (!this.DesignMode && _isErrorCheckValidate)
                {
                    // Skips the check while the form suspends validation checks for this control,
                    // or when the Enter/Tab path has just checked and moved focus.
                    if (!SharedControl.GetSuspendCheckValidate(this) && !_isCancelValidateCheck)
                    {
                        ErrorCheckByControl();
                    }
                }
                base.OnValidating(e);
            }
            finally
            {
                // Runs even if a handler throws, so at most one validation is skipped per flag.
                this._isCancelValidateCheck = false;
            }
        }

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            if (!this.DesignMode)
            {
                try
                {
                    // Masking with KeyCode drops modifier bits, so F4 is matched with or without
                    // Shift, Ctrl or Alt.
                    if ((keyData & Keys.KeyCode) == Keys.F4)
                    {
                        // Only on a FormExBase host is F4 redirected: the form gets a key up, a
                        // key press and a key down, in that order, and returning true marks the
                        // key as handled so it is not passed to base processing.
                        if ((this.FindForm() != null) && this.FindForm() is FormExBase)
                        {
                            ((FormExBase)this.FindForm()).PerformKeyUp(Keys.F4);
                            ((FormExBase)this.FindForm()).PerformKeyPress('s');
                            ((FormExBase)this.FindForm()).PerformKeyDown(Keys.F4);
                            return true;
                        }
                    }
                }
                catch (Exception errEx)
                {
                }
            }
            // Other keys, F4 on other forms, and design mode use the standard processing.
            return base.ProcessDialogKey(keyData);

        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // タブを独自実行
            if (!this.DesignMode && _isControlTabKey)
            {
                if (e.KeyCode == Keys.Tab)
                {
                    // Marking Tab as an input key lets it reach the Enter/Tab handling in
                    // OnKeyPress instead of moving focus directly.
                    e.IsInputKey = true;
                }
            }
            base.OnPreviewKeyDown(e);
        }
        private bool MyErrorCheck()
        {
            return true;
        }
        /// <summary>
        /// チェック後にエラーが見つかったときにエラーアイコンを追加します
        /// <para></para>
        /// 標準のエラー処理で対応できないやや複雑なエラーチェックの処理で使用する事を想定して
        /// 作成されています
        /// </summary>
        /// <param name="errMsg"></param>
        private void SetErrorItem(string errMsg)
        {
            // Adds to the messages gathered since the last ClearErrorItem, then shows all of them,
            // with the CRLF separator given to the indexer, in a single icon.
            _errorInfo.AddError(errMsg);
            MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
        }

        /// <summary>
        /// モデルプロジェクト仕様のフォームにキャストを行います。
        /// </summary>
        /// <returns></returns>
        private FormExBase MyForm()
        {
            // A direct cast: a null FindForm result yields null, and a host that is not a
            // FormExBase throws InvalidCastException, so callers depend on that host type.
            return (FormExBase)this.FindForm();
        }
        /// <summary>
        /// エラー処理の実行方法によってエラー処理を実行するかを切り替えます。
        /// </summary>
        /// <returns>
        /// エラーチェックが成功した場合はTrue
        /// エラーチェックが失敗もしくは、エラーチェックを実行しなかった場合はFalse
        /// </returns>
        private bool ErrorCheckByControl()
        {
            // NoCheck and UserCallOnly both skip the automatic check and return true, so Enter/Tab
            // still raises KeyPressEnter and moves focus. UserCallOnly leaves checking to explicit
            // ErrorCheck calls.
            if (ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck || ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly)
            {
                return true;
            }
            // In any other mode the result is that of ErrorCheck, including the true it returns
            // when an ErrorChecking handler cancels.
            if (!ErrorCheck())
            {
                return false;
            }
            return true;
        }
    }
}
