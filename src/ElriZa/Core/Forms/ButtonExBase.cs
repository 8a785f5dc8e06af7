/*
 * Extends the standard WinForms button with keyboard shortcuts, exit and clear actions, and
 * optional wait windows around the click work. The Enabled and Visible properties raise extra
 * change events through ILinkControl. OnClick is the central path. It sets a reentrancy flag and
 * an optional wait cursor. It then closes the form, clears the active input area, or raises
 * ClickBefore and runs the base click: directly, inside a BackgroundWorkerWaitWindow, or from the
 * Shown handler of a modal WaitWindow. The WaitWindow* members forward to whichever wait window
 * the current click created, and most of them only act while that click is running.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Exceptions;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Intfs;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// Button with designer-settable extras; the keyboard shortcut only works after
    /// AddHandlerFormKeyDown has hooked the owning form's KeyDown.
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class ButtonExBase : Button, ILinkControl
    {
        /// <summary>
        /// Raised by OnClick before the wait window or the base click, with arguments built from
        /// the owning form's WaitWinSetting.
        /// </summary>
        public delegate void ClickBeforeEventHandler(object sender, ButtonClickBeforeEventArgs e);
        /// <summary>
        /// Raised from the BackgroundWorkerWaitWindow's WaitWindowDoWork event while a
        /// DispForNewJobIsMain click is running.
        /// </summary>
        public delegate void ClickForWaitThreadRunEventHandler(object sender, ClickForWaitThreadRunEventArgs e);

        /// <summary>
        /// Each member's value equals the matching Keys code, so FormKeyDown can compare it to
        /// KeyEventArgs.KeyCode with a plain integer cast.
        /// </summary>
        public enum OnClickKeys
        {
            /// <summary>
            /// Zero means no shortcut; AddHandlerFormKeyDown then unsubscribes from the form's
            /// KeyDown.
            /// </summary>
            None = 0,
            F1 = Keys.F1,
            F2 = Keys.F2,
            F3 = Keys.F3,
            F4 = Keys.F4,
            F5 = Keys.F5,
            F6 = Keys.F6,
            F7 = Keys.F7,
            F8 = Keys.F8,
            F9 = Keys.F9,
            F10 = Keys.F10,
            F11 = Keys.F11,
            F12 = Keys.F12,
            Esc = Keys.Escape,
            Enter = Keys.Enter
        }

        /// <summary>
        /// Chooses how OnClick wraps the base click with a wait window; the WaitWindow* members
        /// branch on the same value.
        /// </summary>
        public enum ShowWaitWindowList
        {
            None,
            /// <summary>
            /// Wraps the base click in a BackgroundWorkerWaitWindow; the click handler shows it
            /// with WaitWindowLoad, and the work is raised through ClickForWaitThreadRun.
            /// </summary>
            DispForNewJobIsMain,
            /// <summary>
            /// Shows a modal WaitWindow, and the base click runs from that window's Shown handler
            /// on the UI thread.
            /// </summary>
            DispForMainJobIsMain
        }
        /// <summary>
        /// Visual feedback applied to the top-level control while OnClick runs; it is reset in
        /// OnClick's finally block.
        /// </summary>
        public enum ClickWaitActions
        {
            None,
            WaitCursor
        }


        /// <summary>
        /// Backing delegate for EnabledAnyChanged; the add/remove accessors update it with
        /// compare-and-swap.
        /// </summary>
        private ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent;

        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged
        {
            // Lock-free subscribe: read the current delegate, combine it with the new handler,
            // then publish with CompareExchange only if the field still holds what was read. If
            // another thread swapped it meanwhile, CompareExchange returns that newer value, the
            // loop condition fails, and the combine is retried on it.
            add
            {
                ILinkControl.EnabledAnyChangedEventHandler handler = EnabledAnyChangedEvent;
                ILinkControl.EnabledAnyChangedEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ILinkControl.EnabledAnyChangedEventHandler combined = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Combine(newHandler, value);
                    handler = Interlocked.CompareExchange(ref EnabledAnyChangedEvent, combined, newHandler);
                }
                while (handler != newHandler);
            }
            // Same compare-and-swap loop as add, using Delegate.Remove; removing a handler that
            // was never added leaves the list unchanged.
            remove
            {
                ILinkControl.EnabledAnyChangedEventHandler handler = EnabledAnyChangedEvent;
                ILinkControl.EnabledAnyChangedEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ILinkControl.EnabledAnyChangedEventHandler removed = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Remove(newHandler, value);
                    handler = Interlocked.CompareExchange(ref EnabledAnyChangedEvent, removed, newHandler);
                }
                while (handler != newHandler);
            }
        }
        /// <summary>
        /// Backing delegate for VisibleAnyChanged, updated by the same compare-and-swap accessors
        /// as EnabledAnyChanged.
        /// </summary>
        private ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChangedEvent;

        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged
        {
            add
            {
                ILinkControl.VisibleAnyChangedEventHandler handler = VisibleAnyChangedEvent;
                ILinkControl.VisibleAnyChangedEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ILinkControl.VisibleAnyChangedEventHandler combined = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Combine(newHandler, value);
                    handler = Interlocked.CompareExchange(ref VisibleAnyChangedEvent, combined, newHandler);
                }
                while (handler != newHandler);
            }
            remove
            {
                ILinkControl.VisibleAnyChangedEventHandler handler = VisibleAnyChangedEvent;
                ILinkControl.VisibleAnyChangedEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ILinkControl.VisibleAnyChangedEventHandler removed = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Remove(newHandler, value);
                    handler = Interlocked.CompareExchange(ref VisibleAnyChangedEvent, removed, newHandler);
                }
                while (handler != newHandler);
            }
        }


        /// <summary>
        /// Hides Control.Enabled with new rather than override, so the event fires only when the
        /// setter is called through a ButtonExBase-typed reference; setting Enabled through a
        /// Control or Button reference skips it.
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
                // Raised after the base assignment so handlers read the new value, and raised on
                // every set, even when the value did not change.
                OnEnabledAnyChanged(new System.EventArgs());
            }
        }
        /// <summary>
        /// Hides Control.Visible the same way as Enabled; only writes through this type raise
        /// VisibleAnyChanged.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }

            set
            {
                base.Visible = value;
                OnVisibleAnyChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// Suppressed in design mode so linked-control logic does not run inside the designer.
        /// </summary>
        protected virtual internal void OnEnabledAnyChanged(EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Copies the delegate to a local first, so an unsubscribe on another thread
                // between the null check and the call cannot leave a null delegate to invoke.
                ILinkControl.EnabledAnyChangedEventHandler handler = EnabledAnyChangedEvent;
                var obj = handler;
                if (obj is object)
                    handler(this, e);
            }
        }
        /// <summary>
        /// Explicit interface member that forwards to the virtual method, so callers through
        /// ILinkControl still reach any override.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }
        /// <summary>
        /// Mirrors OnEnabledAnyChanged: skipped in design mode, and invokes a snapshot of the
        /// handler list.
        /// </summary>
        protected virtual internal void OnVisibleAnyChanged(EventArgs e)
        {
            if (!this.DesignMode)
            {
                ILinkControl.VisibleAnyChangedEventHandler handler = VisibleAnyChangedEvent;
                var obj = handler;
                if (obj is object)
                    handler(this, e);
            }
        }
        /// <summary>
        /// Forwards ILinkControl callers to the virtual method.
        /// </summary>
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }

        /// <summary>
        /// Shortcut key compared against KeyCode in FormKeyDown.
        /// </summary>
        private OnClickKeys _onClickKey;
        /// <summary>
        /// Required Ctrl state for the shortcut: false means Ctrl must be up, not that it is
        /// ignored.
        /// </summary>
        private bool _isOnClickCtrlKey;
        /// <summary>
        /// Required Shift state, matched exactly like the Ctrl flag.
        /// </summary>
        private bool _isOnClickShiftKey;
        private bool _onClickKeyWithFocus;
        private bool _isExitButton;
        private bool _isClearButton;
        /// <summary>
        /// Designer-filled list exposed through InputAreaSetting.
        /// </summary>
        private List<ButtonInputAreaSetting> _InputAreaSetting;
        private List<LinkControlSetteing> _linkControl;
        private ShowWaitWindowList _showWaitWindow;
        private bool _isEnterKeyMoveClick;
        private ClickWaitActions _clickWaitAction;
        /// <summary>
        /// True only while OnClick is running; it blocks nested clicks and gates the
        /// WaitWindowCancel and WaitWindowMessage accessors.
        /// </summary>
        private bool _isClickNow;
        /// <summary>
        /// Initial values match the DefaultValue attributes on the public properties, so the
        /// designer does not serialize them unless they are changed.
        /// </summary>
        public ButtonExBase()
        {
            _onClickKey = OnClickKeys.None;
            _isOnClickCtrlKey = false;
            _isOnClickShiftKey = false;
            _onClickKeyWithFocus = true;
            _isExitButton = false;
            _isClearButton = false;
            _InputAreaSetting = new List<ButtonInputAreaSetting>();
            _linkControl = new List<LinkControlSetteing>();
            _showWaitWindow = ShowWaitWindowList.None;
            _isEnterKeyMoveClick = false;
            _clickWaitAction = ClickWaitActions.None;
            _isClickNow = false;
        }
        /// <summary>
        /// Get-only list with Content serialization, so the designer writes its items into this
        /// existing instance instead of assigning a new list.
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
        /// Holds the wait window of the current or most recent DispForNewJobIsMain click; assign it
        /// only through the property below so the event wiring follows.
        /// </summary>
        private BackgroundWorkerWaitWindow __waitWindowNewThread;


        /// <summary>
        /// Synchronized accessors lock on this button instance. The setter moves the
        /// WaitWindowDoWork subscription from the old window to the new one, so only the current
        /// window can trigger ClickForWaitThreadRun.
        /// </summary>
        private BackgroundWorkerWaitWindow _waitWindowNewThread
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return __waitWindowNewThread;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_waitWindowNewThread = __waitWindowNewThread;
                // A new delegate is built on each set, but delegate equality compares target and
                // method, so the -= on the old window still removes the one added earlier.
                BackgroundWorkerWaitWindow.WaitWindowDoWorkEventHandler waitWindowDoWorkEventHandler = waitWindowNewThread_WaitWindowDoWork;
                if (withEventsField_waitWindowNewThread is object)
                {
                    withEventsField_waitWindowNewThread.WaitWindowDoWork -= waitWindowDoWorkEventHandler;
                }

                __waitWindowNewThread = value;
                withEventsField_waitWindowNewThread = __waitWindowNewThread;
                if (withEventsField_waitWindowNewThread is object)
                {
                    withEventsField_waitWindowNewThread.WaitWindowDoWork += waitWindowDoWorkEventHandler;
                }
            }
        }

        /// <summary>
        /// Holds the modal wait window of the current or most recent DispForMainJobIsMain click;
        /// assign it through the property so the Shown wiring follows.
        /// </summary>
        private WaitWindow __waitWindowMainThread;


        /// <summary>
        /// Same pattern as the new-thread property: unhook Shown from the old window, store the
        /// value, and hook the new one. The Shown handler is where that mode runs the click.
        /// </summary>
        private WaitWindow _waitWindowMainThread
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return __waitWindowMainThread;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_waitWindowMainThread = __waitWindowMainThread;
                System.EventHandler eventHandler = waitWindowMainThread_Shown;
                if (withEventsField_waitWindowMainThread is object)
                {
                    withEventsField_waitWindowMainThread.Shown -= eventHandler;
                }

                __waitWindowMainThread = value;
                withEventsField_waitWindowMainThread = __waitWindowMainThread;
                if (withEventsField_waitWindowMainThread is object)
                {
                    withEventsField_waitWindowMainThread.Shown += eventHandler;
                }
            }
        }

        /// <summary>
        /// Shortcut key that makes FormKeyDown call PerformClick; changing it takes effect for
        /// subscription only when AddHandlerFormKeyDown is called again.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(OnClickKeys), "None")]
        [Description("指定されたキーが押された場合にClickイベントを生成します。この機能を使用するには、フォームのKeyPreviewをTrueに設定してください。また、Ctrl・Shiftキーも別プロパティで設定することが可能です")]
        [Category("Extend - 動作")]
        public OnClickKeys OnClickKey
        {
            get
            {
                return _onClickKey;
            }

            set
            {
                _onClickKey = value;
            }
        }
        /// <summary>
        /// Matched exactly in FormKeyDown: with false, a press that holds Ctrl does not click.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("OnClickKeyプロパティの補助項目です。Trueに設定することでCtrlキーが押された場合にだけClickイベントを生成します。")]
        [Category("Extend - 動作")]
        public bool OnClickCtrlKey
        {
            get
            {
                return _isOnClickCtrlKey;
            }

            set
            {
                _isOnClickCtrlKey = value;
            }
        }
        /// <summary>
        /// Matched exactly like OnClickCtrlKey; for example, with both flags false, Shift+F5 does
        /// not trigger an F5 shortcut.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("OnClickKeyプロパティの補助項目です。Trueに設定することでShiftキーが押された場合にだけClickイベントを生成します。")]
        [Category("Extend - 動作")]
        public bool OnClickShiftKey
        {
            get
            {
                return _isOnClickShiftKey;
            }

            set
            {
                _isOnClickShiftKey = value;
            }
        }
        /// <summary>
        /// When true, FormKeyDown moves focus to the button before PerformClick, so the previously
        /// focused control loses focus first.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("[ OnClickKey ]プロパティを設定している場合に指定キーが押されたらフォーカスをボタンに設定する場合はTrueを設定します。")]
        [Category("Extend - 動作")]
        public bool OnClickKeyWithFocus
        {
            get
            {
                return _onClickKeyWithFocus;
            }

            set
            {
                _onClickKeyWithFocus = value;
            }
        }
        /// <summary>
        /// Checked first in OnClick: the form is closed and neither the Click event nor ClickBefore
        /// is raised, even if IsClearButton is also true.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("ボタンをクリックした時に画面を終了させる場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsExitButton
        {
            get
            {
                return _isExitButton;
            }

            set
            {
                _isExitButton = value;
            }
        }
        /// <summary>
        /// Checked only when IsExitButton is false; it clears through the owning FormExBase and
        /// does not raise the Click event.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("ボタンをクリックした時に画面をクリアさせる場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsClearButton
        {
            get
            {
                return _isClearButton;
            }

            set
            {
                _isClearButton = value;
            }
        }
        /// <summary>
        /// Get-only list with Content serialization, filled by the designer.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("入力エリア変更時のプロパティ変更などの連携情報を設定します。主な設定イメージは、対象となるパネルを設定してそのパネルが有効になった場合にTextプロパティなど変更するか設定します。")]
        [Category("Extend - 動作")]
        public List<ButtonInputAreaSetting> InputAreaSetting
        {
            get
            {
                return _InputAreaSetting;
            }
        }
        /// <summary>
        /// Read by OnClick to choose the wait-window path; the WaitWindow* members branch on it as
        /// well.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(ShowWaitWindowList), "None")]
        [Description("ボタンをクリックした時に待ち画面を表示する場合はNone以外を設定してください。")]
        [Category("Extend - 動作")]
        public ShowWaitWindowList ShowWaitWindow
        {
            get
            {
                return _showWaitWindow;
            }

            set
            {
                _showWaitWindow = value;
            }
        }
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("このコントロールの直前タブオーダーの入力可能なコントロールでEnterキーでエラーチェック後にＯＫとなれば自動的にClickイベントを生成する場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsEnterKeyMoveClick
        {
            get
            {
                return _isEnterKeyMoveClick;
            }

            set
            {
                _isEnterKeyMoveClick = value;
            }
        }
        /// <summary>
        /// Only WaitCursor has an effect; the cursor is put back to Default in OnClick's finally
        /// block.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(ClickWaitActions), "None")]
        [Description("ボタンをクリックした時に行う待ち合わせ動作を設定します。\r\nWaitCursor：マウスポインタを砂時計に変更")]
        [Category("Extend - 表示")]
        public ClickWaitActions ClickWaitAction
        {
            get
            {
                return _clickWaitAction;
            }

            set
            {
                _clickWaitAction = value;
            }
        }
        /// <summary>
        /// Not shown in the designer, since it only makes sense at run time during a click.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool WaitWindowCancel
        {
            get
            {
                // Outside a click this reads false whatever the mode, so it never throws there.
                if (!_isClickNow)
                {
                    return false;
                }
                else
                {
                    // During a click with ShowWaitWindow left at None there is no wait window to
                    // ask, so the default branch throws.
                    switch (_showWaitWindow)
                    {
                        case ShowWaitWindowList.DispForNewJobIsMain:
                            {
                                // The new-thread window is queried through a method, while the
                                // modal window exposes JobCancel as a property.
                                return _waitWindowNewThread.GetCancel();
                            }
                        case ShowWaitWindowList.DispForMainJobIsMain:
                            {
                                return _waitWindowMainThread.JobCancel;
                            }

                        default:
                            {
                                throw new Exception("WaitWindowCancelは、待ち画面を表示する場合しか操作できません。");
                            }
                    }
                }
            }

            // Outside a click, writes are silently ignored; during a click in None mode they
            // throw, like the getter.
            set
            {
                if (_isClickNow)
                {
                    switch (_showWaitWindow)
                    {
                        case ShowWaitWindowList.DispForNewJobIsMain:
                            {
                                _waitWindowNewThread.SetCancel(value);
                                break;
                            }
                        case ShowWaitWindowList.DispForMainJobIsMain:
                            {
                                _waitWindowMainThread.JobCancel = value;
                                break;
                            }

                        default:
                            {
                                throw new Exception("WaitWindowCancelは、待ち画面を表示する場合しか操作できません。");
                            }
                    }
                }
            }
        }
        [Browsable(false)]
        [DefaultValue("")]
        public string WaitWindowMessage
        {
            get
            {
                // Outside a click this returns an empty string instead of throwing.
                if (!_isClickNow)
                {
                    return "";
                }
                else
                {
                    switch (_showWaitWindow)
                    {
                        case ShowWaitWindowList.DispForNewJobIsMain:
                            {
                                return _waitWindowNewThread.GetMessage();
                            }
                        case ShowWaitWindowList.DispForMainJobIsMain:
                            {
                                return _waitWindowMainThread.Message;
                            }

                        default:
                            {
                                throw new Exception("WaitWindowMessageは、待ち画面を表示する場合しか操作できません。");
                            }
                    }
                }
            }

            // Same rules as WaitWindowCancel's setter: ignored outside a click, throws during a
            // None-mode click.
            set
            {
                if (_isClickNow)
                {
                    switch (_showWaitWindow)
                    {
                        case ShowWaitWindowList.DispForNewJobIsMain:
                            {
                                _waitWindowNewThread.SetMessage(value);
                                break;
                            }
                        case ShowWaitWindowList.DispForMainJobIsMain:
                            {
                                _waitWindowMainThread.Message = value;
                                // Forces an immediate repaint, because in this mode the click work
                                // runs on the UI thread inside the Shown handler and normal
                                // painting would wait until it finishes.
                                _waitWindowMainThread.Refresh();
                                break;
                            }

                        default:
                            {
                                throw new Exception("WaitWindowMessageは、待ち画面を表示する場合しか操作できません。");
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Shows the new-thread wait window, owned by the parent form; call it from a Click handler
        /// during a DispForNewJobIsMain click, while the window created by OnClick exists.
        /// </summary>
        public void WaitWindowLoad()
        {
            switch (ShowWaitWindow)
            {
                case ShowWaitWindowList.DispForNewJobIsMain:
                    {
                        // Requires the parent form to be a FormExBase; any other form type fails
                        // the cast.
                        _waitWindowNewThread.ShowJobIsMainThread((FormExBase)this.FindForm());
                        break;
                    }

                // Every other mode throws, including DispForMainJobIsMain, whose window is already
                // shown by OnClick.
                default:
                    {
                        throw new BaseException("WaitWindowLoadメソッドは、[ ShowWaitWindow = DispForNewJobIsMain ]の場合のみ使用可能です", false);
                    }
            }
        }
        /// <summary>
        /// In None mode nothing happens; in the other modes the call is skipped when no window has
        /// been created yet.
        /// </summary>
        public void WaitWindowClose()
        {
            switch (ShowWaitWindow)
            {
                case ShowWaitWindowList.DispForNewJobIsMain:
                    {
                        if (_waitWindowNewThread is object)
                        {
                            _waitWindowNewThread.CloseWindow();
                        }

                        break;
                    }
                case ShowWaitWindowList.DispForMainJobIsMain:
                    {
                        if (_waitWindowMainThread is object)
                        {
                            // Hidden rather than closed; the Shown handler's finally block does
                            // the Close that ends ShowDialog.
                            _waitWindowMainThread.Hide();
                        }

                        break;
                    }
            }
        }
        /// <summary>
        /// Hides the wait window in either mode and then activates the owning form, so a message
        /// box or dialog opened next appears over that form.
        /// </summary>
        public void WaitWindowHide()
        {
            switch (ShowWaitWindow)
            {
                case ShowWaitWindowList.DispForNewJobIsMain:
                    {
                        if (_waitWindowNewThread is object)
                            _waitWindowNewThread.HideWindow();

                        break;
                    }
                case ShowWaitWindowList.DispForMainJobIsMain:
                    {
                        if (_waitWindowMainThread is object)
                        {
                            _waitWindowMainThread.Hide();
                        }

                        break;
                    }
            }
            // Runs for every mode, including None, and requires the button to still be on a form.
            this.FindForm().Activate();
        }
        /// <summary>
        /// Brings back a window hidden with WaitWindowHide; it has no effect in None mode or before
        /// any window exists.
        /// </summary>
        public void WaitWindowShow()
        {
            switch (ShowWaitWindow)
            {
                case ShowWaitWindowList.DispForNewJobIsMain:
                    {
                        if (_waitWindowNewThread is object)
                        {
                            _waitWindowNewThread.ShowWindow();
                        }

                        break;
                    }
                case ShowWaitWindowList.DispForMainJobIsMain:
                    {
                        if (_waitWindowMainThread is object)
                        {
                            _waitWindowMainThread.Visible = true;
                        }

                        break;
                    }
            }
        }
        /// <summary>
        /// Sets the progress bar's upper limit on the active wait window; it does nothing in None
        /// mode.
        /// </summary>
        public void WaitWindowSetPgBarMaximum(int max)
        {
            switch (ShowWaitWindow)
            {
                case ShowWaitWindowList.DispForNewJobIsMain:
                    {
                        if (_waitWindowNewThread is object)
                        {
                            _waitWindowNewThread.SetPgBarMaximum(max);
                        }

                        break;
                    }
                case ShowWaitWindowList.DispForMainJobIsMain:
                    {
                        if (_waitWindowMainThread is object)
                        {
                            _waitWindowMainThread.MyProgressBar.Maximum = max;
                        }

                        break;
                    }
            }
        }
        /// <summary>
        /// This parameterless overload advances the bar one step rather than setting a limit.
        /// </summary>
        public void WaitWindowSetPgBarMaximum()
        {
            switch (ShowWaitWindow)
            {
                case ShowWaitWindowList.DispForNewJobIsMain:
                    {
                        if (_waitWindowNewThread is object)
                        {
                            _waitWindowNewThread.SetPgBarNext();
                        }

                        break;
                    }
                case ShowWaitWindowList.DispForMainJobIsMain:
                    {
                        // Increments only while Value is below Maximum, so Value never goes past
                        // the limit and the ProgressBar never rejects it. Example: Maximum 3 and
                        // Value 3 leaves the bar unchanged.
                        if (_waitWindowMainThread is object && _waitWindowMainThread.MyProgressBar.Maximum > _waitWindowMainThread.MyProgressBar.Value)
                        {
                            _waitWindowMainThread.MyProgressBar.Value += 1;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// The whole body runs only when no click is in progress; a click arriving while one is
        /// running (for example a shortcut pressed while the modal wait window is up) is dropped
        /// without raising Click.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            if (!_isClickNow)
            {
                try
                {
                    _isClickNow = true;
                    switch (_clickWaitAction)
                    {
                        case ClickWaitActions.WaitCursor:
                            {
                                // Applied to the top-level control so the cursor shows over the
                                // whole window, not just the button.
                                TopLevelControl.Cursor = Cursors.WaitCursor;
                                break;
                            }
                    }
                    if (_isExitButton)
                    {
                        // Closes the owning form without calling base.OnClick, so Click handlers
                        // never run for an exit button.
                        this.FindForm().Close();
                    }
                    else if (_isClearButton)
                    {
                        // The clear action needs FormExBase members, so the parent form must be of
                        // that type.
                        FormExBase frmEx = (FormExBase)this.FindForm();
                        // Only asks about unsaved changes when the form tracks user modifications
                        // and the active input area is marked as a target.
                        if (frmEx.UserModifiedMode != FormExBase.UserModifiedModeList.None)
                        {
                            var setting = frmEx.GetActiveInputAreaSetting();
                            if (setting is object)
                                if (setting.IsUserModifiedTarget)
                                    if (frmEx.MyControlUserModified(setting.InputPanel, FormExBase.UserModifiedMsgList.ClearMsg))
                                    {
                                        // A true result from the confirmation stops the clear; the
                                        // finally block still resets the flag and cursor.
                                        return;
                                    }
                        }
                        // Performs the clear by moving the form back through its input areas;
                        // base.OnClick is not raised here either.
                        frmEx.InputAreaMoveBack();
                    }
                    else
                    {
                        FormExBase frmEx = (FormExBase)this.FindForm();
                        // Handlers get arguments built from the form's WaitWinSetting before any
                        // wait window exists; the modal branch later passes the same form setting
                        // to InitForm.
                        ButtonClickBeforeEventArgs beforeEvent = new ButtonClickBeforeEventArgs(frmEx.WaitWinSetting);
                        ClickBeforeEvent?.Invoke(this, beforeEvent);
                        switch (_showWaitWindow)
                        {
                            case ShowWaitWindowList.DispForNewJobIsMain:
                                {
                                    // The using block disposes the wait window once the click
                                    // returns or throws; assigning it to the property wires up
                                    // WaitWindowDoWork first.
                                    using (var waitForm = new BackgroundWorkerWaitWindow())
                                    {
                                        _waitWindowNewThread = waitForm;
                                        try
                                        {
                                            // Raises Click; a handler in this mode is expected to
                                            // call WaitWindowLoad, and the work then runs through
                                            // ClickForWaitThreadRun.
                                            base.OnClick(e);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Errors while closing the window are swallowed so the
                                            // click's own exception is the one rethrown.
                                            try
                                            {
                                                WaitWindowClose();
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            // Wraps the click's exception in a BaseException
                                            // before rethrowing it.
                                            throw new BaseException(ex, true);
                                        }
                                        finally
                                        {
                                            // Runs on success and on failure, so focus always
                                            // returns to the owning form after the wait window
                                            // goes away, unless the click closed that form.
                                            this.FindForm()?.Activate();
                                        }
                                    }
                                    break;
                                }
                            case ShowWaitWindowList.DispForMainJobIsMain:
                                {
                                    // ShowDialog blocks here until the Shown handler has run the
                                    // click and closed the window; after that the using block
                                    // disposes it.
                                    using (WaitWindow waitForm = new WaitWindow())
                                    {
                                        _waitWindowMainThread = waitForm;
                                        // Applies the form's wait-window settings to the new
                                        // window before it is shown.
                                        frmEx.WaitWinSetting.InitForm(waitForm);
                                        waitForm.ShowDialog(frmEx);
                                    }

                                    break;
                                }

                            default:
                                {
                                    // No wait window: raises Click directly, as a plain Button
                                    // would.
                                    base.OnClick(e);
                                    break;
                                }
                        }
                    }
                }
                finally
                {
                    // Runs on every exit path, including the early return for a cancelled clear
                    // and any exception, so the button accepts clicks again.
                    _isClickNow = false;
                    switch (_clickWaitAction)
                    {
                        case ClickWaitActions.WaitCursor:
                            {
                                // TopLevelControl can be null if the button is no longer parented,
                                // for example after an exit button closed its form.
                                if (this.TopLevelControl is object)
                                {
                                    TopLevelControl.Cursor = Cursors.Default;
                                }

                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Bridges the wait window's work event to ClickForWaitThreadRun with fresh arguments,
        /// passing this button as the sender rather than the wait window.
        /// </summary>
        private void waitWindowNewThread_WaitWindowDoWork(object sender, WaitWindowDoWorkEventArgs e)
        {
            ClickForWaitThreadRunEventArgs eventArgs = new ClickForWaitThreadRunEventArgs();
            ClickForWaitThreadRunEvent?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Runs once the modal window is visible. It paints the window, raises Click on the UI
        /// thread, then closes the window in finally so ShowDialog in OnClick returns even if a
        /// handler throws.
        /// </summary>
        private void waitWindowMainThread_Shown(object sender, System.EventArgs e)
        {
            try
            {
                _waitWindowMainThread.Refresh();
                // The Shown event's EventArgs are passed on, so Click handlers in this mode do not
                // receive the original click arguments.
                base.OnClick(e);
            }
            finally
            {
                if (_waitWindowMainThread is object)
                {
                    _waitWindowMainThread.Close();
                }
            }
        }
        /// <summary>
        /// Backing delegate for ClickBefore, maintained by the same compare-and-swap accessors as
        /// the other events.
        /// </summary>
        private ClickBeforeEventHandler ClickBeforeEvent;

        /// <summary>
        /// OnClick invokes it with the null-conditional operator, so having no subscribers is fine.
        /// </summary>
        public event ClickBeforeEventHandler ClickBefore
        {
            add
            {
                ClickBeforeEventHandler handler = ClickBeforeEvent;
                ClickBeforeEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ClickBeforeEventHandler combined = (ClickBeforeEventHandler)System.Delegate.Combine(newHandler, value);
                    handler = Interlocked.CompareExchange(ref ClickBeforeEvent, combined, newHandler);
                }
                while (handler != newHandler);
            }
            remove
            {
                ClickBeforeEventHandler handler = ClickBeforeEvent;
                ClickBeforeEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ClickBeforeEventHandler removed = (ClickBeforeEventHandler)System.Delegate.Remove(newHandler, value);
                    handler = Interlocked.CompareExchange(ref ClickBeforeEvent, removed, newHandler);
                }
                while (handler != newHandler);
            }
        }
        /// <summary>
        /// Backing delegate for ClickForWaitThreadRun, invoked from
        /// waitWindowNewThread_WaitWindowDoWork.
        /// </summary>
        private ClickForWaitThreadRunEventHandler ClickForWaitThreadRunEvent;

        /// <summary>
        /// Subscribers hold the work for DispForNewJobIsMain clicks; nothing calls them in the
        /// other modes.
        /// </summary>
        public event ClickForWaitThreadRunEventHandler ClickForWaitThreadRun
        {
            add
            {
                ClickForWaitThreadRunEventHandler handler = ClickForWaitThreadRunEvent;
                ClickForWaitThreadRunEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ClickForWaitThreadRunEventHandler combined = (ClickForWaitThreadRunEventHandler)System.Delegate.Combine(newHandler, value);
                    handler = Interlocked.CompareExchange(ref ClickForWaitThreadRunEvent, combined, newHandler);
                }
                while (handler != newHandler);
            }
            remove
            {
                ClickForWaitThreadRunEventHandler handler = ClickForWaitThreadRunEvent;
                ClickForWaitThreadRunEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    ClickForWaitThreadRunEventHandler removed = (ClickForWaitThreadRunEventHandler)System.Delegate.Remove(newHandler, value);
                    handler = Interlocked.CompareExchange(ref ClickForWaitThreadRunEvent, removed, newHandler);
                }
                while (handler != newHandler);
            }
        }

        /// <summary>
        /// Subscribes FormKeyDown to the parent form's KeyDown when a shortcut is set and
        /// unsubscribes it when OnClickKey is None; with no parent form it does nothing. The form's
        /// KeyPreview must be true for keys pressed in child controls to reach it.
        /// </summary>
        protected internal void AddHandlerFormKeyDown()
        {
            if (this.FindForm() is object)
            {
                if (OnClickKey == OnClickKeys.None)
                {
                    this.FindForm().KeyDown -= FormKeyDown;
                }
                else
                {
                    this.FindForm().KeyDown += FormKeyDown;
                }
            }
        }
        /// <summary>
        /// Matches the key and requires Ctrl and Shift to equal the configured flags, with Alt up.
        /// Example: OnClickKey F5 with OnClickCtrlKey true clicks on Ctrl+F5, but not on F5 alone
        /// or on Ctrl+Shift+F5.
        /// </summary>
        protected void FormKeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == (int)_onClickKey && My.MyProject.Computer.Keyboard.CtrlKeyDown == _isOnClickCtrlKey && My.MyProject.Computer.Keyboard.ShiftKeyDown == _isOnClickShiftKey && !My.MyProject.Computer.Keyboard.AltKeyDown)
            {
                // Commits a pending cell edit in a focused grid so the click handler sees the
                // edited value.
                if (this.FindForm().ActiveControl is DataGridView && this.FindForm().ActiveControl is object)
                {
                    ((DataGridView)this.FindForm().ActiveControl).EndEdit();
                }

                if (OnClickKeyWithFocus != false)
                {
                    this.Focus();
                }

                // PerformClick raises the click only when the button can be selected, so a
                // disabled or hidden button ignores its shortcut.
                PerformClick();
            }
        }
    }
}
