/*
 * Extends the standard CheckedListBox with keyed items, a required-check rule, clear and
 * change-tracking support, and events for linked controls. Items come from ItemAdd or from
 * assigning DataSourceEx, and each one pairs display text in Items with a key and data object held
 * in _myDataSourceList at the same index. ErrorCheck clears the old error and consults
 * SharedControl. It then raises ErrorChecking, applies the IsMustChecked rule and raises
 * ErrorChecked, and any error is shown through the owning FormExBase's error provider. Enter or
 * Tab in OnKeyPress runs that check before moving focus, and sets a flag so the Validating event
 * raised by the move does not check a second time. UserModified compares the current checked keys
 * with the snapshot taken by UserModifiedReset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Collections;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.My;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// Several members call MyForm, so the control must sit on a FormExBase before error checking
    /// or clearing is used.
    /// </summary>
    [ToolboxBitmap(typeof(CheckedListBox))]
    public class CheckedListBoxExBase : CheckedListBox, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl
    {
        // 連動対応
        private ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent;

        /// <summary>
        /// Get-only, so the designer fills this same list instance with content serialization
        /// instead of replacing it.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [Category("Extend - 動作")]
        public List<LinkControlSetteing> LinkControl
        {
            get
            {
                return _linkControl;
            }
        }

        /// <summary>
        /// Lock-free add: the delegate is read, combined and swapped only if the field still holds
        /// what was read. Suppose another thread changes the field from A to B in between.
        /// CompareExchange then returns B, which differs from A, so the loop retries and combines
        /// with B. Every event accessor below uses this same pattern.
        /// </summary>
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged
        {
            add
            {
                ILinkControl.EnabledAnyChangedEventHandler handler2;
                ILinkControl.EnabledAnyChangedEventHandler enabledAnyChangedEvent = EnabledAnyChangedEvent;
                do
                {
                    handler2 = enabledAnyChangedEvent;
                    ILinkControl.EnabledAnyChangedEventHandler value2 = (ILinkControl.EnabledAnyChangedEventHandler)Delegate.Combine(handler2, value);
                    enabledAnyChangedEvent = Interlocked.CompareExchange(ref EnabledAnyChangedEvent, value2, handler2);
                }
                while (enabledAnyChangedEvent != handler2);
            }
            // Same retry loop as add, using Delegate.Remove, so a concurrent add or remove is
            // never lost.
            remove
            {
                ILinkControl.EnabledAnyChangedEventHandler handler2;
                ILinkControl.EnabledAnyChangedEventHandler enabledAnyChangedEvent = EnabledAnyChangedEvent;
                do
                {
                    handler2 = enabledAnyChangedEvent;
                    ILinkControl.EnabledAnyChangedEventHandler value2 = (ILinkControl.EnabledAnyChangedEventHandler)Delegate.Remove(handler2, value);
                    enabledAnyChangedEvent = Interlocked.CompareExchange(ref EnabledAnyChangedEvent, value2, handler2);
                }
                while (enabledAnyChangedEvent != handler2);
            }
        }

        private ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChangedEvent;

        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged
        {
            add
            {
                ILinkControl.VisibleAnyChangedEventHandler handler2;
                ILinkControl.VisibleAnyChangedEventHandler visibleAnyChangedEvent = VisibleAnyChangedEvent;
                do
                {
                    handler2 = visibleAnyChangedEvent;
                    ILinkControl.VisibleAnyChangedEventHandler value2 = (ILinkControl.VisibleAnyChangedEventHandler)Delegate.Combine(handler2, value);
                    visibleAnyChangedEvent = Interlocked.CompareExchange(ref VisibleAnyChangedEvent, value2, handler2);
                }
                while (visibleAnyChangedEvent != handler2);
            }
            remove
            {
                ILinkControl.VisibleAnyChangedEventHandler handler2;
                ILinkControl.VisibleAnyChangedEventHandler visibleAnyChangedEvent = VisibleAnyChangedEvent;
                do
                {
                    handler2 = visibleAnyChangedEvent;
                    ILinkControl.VisibleAnyChangedEventHandler value2 = (ILinkControl.VisibleAnyChangedEventHandler)Delegate.Remove(handler2, value);
                    visibleAnyChangedEvent = Interlocked.CompareExchange(ref VisibleAnyChangedEvent, value2, handler2);
                }
                while (visibleAnyChangedEvent != handler2);
            }
        }

        /// <summary>
        /// Hides the base property with new, so the event fires only when the setter is reached
        /// through this type. Setting Enabled through a Control reference bypasses it. The event is
        /// raised on every set, even when the value does not change.
        /// </summary>
        new public bool Enabled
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

        /// <summary>
        /// Same hiding as Enabled: VisibleAnyChanged fires only through this type and on every set.
        /// </summary>
        new public bool Visible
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
        /// Listeners are not called in design mode, so linked controls are not changed inside the
        /// designer.
        /// </summary>
        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                EnabledAnyChangedEvent?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Forwards the interface call to the virtual method, so overrides in derived classes also
        /// run when called through ILinkControl.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }

        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                VisibleAnyChangedEvent?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Interface forwarder, as for OnEnabledAnyChanged.
        /// </summary>
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }

        // クリア対応
        public enum ClearTypeList
        {
            // クリア方法
            CheckedAll = 0,
            UnCheckedAll = 1,
            /// <summary>
            /// Assigns null to DataSourceEx through its setter, which empties both Items and the
            /// key list.
            /// </summary>
            DataSourceClear = 2
        }

        // エラーチェック対応
        private IInputError.ErrorCheckingEventHandler ErrorCheckingEvent;

        /// <summary>
        /// Raised before the control's own rule. A handler that sets Cancel makes ErrorCheck report
        /// success without applying IsMustChecked or raising ErrorChecked.
        /// </summary>
        public event IInputError.ErrorCheckingEventHandler ErrorChecking
        {
            add
            {
                IInputError.ErrorCheckingEventHandler handler2;
                IInputError.ErrorCheckingEventHandler errorCheckingEvent = ErrorCheckingEvent;
                do
                {
                    handler2 = errorCheckingEvent;
                    IInputError.ErrorCheckingEventHandler value2 = (IInputError.ErrorCheckingEventHandler)Delegate.Combine(handler2, value);
                    errorCheckingEvent = Interlocked.CompareExchange(ref ErrorCheckingEvent, value2, handler2);
                }
                while (errorCheckingEvent != handler2);
            }
            remove
            {
                IInputError.ErrorCheckingEventHandler handler2;
                IInputError.ErrorCheckingEventHandler errorCheckingEvent = ErrorCheckingEvent;
                do
                {
                    handler2 = errorCheckingEvent;
                    IInputError.ErrorCheckingEventHandler value2 = (IInputError.ErrorCheckingEventHandler)Delegate.Remove(handler2, value);
                    errorCheckingEvent = Interlocked.CompareExchange(ref ErrorCheckingEvent, value2, handler2);
                }
                while (errorCheckingEvent != handler2);
            }
        }

        private IInputError.ErrorCheckedEventHandler ErrorCheckedEvent;

        /// <summary>
        /// Raised only after the built-in rule passes. Messages that handlers put into ErrorMessage
        /// are added to ErrorInfo and make ErrorCheck return false.
        /// </summary>
        public event IInputError.ErrorCheckedEventHandler ErrorChecked
        {
            add
            {
                IInputError.ErrorCheckedEventHandler handler2;
                IInputError.ErrorCheckedEventHandler errorCheckedEvent = ErrorCheckedEvent;
                do
                {
                    handler2 = errorCheckedEvent;
                    IInputError.ErrorCheckedEventHandler value2 = (IInputError.ErrorCheckedEventHandler)Delegate.Combine(handler2, value);
                    errorCheckedEvent = Interlocked.CompareExchange(ref ErrorCheckedEvent, value2, handler2);
                }
                while (errorCheckedEvent != handler2);
            }
            remove
            {
                IInputError.ErrorCheckedEventHandler handler2;
                IInputError.ErrorCheckedEventHandler errorCheckedEvent = ErrorCheckedEvent;
                do
                {
                    handler2 = errorCheckedEvent;
                    IInputError.ErrorCheckedEventHandler value2 = (IInputError.ErrorCheckedEventHandler)Delegate.Remove(handler2, value);
                    errorCheckedEvent = Interlocked.CompareExchange(ref ErrorCheckedEvent, value2, handler2);
                }
                while (errorCheckedEvent != handler2);
            }
        }

        private IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent;

        /// <summary>
        /// Raised on each of the three exits of ErrorCheck that follow the SharedControl gate:
        /// cancelled, built-in failure, and after ErrorChecked. It is not raised when that gate
        /// returns false.
        /// </summary>
        public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult
        {
            add
            {
                IInputError.ErrorCheckResultEventHandler handler2;
                IInputError.ErrorCheckResultEventHandler errorCheckResultEvent = ErrorCheckResultEvent;
                do
                {
                    handler2 = errorCheckResultEvent;
                    IInputError.ErrorCheckResultEventHandler value2 = (IInputError.ErrorCheckResultEventHandler)Delegate.Combine(handler2, value);
                    errorCheckResultEvent = Interlocked.CompareExchange(ref ErrorCheckResultEvent, value2, handler2);
                }
                while (errorCheckResultEvent != handler2);
            }
            remove
            {
                IInputError.ErrorCheckResultEventHandler handler2;
                IInputError.ErrorCheckResultEventHandler errorCheckResultEvent = ErrorCheckResultEvent;
                do
                {
                    handler2 = errorCheckResultEvent;
                    IInputError.ErrorCheckResultEventHandler value2 = (IInputError.ErrorCheckResultEventHandler)Delegate.Remove(handler2, value);
                    errorCheckResultEvent = Interlocked.CompareExchange(ref ErrorCheckResultEvent, value2, handler2);
                }
                while (errorCheckResultEvent != handler2);
            }
        }

        // InputControl対応
        private IInputControl.KeyPressEnterEventHandler KeyPressEnterEvent;

        /// <summary>
        /// Raised from OnKeyPress only after Enter or Tab passed the error check. Setting
        /// MoveCancel keeps focus here, but the key is still consumed when IsMoveEnterKey is on.
        /// </summary>
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter
        {
            add
            {
                IInputControl.KeyPressEnterEventHandler handler2;
                IInputControl.KeyPressEnterEventHandler keyPressEnterEvent = KeyPressEnterEvent;
                do
                {
                    handler2 = keyPressEnterEvent;
                    IInputControl.KeyPressEnterEventHandler value2 = (IInputControl.KeyPressEnterEventHandler)Delegate.Combine(handler2, value);
                    keyPressEnterEvent = Interlocked.CompareExchange(ref KeyPressEnterEvent, value2, handler2);
                }
                while (keyPressEnterEvent != handler2);
            }
            remove
            {
                IInputControl.KeyPressEnterEventHandler handler2;
                IInputControl.KeyPressEnterEventHandler keyPressEnterEvent = KeyPressEnterEvent;
                do
                {
                    handler2 = keyPressEnterEvent;
                    IInputControl.KeyPressEnterEventHandler value2 = (IInputControl.KeyPressEnterEventHandler)Delegate.Remove(handler2, value);
                    keyPressEnterEvent = Interlocked.CompareExchange(ref KeyPressEnterEvent, value2, handler2);
                }
                while (keyPressEnterEvent != handler2);
            }
        }

        // IContorlClear対応
        private IControlClear.ControlClearingEventHandler ControlClearingEvent;

        /// <summary>
        /// Cancel skips both the clearing and ControlCleared, but the error display has already
        /// been cleared by then.
        /// </summary>
        public event IControlClear.ControlClearingEventHandler ControlClearing
        {
            add
            {
                IControlClear.ControlClearingEventHandler handler2;
                IControlClear.ControlClearingEventHandler controlClearingEvent = ControlClearingEvent;
                do
                {
                    handler2 = controlClearingEvent;
                    IControlClear.ControlClearingEventHandler value2 = (IControlClear.ControlClearingEventHandler)Delegate.Combine(handler2, value);
                    controlClearingEvent = Interlocked.CompareExchange(ref ControlClearingEvent, value2, handler2);
                }
                while (controlClearingEvent != handler2);
            }
            remove
            {
                IControlClear.ControlClearingEventHandler handler2;
                IControlClear.ControlClearingEventHandler controlClearingEvent = ControlClearingEvent;
                do
                {
                    handler2 = controlClearingEvent;
                    IControlClear.ControlClearingEventHandler value2 = (IControlClear.ControlClearingEventHandler)Delegate.Remove(handler2, value);
                    controlClearingEvent = Interlocked.CompareExchange(ref ControlClearingEvent, value2, handler2);
                }
                while (controlClearingEvent != handler2);
            }
        }

        private IControlClear.ControlClearedEventHandler ControlClearedEvent;

        /// <summary>
        /// Raised whenever ControlClearing was not cancelled, including when IsControlClear is
        /// false and nothing was changed.
        /// </summary>
        public event IControlClear.ControlClearedEventHandler ControlCleared
        {
            add
            {
                IControlClear.ControlClearedEventHandler handler2;
                IControlClear.ControlClearedEventHandler controlClearedEvent = ControlClearedEvent;
                do
                {
                    handler2 = controlClearedEvent;
                    IControlClear.ControlClearedEventHandler value2 = (IControlClear.ControlClearedEventHandler)Delegate.Combine(handler2, value);
                    controlClearedEvent = Interlocked.CompareExchange(ref ControlClearedEvent, value2, handler2);
                }
                while (controlClearedEvent != handler2);
            }
            remove
            {
                IControlClear.ControlClearedEventHandler handler2;
                IControlClear.ControlClearedEventHandler controlClearedEvent = ControlClearedEvent;
                do
                {
                    handler2 = controlClearedEvent;
                    IControlClear.ControlClearedEventHandler value2 = (IControlClear.ControlClearedEventHandler)Delegate.Remove(handler2, value);
                    controlClearedEvent = Interlocked.CompareExchange(ref ControlClearedEvent, value2, handler2);
                }
                while (controlClearedEvent != handler2);
            }
        }

        // InputControl対応
        private InputControlSetting _myControlSetting = new InputControlSetting();

        /// <summary>
        /// Get-only settings object; OnKeyPress reads IsMoveEnterKey from it to decide whether
        /// Enter or Tab moves focus.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(false)]
        [Description("入力関連のコントロール全般での共通設定を行います。")]
        [Category("Extend - 動作")]
        public InputControlSetting ControlSetting
        {
            get
            {
                return _myControlSetting;
            }
        }

        /// <summary>
        /// Read by OnKeyDown to enable the Ctrl+A toggle of every item.
        /// </summary>
        private bool _keyDownCheckStateChange = true;

        [Browsable(true)]
        [DefaultValue(true)]
        [Description("[ Ctrl+A ]ですべてチェック／未チェックを行うにはTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool KeyDownCheckStateChange
        {
            get
            {
                return _keyDownCheckStateChange;
            }

            set
            {
                _keyDownCheckStateChange = value;
            }
        }

        // InputControl対応
        private List<LinkControlSetteing> _linkControl = new List<LinkControlSetteing>();

        /// <summary>
        /// When true, OnPreviewKeyDown marks Tab as an input key so it reaches the key handlers
        /// instead of default focus movement.
        /// </summary>
        private bool _isControlTabKey = true;

        [Browsable(true)]
        [DefaultValue(true)]
        [Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。")]
        [Category("Extend - 動作")]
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

        // InputTextControl対応
        private bool _isErrorCheckValidate = true;

        /// <summary>
        /// Gates the error check in OnValidating; the Enter and Tab path in OnKeyPress checks
        /// regardless of this flag.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。")]
        [Category("Extend - 動作")]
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

        // エラーチェック対応
        private InputErrorInfo _errorInfo = new InputErrorInfo();

        /// <summary>
        /// ClearErrorItem replaces this instance, so a reference obtained earlier no longer
        /// reflects later errors.
        /// </summary>
        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            get
            {
                return _errorInfo;
            }
        }

        /// <summary>
        /// Checked in MyErrorCheck. An empty list counts as all unchecked, so with zero items and
        /// this set to true the check fails.
        /// </summary>
        private bool _isMustChecked = false;

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("１つ以上のチェック状態が必要な場合はTrueに設定してください。すべて未チェックをエラーとする意味。")]
        [Category("Extend - エラーチェック")]
        public bool IsMustChecked
        {
            get
            {
                return _isMustChecked;
            }

            set
            {
                _isMustChecked = value;
            }
        }

        // エラーチェック対応
        private InputErrorProviderSetting _errorProviderSetting = new InputErrorProviderSetting();

        /// <summary>
        /// Passed to the error provider each time an error is shown by SetErrorItem or by the
        /// ErrorChecked path.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
        [Category("Extend - エラーチェック")]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get
            {
                return _errorProviderSetting;
            }
        }

        // エラーチェック対応
        private InputErrorSetting _errorSetting = new InputErrorSetting();

        /// <summary>
        /// Read by SharedControl.IsNeedControlAutoCheck and by ErrorCheckByControl through its
        /// RunErrorCheck mode.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")]
        [Category("Extend - エラーチェック")]
        public InputErrorSetting ErrorSetting
        {
            get
            {
                return _errorSetting;
            }
        }

        // クリア対応
        private bool _isControlClear = true;

        /// <summary>
        /// When false, ControlClear still clears the error display and raises its events but leaves
        /// items and check states alone.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("自動でクリア処理を行う場合はTrueを設定します。")]
        [Category("Extend - 初期化")]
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

        // クリア対応
        private ClearTypeList _clearTypeList = ClearTypeList.UnCheckedAll;

        /// <summary>
        /// The default here matches the field's initial value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(ClearTypeList), "UnCheckedAll")]
        [Description("自動でクリア処理が行われた場合の動作を設定します")]
        [Category("Extend - 初期化")]
        public ClearTypeList ClearType
        {
            get
            {
                return _clearTypeList;
            }

            set
            {
                _clearTypeList = value;
            }
        }

        // DataSource対応
        private IList _dataSourceEx = null;

        /// <summary>
        /// The setter rebuilds the items at once. ValueMemberEx and DisplayMemberEx must therefore
        /// be set first, because changing them later does not rebuild. Assigning null leaves the
        /// list empty.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(IList), null)]
        [Description("IListインターフェースを実装したデータソースを取得または設定します")]
        [Category("Extend - データ")]
        public IList DataSourceEx
        {
            get
            {
                return _dataSourceEx;
            }

            set
            {
                _dataSourceEx = value;
                SetupForDataSource();
            }
        }

        /// <summary>
        /// Must name a public property of the first data source element's type, or
        /// SetupForDataSource throws.
        /// </summary>
        private string _displayMemberEx = "";

        [Browsable(true)]
        [DefaultValue("")]
        [Description("項目として表示するデータソースプロパティを取得または設定します")]
        [Category("Extend - データ")]
        public string DisplayMemberEx
        {
            get
            {
                return _displayMemberEx;
            }

            set
            {
                _displayMemberEx = value;
            }
        }

        /// <summary>
        /// The property named here supplies each item's key, which is used by the key-based methods
        /// and by UserModified.
        /// </summary>
        private string _valueMemberEx = "";

        [Browsable(true)]
        [DefaultValue("")]
        [Description("項目の実際の値として使用するデータソースプロパティを取得または設定します")]
        [Category("Extend - データ")]
        public string ValueMemberEx
        {
            get
            {
                return _valueMemberEx;
            }

            set
            {
                _valueMemberEx = value;
            }
        }

        // UserModified対応
        private ArrayList _modifiedValue = new ArrayList();

        /// <summary>
        /// Always false while the control is disabled or hidden. Otherwise it compares checked keys
        /// in item order against the snapshot. For example, a snapshot of [1, 3] and a current
        /// state of [1, 4] have equal counts, but index 1 differs, so the result is true. The
        /// snapshot starts empty, so any checked item reports modified until UserModifiedReset
        /// runs.
        /// </summary>
        [Browsable(false)]
        public bool UserModified
        {
            get
            {
                if (!Enabled || !Visible)
                    return false;

                ArrayList v = GetAllItemCheckState(CheckState.Checked);

                if (v.Count != _modifiedValue.Count)
                    return true;

                for (int i = 0, loopTo = v.Count - 1; i <= loopTo; i++)
                {
                    if (!v[i].Equals(_modifiedValue[i]))
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Keys and data kept in step with Items by index. Only ItemAdd and ItemClear update both,
        /// so items added straight to Items would shift the key positions.
        /// </summary>
        private DictionaryList<object, object> _myDataSourceList = new DictionaryList<object, object>();
        /// <summary>
        /// Set just before OnKeyPress moves focus, so the Validating raised by that move skips a
        /// repeat check. It is reset at each key press and after each Validating.
        /// </summary>
        private bool _isCancelValidateCheck = false;

        // InputControlBase対応
        public CheckedListBoxExBase() : base()
        {
        }

        /// <summary>
        /// Returns true when the check is not needed, was cancelled, or passed. It returns false
        /// when IsMustChecked fails or an ErrorChecked handler reports messages.
        /// </summary>
        public bool ErrorCheck()
        {
            // Runs first, so a previous error disappears even when the check is skipped or
            // cancelled.
            ClearErrorItem();

            if (!SharedControl.IsNeedControlAutoCheck(this, ErrorSetting))
                return true;

            var e = new ErrorCheckingEventArgs();
            ErrorCheckingEvent?.Invoke(this, e);

            if (e.Cancel)
            {
                // エラーチェック処理のスキップ
                ErrorCheckResultEvent?.Invoke(this, new ErrorCheckResultEventArgs(this));
                return true;
            }

            if (!MyErrorCheck())
            {
                // コントロール固有のエラーチェック処理
                ErrorCheckResultEvent?.Invoke(this, new ErrorCheckResultEventArgs(this));
                return false;
            }

            {
                // Handler messages are merged into ErrorInfo before ErrorCheckResult fires, so
                // result listeners see them.
                var e1 = new ErrorCheckedEventArgs();
                ErrorCheckedEvent?.Invoke(this, e1);
                foreach (var msg in e1.ErrorMessage)
                    _errorInfo.AddError(msg);
                ErrorCheckResultEvent?.Invoke(this, new ErrorCheckResultEventArgs(this));

                // Only handler messages reach this display; the built-in failure is shown earlier
                // by SetErrorItem.
                if (e1.ErrorMessage.Count > 0)
                {
                    // OnErrorChecked後にerrorMessageに内容が入っている場合は表示してFalseを返す
                    MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Order: clear the error, raise ControlClearing, apply ClearType if IsControlClear, then
        /// raise ControlCleared.
        /// </summary>
        public void ControlClear()
        {
            ClearErrorItem();

            var e = new ControlClearingEventArgs();
            ControlClearingEvent?.Invoke(this, e);
            if (!e.Cancel)
            {
                if (IsControlClear)
                {
                    // クリア処理
                    switch (_clearTypeList)
                    {
                        case ClearTypeList.CheckedAll:
                            {
                                SetAllItemCheckState(CheckState.Checked);
                                break;
                            }

                        case ClearTypeList.UnCheckedAll:
                            {
                                SetAllItemCheckState(CheckState.Unchecked);
                                break;
                            }

                        case ClearTypeList.DataSourceClear:
                            {
                                // Going through the property setter runs SetupForDataSource, which
                                // clears the items; DisplayMemberEx and ValueMemberEx are kept.
                                DataSourceEx = null;
                                break;
                            }
                    }
                }

                var e1 = new ControlClearedEventArgs();
                ControlClearedEvent?.Invoke(this, e1);
            }
        }

        /// <summary>
        /// GetAllItemCheckState builds a new list, so later check changes do not alter this
        /// snapshot.
        /// </summary>
        public void UserModifiedReset()
        {
            _modifiedValue = GetAllItemCheckState(CheckState.Checked);
        }

        // 独自拡張機能
        public void SetItemCheckStateKey(object key, CheckState state)
        {
            // Translates the key to its item position through the key list, then sets the state at
            // that index.
            SetItemCheckState(_myDataSourceList.GetIndex(key), state);
        }

        public CheckState GetItemCheckStateKey(object key)
        {
            return GetItemCheckState(_myDataSourceList.GetIndex(key));
        }

        /// <summary>
        /// Visits indices 0 to Count - 1; with no items the loop body never runs.
        /// </summary>
        public void SetAllItemCheckState(CheckState value)
        {
            for (int i = 0, loopTo = Items.Count - 1; i <= loopTo; i++)
                SetItemCheckState(i, value);
        }

        /// <summary>
        /// Returns keys, not display text, in item order, and only for the exact state given, so
        /// indeterminate items are excluded when asking for Checked. For example, keys A, B and C
        /// with only B checked give [B].
        /// </summary>
        public ArrayList GetAllItemCheckState(CheckState value)
        {
            var ycl = new ArrayList();

            for (int i = 0, loopTo = Items.Count - 1; i <= loopTo; i++)
            {
                if (GetItemCheckState(i) == value)
                    ycl.Add(_myDataSourceList.GetKey(i));
            }

            return ycl;
        }

        /// <summary>
        /// Maps each matching key to its Items entry, which is the display text added by ItemAdd.
        /// Dictionary.Add throws if two matching items share a key.
        /// </summary>
        public Dictionary<object, object> GetAllItemValueCheckState(CheckState value)
        {
            var ycl = new Dictionary<object, object>();

            for (int i = 0, loopTo = Items.Count - 1; i <= loopTo; i++)
            {
                if (GetItemCheckState(i) == value)
                    ycl.Add(_myDataSourceList.GetKey(i), Items[i]);
            }

            return ycl;
        }

        /// <summary>
        /// True for an empty list, because the loop finds no item that differs.
        /// </summary>
        public bool IsAllItemCheckState(CheckState value)
        {
            for (int i = 0, loopTo = Items.Count - 1; i <= loopTo; i++)
            {
                if (GetItemCheckState(i) != value)
                    return false;
            }

            return true;
        }

        public void ItemAdd(object key, string val)
        {
            ItemAdd(key, val, null);
        }

        /// <summary>
        /// Appends to Items and to the key list in the same call, which keeps their indices
        /// aligned.
        /// </summary>
        public void ItemAdd(object key, string val, object data)
        {
            Items.Add(val);
            _myDataSourceList.Add(key, data);
        }

        /// <summary>
        /// Clears both collections together so indices stay aligned.
        /// </summary>
        public void ItemClear()
        {
            Items.Clear();
            _myDataSourceList.Clear();
        }

        // イベント異常対応
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl+A unchecks everything only when every item is checked. A mix of states,
            // including indeterminate ones, becomes all checked. The base handler still runs
            // afterward.
            if (!DesignMode)
            {
                // KeyDownCheckStateChange
                if (KeyDownCheckStateChange)
                {
                    // KeyData must equal exactly Ctrl+A, so Ctrl+Shift+A does not toggle.
                    if (e.KeyData == (Keys.A | Keys.Control))
                    {
                        if (IsAllItemCheckState(CheckState.Checked))
                            SetAllItemCheckState(CheckState.Unchecked);
                        else
                            SetAllItemCheckState(CheckState.Checked);
                    }
                }
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!DesignMode)
            {
                // Cleared on every key press so a flag left from an earlier move cannot suppress a
                // later Validating check.
                _isCancelValidateCheck = false;

                // InputControl対応
                if (SharedControl.IsKeyPressEnterOrTabKey(e))
                {
                    // エラーチェック
                    if (!ErrorCheckByControl())
                    {
                        // A failed check consumes the key and returns before the base handler, so
                        // focus stays on this control.
                        e.Handled = true;
                        return;
                    }

                    {
                        var e1 = new KeyPressEnterEventArgs();
                        KeyPressEnterEvent?.Invoke(this, e1);

                        // 他のコントロールへ移動処理
                        if (ControlSetting.IsMoveEnterKey)
                        {
                            if (!e1.MoveCancel)
                            {
                                // Must be set before SelectNextControl, because leaving the
                                // control raises Validating while this call is still running.
                                _isCancelValidateCheck = true;
                                // Moves backward when Shift is held. The remaining arguments limit
                                // the move to tab stops, include nested controls and wrap around.
                                FindForm().SelectNextControl(this, !MyProject.Computer.Keyboard.ShiftKeyDown, true, true, true);
                            }

                            // When IsMoveEnterKey is on, the key is consumed and EnterKeyMoveClick
                            // runs even if a handler set MoveCancel. When it is off, the key falls
                            // through to the base handler.
                            e.Handled = true;
                            SharedControl.EnterKeyMoveClick(FindForm());
                            return;
                        }
                    }
                }
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// The check result is not used: e.Cancel is left as it is, so a failure only shows the
        /// error provider.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            try
            {
                // TextBox系でEnterイベントでの値変更が車くいかないため、各コントロールで無効化対応すべきと判断
                if (!DesignMode)
                {
                    // InputTextControl対応
                    if (_isErrorCheckValidate && !SharedControl.GetSuspendCheckValidate(this) && !_isCancelValidateCheck)
                    {
                        // エラーチェック
                        ErrorCheckByControl();
                    }
                }

                base.OnValidating(e);
            }

            finally
            {
                // Cleared in finally so the skip applies to one Validating only, even if the check
                // throws.
                _isCancelValidateCheck = false;
            }
        }

        /// <summary>
        /// Setting IsInputKey makes Tab reach KeyDown and KeyPress, where
        /// SharedControl.IsKeyPressEnterOrTabKey can treat it like Enter.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // InputControl対応
            if (!DesignMode && IsControlTabKey)
            {
                if (e.KeyCode == Keys.Tab)
                {
                    // マスクあり入力コントロールで行っても問題がないと判断
                    e.IsInputKey = true;
                }
            }

            base.OnPreviewKeyDown(e);
        }

        // メソッド異常対応
        private bool MyErrorCheck()
        {
            // The required-check rule is the only built-in check. With IsMustChecked set, a list
            // whose items are all unchecked, or which has no items, fails.
            if (IsMustChecked)
            {
                if (IsAllItemCheckState(CheckState.Unchecked))
                {
                    SetErrorItem(MyForm().MyErrMessage.ErrMsgMustChecked);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A direct cast: a form that is not a FormExBase throws InvalidCastException, and no form
        /// yields null.
        /// </summary>
        private FormExBase MyForm()
        {
            return (FormExBase)FindForm();
        }

        /// <summary>
        /// Adds to the messages collected so far and shows the accumulated messages, not just this
        /// one.
        /// </summary>
        private void SetErrorItem(string errMsg)
        {
            _errorInfo.AddError(errMsg);
            MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
        }

        /// <summary>
        /// Replaces the error object instead of emptying it, and clears the provider text for this
        /// control.
        /// </summary>
        private void ClearErrorItem()
        {
            _errorInfo = new InputErrorInfo();
            MyForm().MyErrProvider.SetError(this, "");
        }

        /// <summary>
        /// Rebuilds items from DataSourceEx. For example, elements with Id and Name, with
        /// ValueMemberEx set to Id and DisplayMemberEx set to Name, give items showing Name, keyed
        /// by Id, with the whole element as data.
        /// </summary>
        private void SetupForDataSource()
        {
            // Runs first, so an old list disappears even when the new source is null or empty, and
            // also before either exception below.
            ItemClear();

            if (_dataSourceEx != null)
            {
                if (_dataSourceEx.Count > 0)
                {
                    // Property lookup uses only the first element's type, and those PropertyInfo
                    // objects are then applied to every element.
                    Type dataType = _dataSourceEx[0].GetType();

                    // プロパティ情報作成
                    System.Reflection.PropertyInfo valueProp = dataType.GetProperty(_valueMemberEx);
                    System.Reflection.PropertyInfo displayProp = dataType.GetProperty(_displayMemberEx);

                    // エラーチェック
                    if (valueProp is null)
                    {
                        throw new Exception(Name + ".ValueMemberExに指定されたプロパティが見つかりません。内容を確認してください。");
                    }

                    if (displayProp is null)
                    {
                        throw new Exception(Name + ".DisplayMemberExに指定されたプロパティが見つかりません。内容を確認してください。");
                    }

                    // リストへデータ追加
                    foreach (var obj in _dataSourceEx)
                        ItemAdd(valueProp.GetValue(obj, null), displayProp.GetValue(obj, null).ToString(), obj);
                }
            }
        }

        // IInputControl対応
        private bool ErrorCheckByControl()
        {
            // These two modes return true from the key and validating paths without checking;
            // ErrorCheck can still be called directly.
            if (ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck || ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly)
                return true;

            if (!ErrorCheck())
                return false;

            return true;
        }
    }
}
