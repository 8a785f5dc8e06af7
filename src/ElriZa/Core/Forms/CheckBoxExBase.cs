/*
 * Extends the WinForms CheckBox with form-level services: validation shown through an error
 * provider, reset to a configured value, user-change detection, saving and restoring Checked
 * through the hosting form, and notifying listeners when Enabled or Visible is set. Most work goes
 * through the hosting form, which MyForm casts to FormExBase for its error provider and value
 * store, so the control must sit on such a form. Key presses that
 * SharedControl.IsKeyPressEnterOrTabKey accepts, and focus loss in OnValidating, both route
 * through ErrorCheckByControl to ErrorCheck, which raises ErrorChecking, ErrorChecked and
 * ErrorCheckResult and saves Checked on success. ControlClear resets Checked and then reloads a
 * saved value, while UserModified compares Checked with the baseline captured by
 * UserModifiedReset. The field _isCancelValidateCheck lets a successful Enter move skip the
 * repeated check in the Validating that the focus move raises.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.Utility;
using Norroto.ElriZa.Core.My;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// チェックボックスのコントロールを構成するための基底クラスです。Core機能であるエラーチェック機能、初期化機能などを使用できるようになります。
    /// </summary>
    /// <remarks>
    /// このコントロールは、システムの関連機能と[ IInputError ](エラーチェック機能)、[ IControlClear ](初期化機能)、[ IUserModified ](変更報知機能)、[ IControlValue ](値管理機能)、[ ILinkControl ](コントロール間連動機能)の各インターフェイスを実装しています。使用する機能のみがパブリックコントロールに表示されるように、カプセル化されたプロパティとしています。
    /// </remarks>
    [ToolboxBitmap(typeof(GroupBox))]
    public class CheckBoxExBase : CheckBox, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl, IControlValueManagement
    {
        /// <summary>
        /// Backing delegates for the custom events below; each holds the combined invocation list,
        /// and is null while no handler is attached, which is why every raise site copies it and
        /// tests for null first.
        /// </summary>
        private ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent;
        private ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChangedEvent;
        private IInputError.ErrorCheckingEventHandler ErrorCheckingEvent;
        private IInputError.ErrorCheckedEventHandler ErrorCheckedEvent;
        private IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent;
        private IInputControl.KeyPressEnterEventHandler KeyPressEnterEvent;
        private IControlClear.ControlClearingEventHandler ControlClearingEvent;
        private IControlClear.ControlClearedEventHandler ControlClearedEvent;


        /// <summary>
        /// 自身のインスタンスを初期化します。
        /// </summary>
        public CheckBoxExBase() : base()
        {
            // Both setting objects are created here and exposed through getter-only properties, so
            // callers and the designer change their contents but never replace the instances.
            _myControlSetting = new InputControlSetting();
            // Created eagerly so LinkControl never returns null; with Content serialization the
            // designer adds items into this existing list instead of assigning a new one.
            _linkControl = new List<LinkControlSetteing>();

            // Defaults set here match the DefaultValue attributes on the properties, so the
            // designer writes a property to code only when it differs from these values.
            _isControlTabKey = true;  // 初期値を設定
            _isErrorCheckValidate = true;  // 初期値を設定
            _errorInfo = new InputErrorInfo();  // 初期値を設定
            _errorProviderSetting = new InputErrorProviderSetting();
            _errorSetting = new InputErrorSetting();
            _isControlClear = true;  // 初期値を設定
            // False means ControlClear unchecks the box unless a saved value is later restored
            // over it.
            _clearValue = false;  // 初期値を設定
            _enterKeyWaitAction = EnterKeyWaitActions.None;  // 初期値を設定
            // Off by default, so ErrorCheck and ControlClear touch the form's value store only
            // when a developer opts in.
            _isControlValueManagement = false;
            _controlValueAccessKey = ControlValueAccessKeyList.UniqueKey;  // 初期値を設定
            _controlValueOriginalKey = "";  // 初期値を設定
            // Baseline for UserModified; starting at false means a box that is already checked
            // before any UserModifiedReset call reports as modified.
            _modifiedValue = false;  // 初期値を設定
            // Set only by OnKeyPress just before it moves focus, and read and cleared by
            // OnValidating.
            _isCancelValidateCheck = false;
        }


        #region " IExtendControl実装コード "

        /// <summary>
        /// ほかのコントロールとのEnabled／Visibleの連動情報を参照します。
        /// </summary>
        /// <returns>連動情報</returns>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [Category("Extend - 動作")]
        public List<LinkControlSetteing> LinkControl
        {
            // Returns the same list created in the constructor, so entries added through this
            // getter persist on the control.
            get
            {
                return _linkControl;
            }
        }

        #endregion

        #region " Enabled/Visibleイベント処理 "

        /// <summary>
        /// 自身のEnabledプロパティが変更されたと通知するためのイベントハンドラです。
        /// </summary>
        /// <param name="sender">発信元インスタンス</param>
        /// <param name="e">イベント引数</param>
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged
        {
            // Lock-free subscribe: read the current list, build a combined one, and publish it
            // with CompareExchange only if the field still holds the list that was read; if
            // another thread changed it in between, the loop retries so neither subscription is
            // lost.
            add
            {
                ILinkControl.EnabledAnyChangedEventHandler existHandler;
                ILinkControl.EnabledAnyChangedEventHandler newHandler;
                do
                {
                    existHandler = EnabledAnyChangedEvent;
                    newHandler = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((ILinkControl.EnabledAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref EnabledAnyChangedEvent, newHandler, existHandler) != existHandler);
            }

            // Same retry loop as add, with Delegate.Remove; removing the last handler leaves the
            // field null, and removing a handler that was never added leaves the list unchanged.
            remove
            {
                ILinkControl.EnabledAnyChangedEventHandler existHandler;
                ILinkControl.EnabledAnyChangedEventHandler newHandler;
                do
                {
                    existHandler = EnabledAnyChangedEvent;
                    newHandler = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((ILinkControl.EnabledAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref EnabledAnyChangedEvent, newHandler, existHandler) != existHandler);
            }
        }

        /// <summary>
        /// 自身のVisibleプロパティが変更されたと通知するためのイベントハンドラです。
        /// </summary>
        /// <param name="sender">発信元インスタンス</param>
        /// <param name="e">イベント引数</param>
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged
        {
            // Raised from the Visible setter through OnVisibleAnyChanged; subscription uses the
            // same CompareExchange retry as EnabledAnyChanged.
            add
            {
                ILinkControl.VisibleAnyChangedEventHandler existHandler;
                ILinkControl.VisibleAnyChangedEventHandler newHandler;
                do
                {
                    existHandler = VisibleAnyChangedEvent;
                    newHandler = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((ILinkControl.VisibleAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref VisibleAnyChangedEvent, newHandler, existHandler) != existHandler);
            }

            // Unsubscribes with the same compare-and-retry loop; once the last handler is gone,
            // OnVisibleAnyChanged finds null and raises nothing.
            remove
            {
                ILinkControl.VisibleAnyChangedEventHandler existHandler;
                ILinkControl.VisibleAnyChangedEventHandler newHandler;
                do
                {
                    existHandler = VisibleAnyChangedEvent;
                    newHandler = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((ILinkControl.VisibleAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref VisibleAnyChangedEvent, newHandler, existHandler) != existHandler);
            }
        }

        /// <summary>
        /// コントロールのEnabledプロパティを参照／設定します。
        /// </summary>
        /// <returns>Enabled値</returns>
        new public bool Enabled
        {
            // Hides Control.Enabled with new, so only code that sets it through a
            // CheckBoxExBase-typed reference runs this setter; setting it through a Control or
            // CheckBox reference changes the state without raising EnabledAnyChanged.
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                // Raised on every assignment, including one that repeats the current value, and
                // only after the base state has changed so handlers read the new value.
                OnEnabledAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// コントロールのVisibleプロパティを参照／設定します。
        /// </summary>
        /// <returns>Visible値</returns>
        new public bool Visible
        {
            // Hidden with new like Enabled, so setting Visible through a base-typed reference
            // bypasses the notification.
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                // As with Enabled, listeners are told after the change and even when the value did
                // not actually change.
                OnVisibleAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// 自身のEnabledプロパティが変更されたと各コントロールへ伝達するためのイベント処理です。
        /// </summary>
        /// <param name="sender">発信元インスタンス</param>
        /// <param name="e">イベント引数</param>
        internal protected virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // No notification at design time, so linked controls are not toggled in the designer.
            if (this.DesignMode == false)
            {
                // The delegate is copied to a local so a handler removed on another thread between
                // the null test and the call cannot leave a null to invoke.
                ILinkControl.EnabledAnyChangedEventHandler existHandler = EnabledAnyChangedEvent;
                if (existHandler != null)
                {
                    existHandler(this, e);
                }
            }
        }
        /// <summary>
        /// Explicit interface member that forwards to the virtual method, so a derived override
        /// also runs when the call comes through ILinkControl.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            this.OnEnabledAnyChanged(e);
        }

        /// <summary>
        /// 自身のVisibleプロパティが変更されたと各コントロールへ伝達するためのイベント処理です。
        /// </summary>
        /// <param name="sender">発信元インスタンス</param>
        /// <param name="e">イベント引数</param>
        internal protected virtual void OnVisibleAnyChanged(EventArgs e)
        {
            // Mirrors OnEnabledAnyChanged: suppressed in the designer, and the handler list is
            // copied to a local before it is tested and invoked.
            if (this.DesignMode == false)
            {
                ILinkControl.VisibleAnyChangedEventHandler existHandler = VisibleAnyChangedEvent;
                if (existHandler != null)
                {
                    existHandler(this, e);
                }
            }
        }
        /// <summary>
        /// Forwards the interface call to the overridable OnVisibleAnyChanged.
        /// </summary>
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            this.OnVisibleAnyChanged(e);
        }

        #endregion

        #region " IInputError実装コード "

        /// <summary>
        /// 独自のコントロールのエラーチェック時に、エラーチェックの直前に通知するイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発信元のオブジェクトインスタンス</param>
        /// <param name="e">外部引数</param>
        public event IInputError.ErrorCheckingEventHandler ErrorChecking
        {
            // Raised first in ErrorCheck, after old errors are cleared; a handler that sets Cancel
            // makes ErrorCheck return true without running any checks.
            add
            {
                IInputError.ErrorCheckingEventHandler existHandler;
                IInputError.ErrorCheckingEventHandler newHandler;
                do
                {
                    existHandler = ErrorCheckingEvent;
                    newHandler = (IInputError.ErrorCheckingEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((IInputError.ErrorCheckingEventHandler)System.Threading.Interlocked.CompareExchange(ref ErrorCheckingEvent, newHandler, existHandler) != existHandler);
            }

            // Removes the handler with the same compare-and-retry loop used by every event in this
            // class.
            remove
            {
                IInputError.ErrorCheckingEventHandler existHandler;
                IInputError.ErrorCheckingEventHandler newHandler;
                do
                {
                    existHandler = ErrorCheckingEvent;
                    newHandler = (IInputError.ErrorCheckingEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((IInputError.ErrorCheckingEventHandler)System.Threading.Interlocked.CompareExchange(ref ErrorCheckingEvent, newHandler, existHandler) != existHandler);
            }
        }

        /// <summary>
        /// 独自のコントロールのエラーチェック時に、エラーチェックが正常終了したときにエラーメッセージ等が設定されている引数をハンドルするイベントハンドラです。なお、ErrorCheckedEventは常に全てのコントロールで呼ばれることが保障され、キャンセルすることができません。ErrorCheckingEventハンドラがある場合は、先にErrorCheckingEventからErrorCheckedEventの順番で呼ばれます。
        /// </summary>
        /// <param name="sender">イベント発信元のオブジェクトインスタンス</param>
        /// <param name="e">引数</param>
        public event IInputError.ErrorCheckedEventHandler ErrorChecked
        {
            // Raised only when ErrorChecking was not canceled and MyErrorCheck passed; any
            // messages handlers add to ErrorMessage turn the result into a failure.
            add
            {
                IInputError.ErrorCheckedEventHandler existHandler;
                IInputError.ErrorCheckedEventHandler newHandler;
                do
                {
                    existHandler = ErrorCheckedEvent;
                    newHandler = (IInputError.ErrorCheckedEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((IInputError.ErrorCheckedEventHandler)System.Threading.Interlocked.CompareExchange(ref ErrorCheckedEvent, newHandler, existHandler) != existHandler);
            }

            // Detaches with the same CompareExchange retry; with no handlers left ErrorCheck
            // simply skips this step.
            remove
            {
                IInputError.ErrorCheckedEventHandler existHandler;
                IInputError.ErrorCheckedEventHandler newHandler;
                do
                {
                    existHandler = ErrorCheckedEvent;
                    newHandler = (IInputError.ErrorCheckedEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((IInputError.ErrorCheckedEventHandler)System.Threading.Interlocked.CompareExchange(ref ErrorCheckedEvent, newHandler, existHandler) != existHandler);
            }
        }

        /// <summary>
        /// エラーチェックイベント全体の処理結果をハンドルするイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発信元のオブジェクトインスタンス</param>
        /// <param name="e">引数</param>
        public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult
        {
            // Raised on every path through ErrorCheck, canceled, failed or passed, so a subscriber
            // sees each check exactly once.
            add
            {
                IInputError.ErrorCheckResultEventHandler existHandler;
                IInputError.ErrorCheckResultEventHandler newHandler;
                do
                {
                    existHandler = ErrorCheckResultEvent;
                    newHandler = (IInputError.ErrorCheckResultEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((IInputError.ErrorCheckResultEventHandler)System.Threading.Interlocked.CompareExchange(ref ErrorCheckResultEvent, newHandler, existHandler) != existHandler);
            }

            // Uses the same retry loop; after removal, ErrorCheck still runs all its checks but
            // reports no result.
            remove
            {
                IInputError.ErrorCheckResultEventHandler existHandler;
                IInputError.ErrorCheckResultEventHandler newHandler;
                do
                {
                    existHandler = ErrorCheckResultEvent;
                    newHandler = (IInputError.ErrorCheckResultEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((IInputError.ErrorCheckResultEventHandler)System.Threading.Interlocked.CompareExchange(ref ErrorCheckResultEvent, newHandler, existHandler) != existHandler);
            }
        }

        #endregion


        #region " IInputControl実装コード "

        /// <summary>
        /// [ Enter ]キーが押された際にフォーカス移動などを行う前にイベントを通知するイベントハンドラです。
        /// </summary>
        /// <param name="sender">発信元インスタンス</param>
        /// <param name="e">外部引数</param>
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter
        {
            // Raised from OnKeyPress only after the accepted key passed ErrorCheckByControl; a
            // handler can set MoveCancel to keep focus on this control.
            add
            {
                IInputControl.KeyPressEnterEventHandler existHandler;
                IInputControl.KeyPressEnterEventHandler newHandler;
                do
                {
                    existHandler = KeyPressEnterEvent;
                    newHandler = (IInputControl.KeyPressEnterEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((IInputControl.KeyPressEnterEventHandler)System.Threading.Interlocked.CompareExchange(ref KeyPressEnterEvent, newHandler, existHandler) != existHandler);
            }

            // Unsubscribes with the shared retry pattern; without handlers, OnKeyPress goes
            // straight on to the focus move.
            remove
            {
                IInputControl.KeyPressEnterEventHandler existHandler;
                IInputControl.KeyPressEnterEventHandler newHandler;
                do
                {
                    existHandler = KeyPressEnterEvent;
                    newHandler = (IInputControl.KeyPressEnterEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((IInputControl.KeyPressEnterEventHandler)System.Threading.Interlocked.CompareExchange(ref KeyPressEnterEvent, newHandler, existHandler) != existHandler);
            }
        }

        #endregion

        #region " IControlClear実装コード "

        /// <summary>
        /// 独自のコントロールのクリア処理の実行前通知イベントです。
        /// </summary>
        /// <param name="sender">イベント発信元のオブジェクトインスタンス</param>
        /// <param name="e">外部引数</param>
        public event IControlClear.ControlClearingEventHandler ControlClearing
        {
            // Raised first in ControlClear after errors are cleared; setting Cancel skips the
            // reset, the restore and ControlCleared.
            add
            {
                IControlClear.ControlClearingEventHandler existHandler;
                IControlClear.ControlClearingEventHandler newHandler;
                do
                {
                    existHandler = ControlClearingEvent;
                    newHandler = (IControlClear.ControlClearingEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((IControlClear.ControlClearingEventHandler)System.Threading.Interlocked.CompareExchange(ref ControlClearingEvent, newHandler, existHandler) != existHandler);
            }

            // Same compare-and-retry removal as the other events.
            remove
            {
                IControlClear.ControlClearingEventHandler existHandler;
                IControlClear.ControlClearingEventHandler newHandler;
                do
                {
                    existHandler = ControlClearingEvent;
                    newHandler = (IControlClear.ControlClearingEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((IControlClear.ControlClearingEventHandler)System.Threading.Interlocked.CompareExchange(ref ControlClearingEvent, newHandler, existHandler) != existHandler);
            }
        }

        /// <summary>
        /// 独自のコントロールのクリア処理の実行後通知イベントです。
        /// </summary>
        /// <param name="sender">イベント発信元のオブジェクトインスタンス</param>
        /// <param name="e">外部引数</param>
        public event IControlClear.ControlClearedEventHandler ControlCleared
        {
            // Raised last in ControlClear, after both ClearValue and any saved value have been
            // applied, so handlers see the final Checked state.
            add
            {
                IControlClear.ControlClearedEventHandler existHandler;
                IControlClear.ControlClearedEventHandler newHandler;
                do
                {
                    existHandler = ControlClearedEvent;
                    newHandler = (IControlClear.ControlClearedEventHandler)System.Delegate.Combine(existHandler, value);
                }
                while ((IControlClear.ControlClearedEventHandler)System.Threading.Interlocked.CompareExchange(ref ControlClearedEvent, newHandler, existHandler) != existHandler);
            }

            // Detaches with the shared retry loop.
            remove
            {
                IControlClear.ControlClearedEventHandler existHandler;
                IControlClear.ControlClearedEventHandler newHandler;
                do
                {
                    existHandler = ControlClearedEvent;
                    newHandler = (IControlClear.ControlClearedEventHandler)System.Delegate.Remove(existHandler, value);
                }
                while ((IControlClear.ControlClearedEventHandler)System.Threading.Interlocked.CompareExchange(ref ControlClearedEvent, newHandler, existHandler) != existHandler);
            }
        }

        #endregion

        #region " プロパティ "

        private InputControlSetting _myControlSetting;
        /// <summary>
        /// コントロールの基本設定を行います。（IInputControl）
        /// </summary>
        /// <returns>コントロールの基本設定</returns>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(false)]
        [Description("入力関連のコントロール全般での共通設定を行います。")]
        [Category("Extend - 動作")]
        public InputControlSetting ControlSetting
        {
            // Getter only; the returned object is the instance from the constructor, and
            // OnKeyPress reads its IsMoveEnterKey.
            get
            {
                return _myControlSetting;
            }
        }

        /// <summary>
        /// コントロール間の連動制御設定を参照／設定します。
        /// </summary>
        /// <returns>連動制御設定</returns>
        private List<LinkControlSetteing> _linkControl;

        private bool _isControlTabKey;
        /// <summary>
        /// TABキーの独自に制御するかどうかを指定します。（IInputControl）
        /// </summary>
        /// <returns>TABキーの独自制御の有無</returns>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。")]
        [Category("Extend - 動作")]
        public virtual bool IsControlTabKey
        {
            // When true, OnPreviewKeyDown marks Tab as an input key so it reaches OnKeyPress and
            // is handled like Enter.
            get
            {
                return _isControlTabKey;
            }
            set
            {
                _isControlTabKey = value;
            }
        }

        private bool _isErrorCheckValidate;
        /// <summary>
        /// Validateイベント呼び出し時に自動的にエラーチェックを実行するかどうかを指定します。（IInputError）
        /// </summary>
        /// <returns>Validateイベント呼び出し時の自動エラーチェックの有無</returns>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。")]
        [Category("Extend - 動作")]
        public virtual bool IsErrorCheckValidate
        {
            // Read by OnValidating; false stops focus loss from triggering a check, while Enter
            // and Tab still check through OnKeyPress.
            get
            {
                return _isErrorCheckValidate;
            }
            set
            {
                _isErrorCheckValidate = value;
            }
        }

        private InputErrorInfo _errorInfo;
        /// <summary>
        /// ユーザーが入力したデータの妥当性確認で設定されたエラー内容を参照します。（IInputError）
        /// </summary>
        /// <returns>エラー管理情報</returns>
        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            // ClearErrorItem swaps in a new InputErrorInfo on every check and clear, so a
            // reference taken from this getter earlier keeps the old messages.
            get
            {
                return _errorInfo;
            }
        }

        private InputErrorProviderSetting _errorProviderSetting;
        /// <summary>
        /// エラープロバイダの表示設定を参照／設定します。（IInputError）
        /// </summary>
        /// <returns>エラープロバイダの表示設定プロパティのインスタンス</returns>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
        [Category("Extend - エラーチェック")]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            // Passed to the form's error provider whenever messages are shown, in ErrorCheck and
            // SetErrorItem.
            get
            {
                return _errorProviderSetting;
            }
        }

        private InputErrorSetting _errorSetting;
        /// <summary>
        /// エラー処理の詳細設定を参照します。（IInputError）
        /// </summary>
        /// <returns>エラー設定情報</returns>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")]
        [Category("Extend - エラーチェック")]
        public InputErrorSetting ErrorSetting
        {
            // Its RunErrorCheck value decides in ErrorCheckByControl whether key and validation
            // paths check at all; direct calls to ErrorCheck ignore it.
            get
            {
                return _errorSetting;
            }
        }

        private bool _isControlClear;
        /// <summary>
        /// 独自コントロールのクリア処理があるかどうかを指定します。（IControlClear）
        /// </summary>
        /// <returns>クリア処理の有無</returns>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("自動でクリア処理を行う場合はTrueを設定します。")]
        [Category("Extend - 初期化")]
        public bool IsControlClear
        {
            // Controls only the ClearValue assignment in ControlClear; the clearing events and the
            // saved-value restore still run when this is false.
            get
            {
                return _isControlClear;
            }
            set
            {
                _isControlClear = value;
            }
        }

        private bool _clearValue;
        /// <summary>
        /// コントロールをクリア処理を行った際にコントロールに設定する値を参照／設定します。
        /// </summary>
        /// <remarks>
        /// このプロパティが無効(False)の場合は、コントロールでEnabled=Trueで動作し、かつ、Visible=Trueのとき下記の動作を行います。
        /// <para>　このプロパティが無効(False)の場合は、ユーザーがマニュアル設定を行ったときに[ Checked ]が使用されても問題はありませんが、マニュアル設定されないままにコントロールのクリアメソッドである[ ControlClear ]が実行された場合は、[ Checked ]は無効(False)の形で初期化されます。</para>
        /// <para>　このプロパティが有効(True)の場合は、ユーザーがマニュアル設定を行ったときに[ Checked ]が使用されても問題はありませんが、マニュアル設定されないままにコントロールのクリアメソッドである[ ControlClear ]が実行された場合は、[ Checked ]は有効(True)の形で初期化されます。</para>
        /// <para>　このプロパティの意図としては、システムの仕様で初期状態が有効(True)で動作させる場合には、基本的には初期化のClearメソッドに任せ、[ Checked ]の初期値(Modifier = Friend等)は有効(True)の形で管理するほうがプログラム全体の整合性がとれた形で実装できます。</para>
        /// </remarks>
        /// <returns>初期化時に設定される値</returns>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("[ IsControlClearプロパティ = True ]が選択されている場合にCheckedに設定される値です")]
        [Category("Extend - 初期化")]
        public bool ClearValue
        {
            // Applied in ControlClear before any saved value is read, so with
            // IsControlValueManagement on, a stored value overrides this one.
            get
            {
                return _clearValue;
            }

            set
            {
                _clearValue = value;
            }
        }

        private EnterKeyWaitActions _enterKeyWaitAction;
        /// <summary>
        /// Enterキーが押された場合に行う待ち合わせ動作を設定します。
        /// </summary>
        /// <returns>オプション</returns>
        [Browsable(true)]
        [DefaultValue(typeof(EnterKeyWaitActions), "None")]
        [Description("Enterキーが押された場合に行う待ち合わせ動作を設定します。\r\nWaitCursor：マウスポインタを砂時計に変更")]
        [Category("Extend - 表示")]
        public EnterKeyWaitActions EnterKeyWaitAction
        {
            // Read in EnterKeyWaitActionStart and EnterKeyWaitActionEnd around the Enter or Tab
            // handling in OnKeyPress.
            get
            {
                return _enterKeyWaitAction;
            }

            set
            {
                _enterKeyWaitAction = value;
            }
        }

        private bool _isControlValueManagement;
        /// <summary>
        /// 設定ファイルにてコントロール内容を保存／復元するかどうかを指定します。（IControlValue）
        /// </summary>
        /// <returns>設定ファイルでの値の保存／復元の有無</returns>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("コントロール内容(Checkedプロパティ)を設定ファイルより復元／保存する場合はTrueを設定します。設定ファイルは、[ MyApplication.GetAppDataRoot ] + [ \\TorriTecCoreControlValues.xml ]に保存されます。また、復元のタイミングはControlClear(クリア時)で行われ、保存のタイミングはErrorCheck(エラーチェック成功時)に行われます。")]
        [Category("Extend - 保存／復元")]
        public bool IsControlValueManagement
        {
            // When true, ErrorCheck saves Checked after a passing or canceled check, and
            // ControlClear restores it after applying ClearValue.
            get
            {
                return _isControlValueManagement;
            }

            set
            {
                _isControlValueManagement = value;
            }
        }

        private ControlValueAccessKeyList _controlValueAccessKey;
        /// <summary>
        /// 設定ファイル保存する場合のコントロールを一意に識別するためのアクセスキー方法を参照／設定します。　(IControlValue)
        /// </summary>
        /// <remarks>このプロパティはIsControlValueManagementがTrueの時のみ有効です。</remarks>
        /// <returns>アクセスキー方法</returns>
        [Browsable(true)]
        [DefaultValue(typeof(ControlValueAccessKeyList), "UniqueKey")]
        [Description("コントロール内容を設定ファイルに保存、復元する場合に使用するアクセスキーを設定してください。")]
        [Category("Extend - 保存／復元")]
        public ControlValueAccessKeyList ControlValueAccessKey
        {
            // This value and ControlValueOriginalKey are not read here; they are exposed for the
            // hosting form's value store, which receives this control as an argument.
            get
            {
                return _controlValueAccessKey;
            }

            set
            {
                _controlValueAccessKey = value;
            }
        }

        private string _controlValueOriginalKey;
        /// <summary>
        /// 設定ファイル保存する場合のコントロールを識別するためのアクセスキー文字列を直接指定する場合のアクセスキー文字列を参照／設定します。　(IControlValue)
        /// </summary>
        /// <remarks>このプロパティは、IsControlValueManagementがTrueかつControlValueAccessKeyがOriginalKeyの時のみ有効です。</remarks>
        /// <returns>アクセスキー文字列</returns>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("[ ControlValueAccessKey = OriginalKey ]とした場合は、ここで使用するキー文字列を設定してください。ここで指定されたキー文字列で設定が保存されるので複数のコントロールで保存内容を共有できます。")]
        [Category("Extend - 保存／復元")]
        public string ControlValueOriginalKey
        {
            // Only stored here; the key is taken from the control by the form's ControlValueRead
            // and ControlValueWrite.
            get
            {
                return _controlValueOriginalKey;
            }

            set
            {
                _controlValueOriginalKey = value;
            }
        }

        /// <summary>
        /// Baseline compared with Checked in UserModified and refreshed only by UserModifiedReset;
        /// ControlClear does not update it.
        /// </summary>
        private bool _modifiedValue;

        /// <summary>
        /// True only between a successful Enter or Tab move in OnKeyPress and the next
        /// OnValidating, which resets it in its finally block.
        /// </summary>
        private bool _isCancelValidateCheck;
        #endregion

        #region " IUserModified "

        /// <summary>
        /// ユーザーがコントロールの値を変更しているかを参照します。(IUserModified)
        /// </summary>
        /// <returns>変更有無</returns>
        /// <remarks>
        /// プロパティの実装方法もさまざまで、チェックボックスの1つにしてもEnabled／VisibleをUserModifiedの判定対象とするか／しないかで処理は大きく異なります。これは、コントロールの値（[ IInController ]等で扱われる値）がException対象としているときは、ほとんどの場合EnabledやVisibleもあわせて変更することが多く、チェックボックスの変更だけを無視することは非常に危険であること。
        /// </remarks>
        [Browsable(false)]
        public bool UserModified
        {
            // A disabled or hidden box never counts as modified; otherwise the answer depends on
            // value, not on clicks. Example: reset while unchecked stores false; the user checks
            // it and this returns true; unchecking again returns false.
            get
            {
                // The non-short-circuit | evaluates both properties, but the result matches ||
                // since neither read has side effects.
                if (Enabled == false | Visible == false)
                {
                    return false;
                }
                else if (Checked == _modifiedValue)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        #endregion

        #region " 抽象メソッド実装コード "


        #region " エラーチェック処理 "

        /// <summary>
        /// エラーチェック処理を実行します。（IInputError）
        /// </summary>
        /// <returns>正常の場合はTrue、エラーの場合はFalseを返却します</returns>
        public bool ErrorCheck()
        {
            // Starts from an empty message list and a blank provider, so messages from an earlier
            // run never carry over.
            ClearErrorItem();
            ErrorCheckingEventArgs e = new ErrorCheckingEventArgs();
            IInputError.ErrorCheckingEventHandler existHandler = ErrorCheckingEvent;
            if (existHandler != null)
            {
                existHandler(this, e);
            }
            // A canceled check still saves and still raises ErrorCheckResult, so value storage and
            // result listeners behave as if the check had passed.
            if (e.Cancel == true)
            {
                // エラーチェックをキャンセル要求が来た場合
                // なお、もし、コントロールが値管理する型の場合は保存を行う
                if (IsControlValueManagement == true)
                {
                    ControlValueWrite();
                }
                IInputError.ErrorCheckResultEventHandler existHandler1 = ErrorCheckResultEvent;
                if (existHandler1 != null)
                {
                    existHandler1(this, new ErrorCheckResultEventArgs(this));
                }
                return true;  // キャンセル要求が来た場合は、エラーチェック済として無条件でTrueで復帰する
            }
            else if (MyErrorCheck() == false)
            {
                // 固有のエラーチェック条件がある場合は、ここで行う（例：必須エラー）
                // 固有のエラーチェックで、エラーが発生した場合には、呼び出しもとからのイベントをハンドルしても、もう一度エラーチェックができるようにエラー状態をもどすように実装してください。
                IInputError.ErrorCheckResultEventHandler existHandler1 = ErrorCheckResultEvent;
                // Values are not saved on this path, so a failed check leaves the stored value as
                // it was.
                if (existHandler1 != null)
                {
                    existHandler1(this, new ErrorCheckResultEventArgs(this));
                }
                return false;
            }
            else
            {
                // 呼び出しもとのイベント内容確認
                ErrorCheckedEventArgs e2 = new ErrorCheckedEventArgs();
                // ErrorChecked handlers report problems by adding to e2.ErrorMessage; they have no
                // Cancel, and the messages decide the outcome below.
                IInputError.ErrorCheckedEventHandler existHandler2 = ErrorCheckedEvent;
                if (existHandler2 != null)
                {
                    existHandler2(this, e2);
                }
                // 最終判定を行う
                foreach (var itm in e2.ErrorMessage)
                {
                    // Messages are added to the fresh _errorInfo created by ClearErrorItem, so the
                    // error list holds only this run's messages.
                    _errorInfo.AddError(itm);
                }
                IInputError.ErrorCheckResultEventHandler existHandler3 = ErrorCheckResultEvent;
                // Raised before the provider text is set, so result handlers see ErrorInfo filled
                // but the provider still blank from ClearErrorItem.
                if (existHandler3 != null)
                {
                    existHandler3(this, new ErrorCheckResultEventArgs(this));
                }
                // Example: one handler adds one message, Count is 1, the provider shows it and the
                // method returns false without saving Checked.
                if (e2.ErrorMessage.Count > 0)
                {
                    // もし、ErrorCheckedEventでエラー設定が行われている場合は処理を異常終了する
                    // The messages are joined with CRLF into one provider text. For example, two
                    // messages "A" and "B" show as "A\r\nB".
                    MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
                    return false;
                }
                else
                {
                    // ここでエラーなし
                    if (IsControlValueManagement == true)
                    {
                        ControlValueWrite();
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// エラー項目をクリアします。[ ErrorCheck ]を実行する前に呼び出しもとからコールされます。（IInputError）
        /// </summary>
        public void ClearErrorItem()
        {
            // Replaced rather than emptied, so ErrorInfo returns a new object after every call.
            _errorInfo = new InputErrorInfo();
            // The two-argument SetError with empty text removes the provider's mark from this
            // control; MyForm requires a FormExBase host.
            MyForm().MyErrProvider.SetError(this, "");
        }

        #endregion

        #region " クリア処理 "

        /// <summary>
        /// コントロールのクリア処理を行います。（IControlClear）
        /// </summary>
        public void ControlClear()
        {
            // Clearing also drops any error display, so a reset control never shows an old error
            // mark.
            ClearErrorItem();
            var e = new ControlClearingEventArgs();
            IControlClear.ControlClearingEventHandler existHandler = ControlClearingEvent;
            if (existHandler != null)
            {
                existHandler(this, e);
            }
            // Canceling skips everything below, leaving Checked unchanged and not raising
            // ControlCleared.
            if (e.Cancel == false)
            {
                if (IsControlClear == true)
                {
                    // Assigning Checked raises the CheckBox's normal change events when the value
                    // differs; UserModified's baseline is not touched.
                    Checked = _clearValue;
                }
                // クリア処理には、保存されている値を使用する　（例：クリア処理）
                if (IsControlValueManagement == true)
                {
                    // Runs after the ClearValue assignment, so a stored value wins. Example:
                    // ClearValue false and a saved "True" leave the box checked.
                    ControlValueRead();
                }
                var e2 = new ControlClearedEventArgs();
                IControlClear.ControlClearedEventHandler existHandler2 = ControlClearedEvent;
                if (existHandler2 != null)
                {
                    existHandler2(this, e2);
                }
            }
        }

        #endregion

        #region " IUserModified処理 "

        /// <summary>
        /// ユーザーの変更状態をリセットします。
        /// </summary>
        /// <remarks>
        /// ユーザーの変更には色々あり、ユーザーの変更状態をリセットをプロパティで実装する代わりに、メソッドにするほうが意味上の分かりやすさから好んでいます。
        /// </remarks>
        public void UserModifiedReset()
        {
            // Captures the current Checked as the value that UserModified treats as unchanged.
            _modifiedValue = Checked;
        }

        #endregion

        #region " IControlValueManagement処理 "

        /// <summary>
        ///  コントロールの値を管理ファイルから読み込んで復元します。  (IControlValue)
        /// </summary>
        public void ControlValueRead()
        {
            // The form looks up the stored value using this control; null means nothing is stored
            // and Checked stays as ControlClear left it.
            var value1 = MyForm().ControlValueRead(this);
            if (value1 != null)
            {
                bool rtn = false;
                // Only text bool.TryParse accepts, such as "True" or "false", is applied; any
                // other stored value leaves Checked unchanged rather than throwing.
                if (bool.TryParse(value1.ToString(), out rtn) == true)
                {
                    // TryParse already succeeded on the same text, so this conversion applies the
                    // parsed value.
                    Checked = Convert.ToBoolean(value1);
                }
            }
        }

        /// <summary>
        /// コントロールの値を管理ファイルに書き込んで保存します  (IControlValue)
        /// </summary>
        public void ControlValueWrite()
        {
            // Checked.ToString() gives "True" or "False", which ControlValueRead parses back, so a
            // saved value round-trips unchanged.
            MyForm().ControlValueWrite(this, Checked.ToString());
        }

        #endregion

        #region " 特殊イベント "

        /// <summary>
        /// キーが押されたときにイベントを発生させるように独自実装を行っています。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Each key press clears the skip flag first, so it can only be set by the move made
            // during this press.
            if (this.DesignMode == false)
            {
                _isCancelValidateCheck = false;
                // Enter／TABキーが押された場合
                if (SharedControl.IsKeyPressEnterOrTabKey(e) == true)
                {
                    // Wrapped in try/finally so the wait cursor is reset even when a handler or
                    // the error check throws.
                    EnterKeyWaitActionStart();
                    try
                    {
                        // Because Handled is already set, the base call in the else branch below
                        // receives a handled key.
                        e.Handled = true;  // 接続先コントロールでEnter等のキーを使用しているケースはあまりないため、ここで完全にキャンセルする
                        // エラーチェック条件を満たすときのみ処理を行う
                        if (ErrorCheckByControl())
                        {
                            // 呼び出しもとにイベントを通知
                            KeyPressEnterEventArgs e1 = new KeyPressEnterEventArgs();
                            // Reached only when the check passed or ErrorSetting disables
                            // automatic checks; on failure focus stays here and the key is
                            // swallowed.
                            IInputControl.KeyPressEnterEventHandler existHandler = KeyPressEnterEvent;
                            if (existHandler != null)
                            {
                                existHandler(this, e1);
                            }
                            // エンターキーが押された場合にフォーカス移動などを行います
                            if (_myControlSetting.IsMoveEnterKey == true)
                            {
                                // MoveCancel only stops the focus move; EnterKeyMoveClick below
                                // still runs.
                                if (e1.MoveCancel == false)
                                {
                                    // 重複チェック防止用のフラグを設定
                                    _isCancelValidateCheck = true;
                                    // The flag is set before moving because leaving this control
                                    // raises its Validating, and OnValidating then skips the check
                                    // just done; Shift held reverses the direction (forward is
                                    // false), and the move uses tab-stop controls only, nested
                                    // containers and wrap-around.
                                    FindForm().SelectNextControl(this, !MyProject.Computer.Keyboard.ShiftKeyDown, true, true, true);
                                }
                                // フォーカスをフォームの'EnterKeyButtonを移動
                                SharedControl.EnterKeyMoveClick(this.FindForm());
                            }
                            else
                            {
                                // Used when Enter-move is off, letting base CheckBox handling and
                                // KeyPress subscribers see the key.
                                base.OnKeyPress(e);
                            }
                        }
                    }
                    finally
                    {
                        // Undoes EnterKeyWaitActionStart whether the check passed, failed or
                        // threw.
                        EnterKeyWaitActionEnd();
                    }
                }
                else
                {
                    // Keys other than Enter or Tab go through unchanged.
                    base.OnKeyPress(e);
                }
            }
            else
            {
                // At design time, keys get only the base behavior.
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// イベントでのエラーチェックを行います。
        /// </summary>
        /// <param name="e">外部引数</param>
        /// <remarks>なお、EnterKeyの場合は、EnterKey側で正常終了となると_isCancelValidateCheckにTrueを設定することでOnValidateのエラーチェック処理がスキップされます</remarks>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // The finally clears the skip flag on every exit, so one successful move suppresses at
            // most one check.
            try
            {
                // エラーチェックが有効かつ、コントロールがErrorCheck呼び出しによってのフォーカス移動で無い場合　または、キャンセルフラグが設定されているとき
                if (this.DesignMode == false && _isErrorCheckValidate == true && SharedControl.GetSuspendCheckValidate(this) == false && _isCancelValidateCheck == false)
                {
                    // ここでエラーチェック処理実行
                    ErrorCheckByControl();
                }
                // The Boolean check result is not applied to e, so an error shows on the provider
                // while Validating handlers alone decide whether focus is held.
                base.OnValidating(e);
            }
            finally
            {
                // Resetting even when the check is skipped prevents a stale flag from suppressing
                // a later, unrelated validation.
                _isCancelValidateCheck = false;
            }
        }

        /// <summary>
        /// バックボタンが押されたときの処理を行います。
        /// </summary>
        /// <param name="e">外部引数</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Shift+Tab also has KeyCode Tab, so both directions are claimed as input keys and
            // reach OnKeyPress instead of being used for dialog focus movement.
            if (this.DesignMode == false && _isControlTabKey == true && e.KeyCode == Keys.Tab)
            {
                // PreviewKeyDownで入力キーとしてTAB（バック含む）を認識させることで、バック時の勝手な動きをカスタマイズできるようにする
                e.IsInputKey = true;
            }
            // The base call still runs, so PreviewKeyDown subscribers see every key, including
            // Tab.
            base.OnPreviewKeyDown(e);
        }

        #endregion

        #region " 内部処理 "

        /// <summary>
        /// 固有のエラーチェック処理
        /// </summary>
        /// <returns>エラーチェック成功の場合はTrue、失敗の場合はFalse</returns>
        private bool MyErrorCheck()
        {
            // ここで独自のエラーチェック条件を追加する
            return true;
        }

        /// <summary>
        /// コントロールにエラー情報を設定します。
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        private void SetErrorItem(string errMsg)
        {
            // Adds to the messages already in _errorInfo, so repeated calls accumulate until
            // ClearErrorItem.
            _errorInfo.AddError(errMsg);
            // The provider is refreshed with every accumulated message, not only errMsg.
            MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
        }

        /// <summary>
        /// コントロールが設置されているフォームをFormExBase型に変換してリターンします。
        /// </summary>
        /// <returns>チェックボックスを持っているフォーム</returns>
        private FormExBase MyForm()
        {
            // Direct cast: if the host form is not a FormExBase the cast throws
            // InvalidCastException, and with no form FindForm returns null and callers fail on
            // member access.
            return (FormExBase)FindForm();
        }

        #endregion

        #region " 待ち処理実行制御系 "

        /// <summary>
        /// None leaves the cursor alone; WaitCursor shows the wait cursor on the top-level control
        /// while an accepted key is being handled.
        /// </summary>
        public enum EnterKeyWaitActions
        {
            None, 
            WaitCursor
        }

        /// <summary>
        /// Changes the cursor only for WaitCursor; None falls through the switch with no effect.
        /// </summary>
        private void EnterKeyWaitActionStart()
        {
            switch (_enterKeyWaitAction)
            {
                case EnterKeyWaitActions.WaitCursor:
                    // Set on the top-level control so the wait cursor shows across the whole
                    // window while checks and handlers run.
                    TopLevelControl.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    break;
            }
        }

        /// <summary>
        /// Called from OnKeyPress's finally, so every start is paired with an end.
        /// </summary>
        private void EnterKeyWaitActionEnd()
        {
            switch (_enterKeyWaitAction)
            {
                case EnterKeyWaitActions.WaitCursor:
                    // Sets Cursors.Default at the end, not whatever cursor was showing before the
                    // start.
                    TopLevelControl.Cursor = System.Windows.Forms.Cursors.Default;
                    break;
            }
        }

        #endregion

        #region " エラーチェックモード制御 "

        /// <summary>
        /// 独自の設定に基づいてエラーチェックを行います。
        /// </summary>
        /// <returns>エラーチェック結果（内容が正当の場合はTrue）</returns>
        private bool ErrorCheckByControl()
        {
            // Both modes skip the check and report success, so the key and Validating paths move
            // on as if valid; code that calls ErrorCheck directly still checks.
            if (ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck || ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly)
            {
                // 実行しないようの指定だったので復帰
                return true;
            }
            else if (ErrorCheck() == false)
            {
                // エラーなので復帰しない
                return false;
            }
            else
            {
                // Any other mode returns ErrorCheck's own result, which already includes event
                // handling, provider display and saving.
                return true;
            }
        }

        #endregion


        #endregion

    }

}
