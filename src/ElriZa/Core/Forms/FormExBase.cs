/*
 * Provides a Windows Forms base form that gathers validation errors from its input controls and
 * grids into a list shown in a modal error view, shows per-control error popups, and steps the
 * user through an ordered list of input panels, keeping one of them enabled. OnLoad walks the
 * whole control tree once through MyClassControlInit to attach popup, link and per-type setup,
 * then InputAreaInit enables the first panel before the Load event is raised. The error methods
 * share _myErrList and _myErrFocusControl: MyErrorCheck and the MyErrorAdd overloads fill them,
 * and MyErrorShow displays and then empties them. Keyboard overrides turn Escape, a configurable
 * search chord, F10 and Ctrl+Enter in combo boxes into form-level actions. FormClosing consults
 * CancelUserClose, the _isUserClose flag cleared by the hiding Close, and an optional
 * modified-data confirmation.
 */
namespace Norroto.ElriZa.Core.Forms {
    using Errors;
    using EnumType;
    using Exceptions;
    using Intfs;
    using Utility;
    using MyApplication;

    using Microsoft.VisualBasic;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using My;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Derived forms configure it through the properties below before load; the public methods then
    /// work on the shared error list, the input panel list and the flags held in the private
    /// fields.
    /// </summary>
    public class FormExBase : Form {

        #region =====  Declare  =====

        /// <summary>
        /// Read only by OnKeyPress: None leaves an unmodified Escape to base handling, and
        /// CloseNoMessage calls this class's Close, which marks the close as program-initiated so
        /// CancelUserClose does not block it.
        /// </summary>
        public enum EscKeyActionList {
            None,
            CloseNoMessage
        }

        /// <summary>
        /// Chooses the text of the confirmation box in MyControlUserModified(Control,
        /// UserModifiedMsgList); a value outside these two leaves the message empty.
        /// </summary>
        public enum UserModifiedMsgList {
            ClearMsg,
            CloseMsg
        }

        /// <summary>
        /// None turns off the modified-data prompt in FormClosing; CheckWithDefaultNoButton makes
        /// Cancel the default button, while CheckWithDefaultYesButton keeps OK as the default.
        /// </summary>
        public enum UserModifiedModeList {
            None,
            CheckWithDefaultNoButton,
            CheckWithDefaultYesButton
        }

        /// <summary>
        /// Clearing handlers receive args built with ControlClearMode.UserCall and the group being
        /// cleared; setting Cancel stops MyControlClear before any control is touched.
        /// </summary>
        public delegate void MyControlClearingEventHandler(object sender, MyControlClearingEventArgs e);

        /// <summary>
        /// Raised only after a MyControlClear that was not cancelled.
        /// </summary>
        public delegate void MyControlClearedEventHandler(object sender, MyControlClearedEventArgs e);

        public event MyControlClearingEventHandler MyControlClearing;

        public event MyControlClearedEventHandler MyControlCleared;

        /// <summary>
        /// Raised by the InputAreaMove methods with the panel that has just become current;
        /// InputAreaInit does not raise it.
        /// </summary>
        public delegate void InputAreaMovedEventHandler(object sender, InputAreaMovedEventArgs e);

        public event InputAreaMovedEventHandler InputAreaMoved;

        /// <summary>
        /// Windows delivers F10 as system-key messages, so ProcessCmdKey compares msg.Msg with
        /// these two values to forward the press and the release separately.
        /// </summary>
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;

        #endregion

        #region =====  公開プロパティ  =====

        private ErrorProviderExBase __myErrProvider;
        /// <summary>
        /// The setter moves the SetErrored subscription from the old provider to the new one, so
        /// only the current provider drives the error popup; the Synchronized attribute locks on
        /// this form while the swap runs.
        /// </summary>
        private ErrorProviderExBase _myErrProvider {
            get {
                return __myErrProvider;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                // A fresh delegate over the same target and method compares equal to the one added
                // earlier, so removing it detaches the earlier subscription.
                ErrorProviderExBase.SetErroredEventHandler handler = new ErrorProviderExBase.SetErroredEventHandler(_myErrProvider_SetErrored);
                ErrorProviderExBase oldMyErrProvider = __myErrProvider;
                try {
                    if (oldMyErrProvider != null) {
                        oldMyErrProvider.SetErrored -= handler;
                    }
                    __myErrProvider = value;
                    if (__myErrProvider != null) {
                        oldMyErrProvider = __myErrProvider;
                        oldMyErrProvider.SetErrored += handler;
                    }
                }
                finally {
                }
            }
        }
        /// <summary>
        /// Read-only: the provider is created in the constructor and disposed in Dispose; the
        /// designer serializes its contents rather than assigning a new instance.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("フォーム標準で使用するエラープロバイダです。"), Category("Extend - エラーチェック")]
        public ErrorProviderExBase MyErrProvider {
            get {
                return _myErrProvider;
            }
        }

        private InputErrorMessage _myErrMessage;
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("標準チェックで使用するエラーメッセージです。"), Category("Extend - エラーチェック")]
        public InputErrorMessage MyErrMessage {
            get {
                return _myErrMessage;
            }
        }

        /// <summary>
        /// True only while MyClassErrorCheck runs inside MyErrorCheck; the finally there resets it
        /// even when a control's check throws.
        /// </summary>
        protected bool _isNowMyErrorChecking;
        public bool IsNowMyErrorChecking {
            get {
                return _isNowMyErrorChecking;
            }
        }

        /// <summary>
        /// Read in MyClassControlInit during OnLoad to attach popup handlers and in the SetErrored
        /// handler; switching it on after load attaches no handlers to existing controls.
        /// </summary>
        private bool _showErrorToolTip;
        [Browsable(true), DefaultValue(true), Description("拡張コントロールでエラーが発生した場合にエラー内容を表すツールヒントを表示する場合はTrueを設定します。フォームロードで各コントロールと紐付けを行うのでロードされる前に設定が必要です。"), Category("Extend - エラーツールヒント")]
        public bool ShowErrorToolTip {
            get {
                return _showErrorToolTip;
            }
            set {
                _showErrorToolTip = value;
            }
        }

        /// <summary>
        /// Owned by the form: ShowInit is called in OnShown, and it is disposed in FormClosing as
        /// well as in Dispose.
        /// </summary>
        private SameToolTip _errorToolTip;
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("フォーム標準で使用するエラーツールチップです。"), Category("Extend - エラーツールヒント")]
        public SameToolTip ErrorToolTip {
            get {
                return _errorToolTip;
            }
        }

        /// <summary>
        /// When true, OnLoad clears the whole form after the Load event handlers have run, so
        /// values those handlers put into clearable controls are cleared again.
        /// </summary>
        private bool _loadClear;
        [Browsable(true), DefaultValue(false), Description("フォームロード終了後に全体をクリアする場合はTrueを設定します。"), Category("Extend - 初期化")]
        public bool LoadClear {
            get {
                return _loadClear;
            }
            set {
                _loadClear = value;
            }
        }

        /// <summary>
        /// Order matters: index 0 is the first area, MoveNext goes to i + 1 and MoveBack to i - 1,
        /// and the current area is the enabled, visible panel; the move and init methods read
        /// InputPanel without null checks.
        /// </summary>
        private List<InputAreaPanelsSetting> _inputAreaPanels;
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("入力エリアとなるパネルをアプリケーションでの入力順に設定してください。"), Category("Extend - 初期化")]
        public List<InputAreaPanelsSetting> InputAreaPanels {
            get {
                return _inputAreaPanels;
            }
            set {
                _inputAreaPanels = value;
            }
        }

        private EscKeyActionList _escKeyAction;
        [Browsable(true), DefaultValue(typeof(EscKeyActionList), "None"), Description("Escキーが押された場合の動作を設定します。"), Category("Extend - 動作")]
        public EscKeyActionList EscKeyAction {
            get {
                return _escKeyAction;
            }
            set {
                _escKeyAction = value;
            }
        }

        /// <summary>
        /// When true, a bare F10 is consumed in ProcessCmdKey so Windows does not activate the
        /// menu, while the form's KeyDown and KeyUp still receive it.
        /// </summary>
        private bool _escKeyF10;
        [Browsable(true), DefaultValue(true), Description("F10でWindows標準のメニュー呼び出しを無効化する場合はTrueを設定します。"), Category("Extend - 動作")]
        public bool EscKeyF10 {
            get {
                return _escKeyF10;
            }
            set {
                _escKeyF10 = value;
            }
        }

        /// <summary>
        /// Controls the wait cursor set at the start of OnLoad and reset in the finally blocks of
        /// OnLoad and OnShown.
        /// </summary>
        private bool _showWaitCursor;
        [Browsable(true), DefaultValue(true), Description("フォームが表示されるまでにカーソルを砂時計にする場合はTrueを設定します。"), Category("Extend - 動作")]
        public bool ShowWaitCursor {
            get {
                return _showWaitCursor;
            }
            set {
                _showWaitCursor = value;
            }
        }

        /// <summary>
        /// Checked together with _isUserClose in FormExBase_FormClosing: when true, only closes
        /// made through this class's Close succeed, and the title-bar close or Form.Close through a
        /// base reference is cancelled.
        /// </summary>
        private bool _cancelUserClose;
        [Browsable(true), DefaultValue(false), Description("ユーザーがオペレーションなどでフォームを閉じることをキャンセルする場合はTrueを設定します"), Category("Extend - 動作")]
        public bool CancelUserClose {
            get {
                return _cancelUserClose;
            }
            set {
                _cancelUserClose = value;
            }
        }

        /// <summary>
        /// Used at close time only for the active input area whose setting has
        /// IsUserModifiedTarget, and to pick the default button of the confirmation.
        /// </summary>
        private UserModifiedModeList _userModifiedMode;
        [Browsable(true), DefaultValue(typeof(UserModifiedModeList), "None"), Description("Modifiedのチェック動作を設定します。Modifiedは、画面を閉じる場合とクリアボタンに設定されたボタンを押されたタイミングで動作します"), Category("Extend - 動作")]
        public UserModifiedModeList UserModifiedMode {
            get {
                return _userModifiedMode;
            }
            set {
                _userModifiedMode = value;
            }
        }

        /// <summary>
        /// Set true to stop the Enter and CellEnter handlers from opening the error popup; the
        /// SetErrored and CellUserEditError popups ignore it.
        /// </summary>
        private bool _suspendEnterErrorToolTip;
        [Browsable(false), Category("Extend - 動作")]
        public bool SuspendEnterErrorToolTip {
            get {
                return _suspendEnterErrorToolTip;
            }
            set {
                _suspendEnterErrorToolTip = value;
            }
        }

        /// <summary>
        /// Set by ShowDialogHide, consumed once in OnLoad to hide the owner, and reset to false
        /// when OnLoad ends, even after an exception.
        /// </summary>
        private bool _isOwnerHide;
        protected internal bool IsOwnerHide {
            get {
                return _isOwnerHide;
            }
            set {
                _isOwnerHide = value;
            }
        }

        /// <summary>
        /// Together with the three modifier flags below, forms the chord that IsMustControlSearch
        /// compares with the key recorded in OnKeyDown and the live modifier state.
        /// </summary>
        private Keys _controlSearchKey;
        [Browsable(true), DefaultValue(typeof(Keys), "F"), Description("各コントロールで使用する検索画面の呼び出しキーを設定します。"), Category("Extend - 検索")]
        public Keys ControlSearchKey {
            get {
                return _controlSearchKey;
            }
            set {
                _controlSearchKey = value;
            }
        }

        /// <summary>
        /// Each modifier flag must match exactly: with Ctrl true and Alt and Shift false, Ctrl+F
        /// starts a search but Ctrl+Shift+F does not.
        /// </summary>
        private bool _controlSearchUseCtrlKey;
        [Browsable(true), DefaultValue(true), Description("各コントロールで使用する検索画面の呼び出し補助キー(Ctrl)を使用する場合はTrueを設定します。"), Category("Extend - 検索")]
        public bool ControlSearchUseCtrlKey {
            get {
                return _controlSearchUseCtrlKey;
            }
            set {
                _controlSearchUseCtrlKey = value;
            }
        }

        private bool _controlSearchUseAltKey;
        [Browsable(true), DefaultValue(true), Description("各コントロールで使用する検索画面の呼び出し補助キー(Alt)を使用する場合はTrueを設定します。"), Category("Extend - 検索")]
        public bool ControlSearchUseAltKey {
            get {
                return _controlSearchUseAltKey;
            }
            set {
                _controlSearchUseAltKey = value;
            }
        }

        private bool _controlSearchUseShiftKey;
        [Browsable(true), DefaultValue(true), Description("各コントロールで使用する検索画面の呼び出し補助キー(Shift)を使用する場合はTrueを設定します。"), Category("Extend - 検索")]
        public bool ControlSearchUseShiftKey {
            get {
                return _controlSearchUseShiftKey;
            }
            set {
                _controlSearchUseShiftKey = value;
            }
        }

        /// <summary>
        /// Created in the constructor; this class only exposes it.
        /// </summary>
        private WaitWindowSetting _waitWinSetting;
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("標準で使用する待ちサブ画面の設定です。"), Category("Extend - その他")]
        public WaitWindowSetting WaitWinSetting {
            get {
                return _waitWinSetting;
            }
        }

        #endregion

        #region =====  未公開プロパティ  =====
        /// <summary>
        /// Must be set before ControlValueRead or ControlValueWrite run, because they read
        /// ControlValueManagementPath from it and the constructor leaves it null.
        /// </summary>
        private SharedInformationBase _sharedInfo;
        [Browsable(false)]
        public SharedInformationBase SharedInfo {
            get {
                return _sharedInfo;
            }
            set {
                _sharedInfo = value;
            }
        }

        /// <summary>
        /// Accumulates across MyErrorCheck calls and direct MyErrorAdd calls; only MyErrorClear,
        /// which MyErrorShow also calls, empties it.
        /// </summary>
        private List<FormErrorInfo> _myErrList;

        /// <summary>
        /// Holds the focus target of the first added error that supplied one; later additions leave
        /// it unchanged.
        /// </summary>
        private Control _myErrFocusControl;

        /// <summary>
        /// False once this class's Close has run, which lets FormClosing tell program closes from
        /// user closes; OnShown sets it back to true.
        /// </summary>
        private bool _isUserClose = true;

        /// <summary>
        /// Key code of the most recent OnKeyDown, read in the KeyPress that follows to test the
        /// search chord, because KeyPress carries only a character.
        /// </summary>
        private Keys _keyDownChar;

        /// <summary>
        /// Raised to true for the duration of each input-area move and init, then set to false in
        /// finally rather than restored to an earlier value.
        /// </summary>
        private bool _suspendCheckValidate;
        [Browsable(false)]
        protected internal bool SuspendCheckValidate {
            get {
                return _suspendCheckValidate;
            }
            set {
                _suspendCheckValidate = value;
            }
        }
        #endregion

        #region  =====  コンストラクタ  =====

        /// <summary>
        /// Wires FormClosing to its own handler first, then sets every option to its starting
        /// value; the error provider is assigned through the property so its SetErrored
        /// subscription is made.
        /// </summary>
        public FormExBase() {
            base.FormClosing += FormExBase_FormClosing;

            _myErrProvider = new ErrorProviderExBase();
            _myErrMessage = new InputErrorMessage();
            _isNowMyErrorChecking = false;

            _showErrorToolTip = true;
            _errorToolTip = new SameToolTip();

            _loadClear = false;
            _inputAreaPanels = new List<InputAreaPanelsSetting>();
            _escKeyAction = EscKeyActionList.None;
            _escKeyF10 = true;
            _showWaitCursor = true;
            _cancelUserClose = false;
            _userModifiedMode = UserModifiedModeList.None;
            _suspendEnterErrorToolTip = false;

            // The default search chord is Ctrl+F with Alt and Shift not held.
            _controlSearchKey = Keys.F;
            _controlSearchUseCtrlKey = true;
            _controlSearchUseAltKey = false;
            _controlSearchUseShiftKey = false;

            _waitWinSetting = new WaitWindowSetting();

            _isOwnerHide = false;
            _sharedInfo = null;
            _myErrList = new List<FormErrorInfo>();
            _myErrFocusControl = null;
            _isUserClose = true;

            _keyDownChar = Keys.A;
            _suspendCheckValidate = false;

        }

        #endregion

        #region =====  入力チェック処理  =====

        /// <summary>
        /// Replaces the list instead of clearing it, so a list already passed as ErrorDataSource
        /// keeps its entries.
        /// </summary>
        public void MyErrorClear() {
            _myErrList = new List<FormErrorInfo>();
            _myErrFocusControl = null;
        }

        /// <summary>
        /// Returns true when no error is recorded after checking grp; the list is not cleared
        /// first, so errors added before this call also make it return false unless MyErrorClear
        /// ran.
        /// </summary>
        public bool MyErrorCheck(Control grp) {
            _isNowMyErrorChecking = true;

            try {
                MyClassErrorCheck(grp);
            }
            finally {
                _isNowMyErrorChecking = false;
            }

            if (_myErrList.Count > 0) {
                return false;
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Reports the same list state as MyErrorCheck's result, inverted, without running any
        /// checks.
        /// </summary>
        public bool IsMyError() {
            if (_myErrList.Count > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Shows the collected errors modally, then moves focus to the first recorded focus control
        /// and empties the list; the focus step comes after ShowDialog returns, once the modal view
        /// has closed.
        /// </summary>
        public void MyErrorShow() {
            using (MyErrorView xwinErr = new MyErrorView()) {
                xwinErr.ErrorDataSource = _myErrList;
                xwinErr.ShowDialog();
                if (_myErrFocusControl != null) {
                    _myErrFocusControl.Focus();
                    // Text boxes and editable combos get their whole text selected; a DropDownList
                    // combo has no editable text and is skipped.
                    if (_myErrFocusControl is TextBox) {
                        ((TextBox)_myErrFocusControl).SelectAll();
                    }
                    else if (_myErrFocusControl is ComboBox) {
                        ComboBox cmb = (ComboBox)_myErrFocusControl;
                        if (cmb.DropDownStyle != ComboBoxStyle.DropDownList) {
                            cmb.SelectAll();
                        }
                    }
                }
                MyErrorClear();
            }
        }

        public void ErrorPopupHide() {
            _errorToolTip.PopupHide();
        }

        /// <summary>
        /// Strips literal backslash-n pairs (the two characters, not a newline) from the message
        /// and appends it; a null focus leaves the focus slot open for a later error.
        /// </summary>
        public void MyErrorAdd(string msg, Control focus) {
            FormErrorInfo info = new FormErrorInfo();
            info.Msg = msg.Replace("\\n", "");
            _myErrList.Add(info);
            if (_myErrFocusControl == null) _myErrFocusControl = focus;
        }

        /// <summary>
        /// The joining marker is removed again by the overload called, so "Required" with the
        /// sub-message "Code" is stored as "Required(Code)".
        /// </summary>
        public void MyErrorAdd(string msg, string subMsg, Control focus) {
            MyErrorAdd(msg + "\\n(" + subMsg + ")", focus);
        }

        /// <summary>
        /// ctl must implement both IInputControl and IInputError or the casts throw; the stored
        /// text is the error message followed by the item name, for example "Required[ Customer ]".
        /// </summary>
        public void MyErrorAdd(Control ctl) {
            string name = ((IInputControl)ctl).ControlSetting.ViewItemName;
            string msg = ((IInputError)ctl).ErrorInfo.ErrorMessage.Replace("\\n", "");
            // By operator precedence this reads (not a DateControlExBase) or (message non-empty):
            // every other control is added even with an empty message, while a date control with
            // an empty message is skipped.
            if (ctl is DateControlExBase == false | msg.Length > 0) {
                MyErrorAdd(msg + "[ " + name + " ]", ctl);
            }
        }


        /// <summary>
        /// Adds one entry per cell in the grid's cell error map; the ContainsKey test in the
        /// overload always succeeds here because the cells come from that map's keys.
        /// </summary>
        public void MyErrorAddGridCell(DataGridViewExBase dgv) {
            foreach (DataGridViewCell cell in dgv.CellErrorInfoList.Keys) {
                MyErrorAddGridCell(dgv, cell);
            }
        }

        public void MyErrorAddGridCell(DataGridViewExBase dgv, DataGridViewCell cell) {
            if (dgv.CellErrorInfoList.ContainsKey(cell)) {
                System.Text.StringBuilder errMsg = new System.Text.StringBuilder();
                errMsg.Append(dgv.CellErrorInfoList[cell].ErrorMessage.Replace("\\n", ""));
                // Message shape: error text, then the grid name and column header in brackets,
                // then a 1-based row number, so row index 2 in column Qty of grid Orders gives
                // "...[ Orders - Qty ] (3行目)".
                errMsg.Append("[ ").Append(dgv.ViewItemName).Append(" - ");
                errMsg.Append(dgv.Columns[cell.ColumnIndex].HeaderText).Append(" ]");
                errMsg.Append(" (").Append(cell.RowIndex + 1).Append("行目)");
                MyErrorAdd(errMsg.ToString(), dgv);
            }
        }

        /// <summary>
        /// The grid indexer takes the column first, then the row; an index outside the grid throws
        /// from the indexer.
        /// </summary>
        public void MyErrorAddGridCell(DataGridViewExBase dgv, int colIndex, int rowIndex) {
            MyErrorAddGridCell(dgv, dgv[colIndex, rowIndex]);
        }

        public void MyErrorAddGridCell(DataGridViewExBase dgv, string colName, int rowIndex) {
            MyErrorAddGridCell(dgv, dgv[colName, rowIndex]);
        }

        /// <summary>
        /// Row entries differ from cell entries only in leaving out the column header; in both, the
        /// focus target is the grid.
        /// </summary>
        public void MyErrorAddGridRow(DataGridViewExBase dgv) {
            foreach (DataGridViewRow row in dgv.RowErrorInfoList.Keys) {
                MyErrorAddGridRow(dgv, row);
            }
        }

        public void MyErrorAddGridRow(DataGridViewExBase dgv, DataGridViewRow row) {
            if (dgv.RowErrorInfoList.ContainsKey(row)) {
                System.Text.StringBuilder errMsg = new System.Text.StringBuilder();
                errMsg.Append(dgv.RowErrorInfoList[row].ErrorMessage.Replace("\\n", ""));
                errMsg.Append("[ ").Append(dgv.ViewItemName).Append(" ]");
                errMsg.Append(" (").Append(row.Index + 1).Append("行目)");
                MyErrorAdd(errMsg.ToString(), dgv);
            }
        }

        public void MyErrorAddGridRow(DataGridViewExBase dgv, int rowIndex) {
            MyErrorAddGridRow(dgv, dgv.Rows[rowIndex]);
        }

        /// <summary>
        /// Each grid-level message becomes its own entry tagged with the grid name, without naming
        /// a row or column.
        /// </summary>
        public void MyErrorAddGridAll(DataGridViewExBase dgv) {
            foreach (string msg in dgv.GridErrorInfo.ErrorMessageList) {
                MyErrorAdd(msg.Replace("\\n", "") + "[ " + dgv.ViewItemName + " ]", dgv);
            }
        }
        #endregion

        #region  =====  共通メソッド  =====

        /// <summary>
        /// Returns false when cont has no focusable descendant; otherwise focuses the control that
        /// GetFocusControlTop picks and selects its text in the same way as MyErrorShow.
        /// </summary>
        public bool FocusControlTop(Control cont) {
            Control activeControl = GetFocusControlTop(cont);
            if (activeControl == null) {
                return false;
            }
            activeControl.Focus();
            if (activeControl is TextBox) {
                ((TextBox)activeControl).SelectAll();
            }
            else if (activeControl is ComboBox) {
                ComboBox cmb = (ComboBox)activeControl;
                if (cmb.DropDownStyle != ComboBoxStyle.DropDownList) {
                    cmb.SelectAll();
                }
            }
            return true;
        }

        /// <summary>
        /// Sets ActiveControl rather than calling Focus; OnLoad uses this variant while the form is
        /// not yet shown.
        /// </summary>
        public void ActiveControlTop(Control cont) {
            Control activeControl = GetFocusControlTop(cont);
            if (activeControl != null) {
                this.ActiveControl = activeControl;
            }
        }

        /// <summary>
        /// Finds the focusable control earliest in cont's tab order: walk backward from Controls[0]
        /// keeping each hit, so the last hit is the earliest; then fall back to Controls[0] itself;
        /// then walk forward and take the first hit.
        /// </summary>
        public Control GetFocusControlTop(Control cont) {
            if (cont.Controls.Count <= 0)
                return null;

            Control firstCtrl = cont.Controls[0];
            if (firstCtrl == null)
                return null;

            Control ctrl = firstCtrl;
            Control activeControl = null;

            // GetNextControl returns null once it runs past the start of cont, which ends the
            // loop; IsSetFocus returns false for that final null.
            while (ctrl != null) {
                ctrl = cont.GetNextControl(ctrl, false);
                if (IsSetFocus(ctrl)) {
                    activeControl = ctrl;
                }
            }

            if (activeControl != null) {
                return activeControl;
            }
            else if (IsSetFocus(firstCtrl)) {
                return firstCtrl;
            }
            else {
                ctrl = firstCtrl;
                while (ctrl != null) {
                    ctrl = cont.GetNextControl(ctrl, true);
                    if (IsSetFocus(ctrl)) {
                        return ctrl;
                    }
                }
                return null;
            }

        }

        /// <summary>
        /// Raises Clearing, clears grp unless a handler cancelled, then raises Cleared; each
        /// handler delegate is copied to a local before the null test so an unsubscribe between the
        /// test and the call cannot make it null.
        /// </summary>
        public void MyControlClear(Control grp) {
            MyControlClearingEventArgs clearingEventArgs = new MyControlClearingEventArgs(ControlClearMode.UserCall, grp);
            MyControlClearingEventHandler clearingEvent = MyControlClearing;
            if (clearingEvent != null) {
                clearingEvent(this, clearingEventArgs);
            }
            if (clearingEventArgs.Cancel == false) {
                MyClassControlClear(grp);
                MyControlClearedEventArgs clearedEventArgs = new MyControlClearedEventArgs(ControlClearMode.UserCall, grp);
                MyControlClearedEventHandler clearedEvent = MyControlCleared;
                if (clearedEvent != null) {
                    clearedEvent(this, clearedEventArgs);
                }
            }
        }

        /// <summary>
        /// Shows this form modally with the owner hidden: IsOwnerHide tells OnLoad to hide Owner,
        /// and the finally makes owner visible again after the dialog closes, even when ShowDialog
        /// throws.
        /// </summary>
        public DialogResult ShowDialogHide(FormExBase owner) {
            DialogResult result;
            try {
                IsOwnerHide = true;
                result = this.ShowDialog(owner);
            }
            finally {
                owner.Visible = true;
            }
            return result;
        }

        /// <summary>
        /// Calls Form's OnKeyDown directly, so the KeyDown event fires but this class's override
        /// and any derived override do not run, and _keyDownChar is not updated.
        /// </summary>
        public void PerformKeyDown(Keys keyData) {
            KeyEventArgs args = new KeyEventArgs(keyData);
            base.OnKeyDown(args);
        }

        /// <summary>
        /// The same direct base call skips the Escape and search handling in this class's
        /// OnKeyPress.
        /// </summary>
        public void PerformKeyPress(char keyChar) {
            KeyPressEventArgs args = new KeyPressEventArgs(keyChar);
            base.OnKeyPress(args);
        }

        public void PerformKeyUp(Keys keyData) {
            KeyEventArgs args = new KeyEventArgs(keyData);
            base.OnKeyUp(args);
        }

        /// <summary>
        /// The current area is the last enabled, visible panel in the list; it is cleared, and if
        /// it is the first panel focus returns to its top, otherwise the previous panel becomes
        /// current. Nothing happens when no listed panel is enabled and visible.
        /// </summary>
        public void InputAreaMoveBack() {
            try {
                SuspendCheckValidate = true;

                // Scanning from the end finds the highest-index usable panel, so disabled or
                // hidden panels after it are passed over.
                for (int i = _inputAreaPanels.Count - 1; i >= 0; i--) {
                    PanelExBase nowPanel = _inputAreaPanels[i].InputPanel;
                    if (nowPanel.Enabled == false || nowPanel.Visible == false) {
                        continue;
                    }

                    //立ち戻り時にクリアする
                    MyControlClear(nowPanel);

                    // With i at 0 there is no earlier panel: the cleared first panel keeps focus
                    // and InputAreaMoved is not raised.
                    if (i == 0) {
                        FocusControlTop(nowPanel);
                        return;
                    }

                    //１つ前の入力パネルを使用可能にして、現在のパネルを使用不可にする
                    _inputAreaPanels[i - 1].InputPanel.Enabled = true;
                    // The previous panel is enabled before focusing, because a child's Enabled
                    // reports false while its parent panel is disabled; the current panel is
                    // disabled only after focus has moved.
                    FocusControlTop(_inputAreaPanels[i - 1].InputPanel);
                    nowPanel.Enabled = false;

                    //使用可能になったボタンに色設定（現在の色設定）を行う
                    InputAreaSetupButtons(this, _inputAreaPanels[i - 1].InputPanel);

                    //入力エリアの移動イベントを発生させる
                    InputAreaMovedEventHandler moveEvent = InputAreaMoved;
                    if (moveEvent != null) {
                        moveEvent(this, new InputAreaMovedEventArgs(_inputAreaPanels[i - 1].InputPanel));
                    }
                    return;
                }
            }
            finally {
                SuspendCheckValidate = false;
            }
        }

        /// <summary>
        /// Moves from the current (last enabled, visible) panel to the next one without clearing
        /// anything; if the current panel is the last in the list, or none is usable, nothing
        /// changes.
        /// </summary>
        public void InputAreaMoveNext() {
            try {
                SuspendCheckValidate = true;

                for (int i = _inputAreaPanels.Count - 1; i >= 0; i--) {
                    PanelExBase nowPanel = _inputAreaPanels[i].InputPanel;
                    if (nowPanel.Enabled == false || nowPanel.Visible == false) {
                        continue;
                    }

                    //最後の入力エリアなら何もせずに終了
                    if (i == _inputAreaPanels.Count - 1) {
                        // No later panel exists, so the move ends with panels and focus untouched
                        // and no event.
                        return;
                    }

                    //１つ次の入力パネルを使用可能にして、現在のパネルを使用不可にする
                    _inputAreaPanels[i + 1].InputPanel.Enabled = true;
                    // Same order as MoveBack: enable the target, focus its first control, then
                    // disable the old panel.
                    FocusControlTop(_inputAreaPanels[i + 1].InputPanel);
                    nowPanel.Enabled = false;

                    //使用可能になったボタンに色設定（現在の色設定）を行う
                    InputAreaSetupButtons(this, _inputAreaPanels[i + 1].InputPanel);

                    //入力エリアの移動イベントを発生させる
                    InputAreaMovedEventHandler moveEvent = InputAreaMoved;
                    if (moveEvent != null) {
                        moveEvent(this, new InputAreaMovedEventArgs(_inputAreaPanels[i + 1].InputPanel));
                    }
                    return;
                }

            }
            finally {
                SuspendCheckValidate = false;
            }

        }

        /// <summary>
        /// Resets the flow to the first panel: optionally clears the whole form, enables and
        /// focuses panel 0, applies its button settings, disables every other panel and raises
        /// InputAreaMoved; with an empty panel list it still clears when asked.
        /// </summary>
        public void InputAreaMoveFirst(bool isClear) {
            try {
                SuspendCheckValidate = true;

                if (isClear) {
                    MyControlClear(this);
                }

                if (_inputAreaPanels.Count <= 0) {
                    return;
                }

                //1つ目の入力エリア
                PanelExBase nowPanel = _inputAreaPanels[0].InputPanel;
                if (nowPanel.Enabled == false) {
                    nowPanel.Enabled = true;
                }
                FocusControlTop(nowPanel);

                //使用可能になったボタンに色設定（現在の色設定）を行う
                InputAreaSetupButtons(this, nowPanel);

                //1つ目以外のパネルは使用不可
                for (int i = 1; i <= _inputAreaPanels.Count - 1; i++) {
                    // Disabling happens after focus has moved into panel 0.
                    _inputAreaPanels[i].InputPanel.Enabled = false;
                }

                //入力エリアの移動イベントを発生させる
                InputAreaMovedEventHandler moveEvent = InputAreaMoved;
                if (moveEvent != null) {
                    moveEvent(this, new InputAreaMovedEventArgs(nowPanel));
                }
            }
            finally {
                SuspendCheckValidate = false;
            }
        }

        public void InputAreaMoveFirst(List<IControlClear> noClearControls) {
            // Sets IsControlClear false on the listed controls so the clear skips them, then puts
            // each flag back afterward. If the clear throws, the second loop does not run and the
            // flags stay false.
            List<bool> isControlClear = noClearControls.ConvertAll(c => c.IsControlClear);
            foreach (IControlClear iCont in noClearControls) {
                iCont.IsControlClear = false;
            }

            InputAreaMoveFirst(true);

            // Index i pairs each control with the flag captured at the same position by
            // ConvertAll.
            for (int i = 0; i <= noClearControls.Count - 1; i++) {
                noClearControls[i].IsControlClear = isControlClear[i];
            }

        }

        /// <summary>
        /// Load-time setup: panel 0 is enabled with its button settings applied and every later
        /// panel is disabled; unlike InputAreaMoveFirst it neither focuses nor raises
        /// InputAreaMoved.
        /// </summary>
        public void InputAreaInit() {
            try {
                SuspendCheckValidate = true;

                int max = _inputAreaPanels.Count - 1;
                for (int i = 0; i <= max; i++) {
                    PanelExBase nowPanel = _inputAreaPanels[i].InputPanel;
                    if (i == 0) {
                        nowPanel.Enabled = true;
                        InputAreaSetupButtons(this, nowPanel);
                    }
                    else {
                        nowPanel.Enabled = false;
                    }
                }
            }
            finally {
                SuspendCheckValidate = false;
            }
        }

        /// <summary>
        /// Returns the first enabled, visible panel by index, skipping null entries; the Move
        /// methods search from the end instead, so with several usable panels the two pick
        /// different ones.
        /// </summary>
        public PanelExBase GetActiveInputArea() {

            if (_inputAreaPanels.Count == 0) {
                return null;
            }

            int max = _inputAreaPanels.Count - 1;

            for (int i = 0; i <= max; i++) {
                InputAreaPanelsSetting setting = _inputAreaPanels[i];
                if (setting != null) {
                    if (setting.InputPanel != null) {
                        if (setting.InputPanel.Enabled == true && setting.InputPanel.Visible == true) {
                            return setting.InputPanel;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as GetActiveInputArea but returns the setting, which FormClosing needs for
        /// IsUserModifiedTarget.
        /// </summary>
        public InputAreaPanelsSetting GetActiveInputAreaSetting() {

            if (_inputAreaPanels.Count == 0) {
                return null;
            }

            int max = _inputAreaPanels.Count - 1;

            for (int i = 0; i <= max; i++) {
                InputAreaPanelsSetting setting = _inputAreaPanels[i];
                if (setting != null) {
                    if (setting.InputPanel != null) {
                        if (setting.InputPanel.Enabled == true && setting.InputPanel.Visible == true) {
                            return setting;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// ユーザー操作により値が変更されているかをチェックします
        /// （入力値のクリア、画面を閉じる、他画面に遷移）時にチェックします
        /// </summary>
        /// <param name="grp">チェック対象のコントロール</param>
        public bool MyControlUserModified(Control grp) {

            //一覧取得
            foreach (Control ctl in grp.Controls) {
                //Userが変更している場合はTrueを返却
                if (ctl is IUserModified && ((IUserModified)ctl).UserModified) {
                    // Depth-first and stops at the first modified control; a UserControl counts as
                    // one unit and its children are not searched, while other containers are
                    // searched whether or not they report UserModified themselves.
                    return true;
                }
                else {
                    //ユーザーコントロールではなく子を持つ場合は子のUserModifiedを確認
                    if ((ctl is UserControl == false) && ctl.Controls.Count > 0) {
                        if (MyControlUserModified(ctl) == true) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the caller should stop, meaning the data was modified and the user
        /// pressed Cancel; it returns false both when nothing was modified and when the user
        /// pressed OK.
        /// </summary>
        public bool MyControlUserModified(Control grp, UserModifiedMsgList msgList) {

            //チェック処理
            if (MyControlUserModified(grp) == false) {
                return false;
            }

            //モード切替ダイアログの表示
            StringBuilder msg = new StringBuilder();
            switch (msgList) {
                case UserModifiedMsgList.ClearMsg:
                    msg.Append("画面の内容が変更されています。").AppendLine();
                    msg.Append("入力された内容をクリアしてもよろしいですか？");
                    break;
                case UserModifiedMsgList.CloseMsg:
                    msg.Append("画面の内容が変更されています。").AppendLine();
                    msg.Append("画面を閉じてもよろしいですか？");
                    break;
                default:
                    break;
            }

            //ボタンのデフォルトを「いいえ」にする指定時は、デフォルトボタンを２つ目にして表示する
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            if (_userModifiedMode == UserModifiedModeList.CheckWithDefaultNoButton) {
                defaultButton = MessageBoxDefaultButton.Button2;
            }

            DialogResult result = MessageBox.Show(msg.ToString(), "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, defaultButton);

            if (result == DialogResult.OK) {
                return false;
            }
            else {
                return true;
            }

        }

        /// <summary>
        /// Unlike the check above, reset runs on every IUserModified control, containers included,
        /// and descends into every container that is not a UserControl.
        /// </summary>
        public void MyControlUserModifiedReset(Control grp) {

            foreach (Control ctl in grp.Controls) {
                //User修正状態をリセットする
                if (ctl is IUserModified) {
                    ((IUserModified)ctl).UserModifiedReset();
                }
                //ユーザーコントロールではなく子を持つ場合は子のUserModifiedを確認
                if ((ctl is UserControl == false) && ctl.Controls.Count > 0) {
                    MyControlUserModifiedReset(ctl);
                }
            }
        }

        /// <summary>
        /// Returns null when the management file is missing; otherwise SharedIO reads the node
        /// whose key ControlValueCreateNodeKey builds, passing null as its third argument.
        /// </summary>
        protected internal string ControlValueRead(IControlValueManagement iManagement) {

            //管理ファイルがない場合は設定値なしでリターン
            string path = SharedInfo.ControlValueManagementPath;
            if (System.IO.File.Exists(path) == false) {
                return null;
            }

            //設定値を格納しているノードのキー情報を作成
            string keyNode = ControlValueCreateNodeKey(iManagement);

            //設定値を読み込んで返却
            return SharedIO.SimpleXmlDocumentRead(path, keyNode, null);
        }

        /// <summary>
        /// Writes without checking that the file exists; the two true flags are passed to SharedIO
        /// unchanged.
        /// </summary>
        protected internal void ControlValueWrite(IControlValueManagement iManagement, string value) {

            //設定値を格納しているノードのキー情報を作成
            string keyNode = ControlValueCreateNodeKey(iManagement);

            //値を書き込み
            SharedIO.SimpleXmlDocumentWrite(SharedInfo.ControlValueManagementPath, keyNode, value, true, true);
        }


        /// <summary>
        /// A null value is either skipped or written as an empty string, depending on isNullWrite;
        /// non-null values go straight to the two-argument overload.
        /// </summary>
        protected internal void ControlValueWrite(IControlValueManagement iManagement, string value, bool isNullWrite) {
            if (value == null) {
                if (isNullWrite) {
                    value = "";
                }
                else {
                    return;
                }

            }

            ControlValueWrite(iManagement, value);
        }




        /// <summary>
        /// UniqueKey gives the form name, a dot and the control name, for example
        /// "OrderForm.txtCode", and requires iManagement to be a Control; OriginalKey uses the
        /// supplied key and throws when it is empty; any other value yields an empty key.
        /// </summary>
        protected string ControlValueCreateNodeKey(IControlValueManagement iManagement) {

            //キーの作成
            StringBuilder ret = new StringBuilder();

            switch (iManagement.ControlValueAccessKey) {
                case ControlValueAccessKeyList.UniqueKey:
                    ret.Append(this.Name);
                    ret.Append(".");
                    ret.Append(((Control)iManagement).Name);
                    break;
                case ControlValueAccessKeyList.OriginalKey:
                    if (String.IsNullOrEmpty(iManagement.ControlValueOriginalKey)) {
                        throw new BaseException("[ ControlValueAccessKey = OriginalKey ]が指定されている場合は、ControlValueOriginalKeyに値を設定する必要があります。", false);
                    }
                    ret.Append(iManagement.ControlValueOriginalKey);
                    break;
                default:
                    break;
            }

            return ret.ToString();
        }

        /// <summary>
        /// True until this class's Close has been called since the last OnShown; FormClosing reads
        /// the same flag.
        /// </summary>
        public bool IsUserClose() {
            return _isUserClose;
        }
        #endregion

        #region  =====  キー入力関連  =====

        /// <summary>
        /// Records the key code so the KeyPress that follows can test the search chord.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e) {
            _keyDownChar = e.KeyCode;

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Handles Escape first, then the search chord for the active control, and raises KeyPress
        /// last, so handlers already see Handled set when a search ran.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            // 27 is the Escape character; Escape with any modifier held is ignored.
            if (e.KeyChar == 27) {
                if (My.MyProject.Computer.Keyboard.AltKeyDown == false && My.MyProject.Computer.Keyboard.CtrlKeyDown == false && My.MyProject.Computer.Keyboard.ShiftKeyDown == false) {
                    switch (_escKeyAction) {
                        case EscKeyActionList.CloseNoMessage:
                            // Goes through the hiding Close, so the close counts as
                            // program-initiated and CancelUserClose does not cancel it;
                            // FormClosing may still ask about modified data.
                            this.Close();
                            break;
                        default:
                            break;
                    }
                }
            }

            if (this.ActiveControl is IControlSearch) {
                //エディット型コントロールの場合
                IControlSearch iSearch = (IControlSearch)this.ActiveControl;
                // The chord must match first; after that the control must be enabled, visible and,
                // for a text box, not read-only.
                if (IsMustControlSearch(iSearch)) {
                    bool isSearch = true;
                    if (this.ActiveControl.Enabled == false)
                        isSearch = false;
                    if (this.ActiveControl.Visible == false)
                        isSearch = false;
                    if (this.ActiveControl is TextBox && ((TextBox)this.ActiveControl).ReadOnly == true)
                        isSearch = false;
                    if (isSearch) {
                        iSearch.ControlSearchExcute();
                        // Handled keeps the chord's character from reaching the control.
                        e.Handled = true;
                    }
                }

            }
            else if (this.ActiveControl is DataGridViewExBase) {
                //グリッド型コントロールの場合
                DataGridViewExBase dgv = (DataGridViewExBase)this.ActiveControl;
                if (dgv.CurrentCell != null) {
                    // CurrentCellAddress.X is the column index of the current cell, so the search
                    // comes from the column, not the grid.
                    System.Windows.Forms.DataGridViewColumn col = dgv.Columns[dgv.CurrentCellAddress.X];
                    //グリッドにカーソルが入った状態で①追加行が編集中の場合は②編集モードの場合は検索キーを受け付けない
                    if (dgv.MaxEditRows < 1 || dgv.RowCount < dgv.MaxEditRows + 1 || dgv.CurrentCell.RowIndex < dgv.RowCount - 1) {
                        // The row test above decides: with MaxEditRows 5 and RowCount 6, the last
                        // row (index 5) is blocked because 6 < 6 and 5 < 5 both fail, while rows 0
                        // to 4 pass; MaxEditRows below 1 allows every row.
                        if (col is IControlSearch) {
                            IControlSearch iSearch = (IControlSearch)col;
                            //検索押下キーが有効なキーであり、かつ編集モードではない場合は、検索画面を呼び出す
                            if (IsMustControlSearch(iSearch) && dgv.CurrentCell.ReadOnly == false) {
                                iSearch.ControlSearchExcute();
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Every part must match: a search mode other than None, each live modifier state equal to
        /// its flag, and the recorded key equal to ControlSearchKey.
        /// </summary>
        private bool IsMustControlSearch(IControlSearch iSearch) {

            if (iSearch.ControlSearchMode == ControlSearchModeList.None) {
                return false;
            }
            if (My.MyProject.Computer.Keyboard.CtrlKeyDown != this._controlSearchUseCtrlKey) {
                return false;
            }
            if (My.MyProject.Computer.Keyboard.AltKeyDown != this._controlSearchUseAltKey) {
                return false;
            }
            if (My.MyProject.Computer.Keyboard.ShiftKeyDown != this._controlSearchUseShiftKey) {
                return false;
            }
            if (_keyDownChar != this._controlSearchKey) {
                return false;
            }
            return true;
        }
        #endregion

        #region  =====  オーバーライド イベント  =====

        //ロードイベント
        protected override void OnLoad(EventArgs e) {

            // Order in OnLoad: wait cursor, wiring of every control, input area setup, then
            // base.OnLoad raises Load, so Load handlers see panels already enabled or disabled;
            // clearing and initial focus run after those handlers.
            if (_showWaitCursor == true) {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            }

            try {

                //親コントロールの引渡がある場合は引き渡し、各コントロールの初期化を行う
                MyClassControlInit(this);

                //入力エリアの初期化
                if (this.DesignMode == false) {
                    // Input areas are left alone in the designer, while the control wiring above
                    // runs there too.
                    InputAreaInit();
                }

                //Load終了
                base.OnLoad(e);

                if (this.DesignMode == false) {
                    if (_loadClear == true) {
                        MyControlClear(this);
                    }
                    // Initial focus goes to the earliest focusable control in the whole form's tab
                    // order.
                    ActiveControlTop(this);
                }

                // Hides the owner only when ShowDialogHide asked for it and an owner exists; the
                // flag is cleared here and again in finally, so it applies to a single load.
                if (IsOwnerHide == true && this.Owner != null) {
                    IsOwnerHide = false;
                    this.Owner.Visible = false;
                }

            }
            finally {

                if (_showWaitCursor == true) {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                IsOwnerHide = false;

            }
        }

        protected override void OnShown(EventArgs e) {
            try {

                // Each showing starts with closes counted as user closes again.
                _isUserClose = true;

                if (this.DesignMode == false) {

                    //エラーポップアップの初期化
                    if (_showErrorToolTip) {
                        // The tooltip is initialized against this form on each Shown while
                        // ShowErrorToolTip is true.
                        _errorToolTip.ShowInit(this);
                    }

                    //編集中のグリッドのアクティブセルを終了して再度編集可能にする
                    if (this.ActiveControl is DataGridView) {
                        DataGridView dgv = (DataGridView)this.ActiveControl;
                        // An active grid that is already editing has its edit ended and restarted
                        // with all text selected, since BeginEdit's argument is selectAll.
                        if (dgv.CurrentCell != null && dgv.CurrentCell.IsInEditMode == true) {
                            dgv.EndEdit();
                            dgv.BeginEdit(true);
                        }
                    }

                }

                // base.OnShown raises Shown after the setup, and the finally resets the cursor
                // even if a handler throws.
                base.OnShown(e);

            }
            finally {

                //マウスカーソルを戻す
                if (_showWaitCursor == true) {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

            }

        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {

            // Matches only a bare F10; keyData with a modifier, such as Shift+F10, falls through
            // to base.
            if (_escKeyF10 == true && keyData == Keys.F10) {

                switch (msg.Msg) {
                    case WM_SYSKEYDOWN:
                        // Forwarded through Form's OnKeyDown, bypassing this class's override, so
                        // _keyDownChar keeps its previous value.
                        base.OnKeyDown(new KeyEventArgs(keyData));
                        break;
                    case WM_SYSKEYUP:
                        base.OnKeyUp(new KeyEventArgs(keyData));
                        break;
                    default:
                        break;
                }

                // Returning true marks the key as handled for every message, including ones the
                // switch ignores.
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Ctrl+Enter in a combo box becomes a form KeyDown and is consumed; the key code is taken
        /// from keyData with modifiers masked off, and the modifier test uses the live keyboard
        /// state.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (this.ActiveControl != null) {
                if (this.ActiveControl is ComboBox) {
                    if ((keyData & Keys.KeyCode) == Keys.Return) {
                        if (My.MyProject.Computer.Keyboard.CtrlKeyDown == true && My.MyProject.Computer.Keyboard.ShiftKeyDown == false && My.MyProject.Computer.Keyboard.AltKeyDown == false) {
                            KeyEventArgs keyEventArgs = new KeyEventArgs(keyData);
                            base.OnKeyDown(keyEventArgs);
                            return true;
                        }
                    }
                }

            }

            return (base.ProcessDialogKey(keyData));
        }

        /// <summary>
        /// Hides Form.Close, so only calls made through a FormExBase-typed reference clear
        /// _isUserClose; a call through a Form variable, or the title-bar close, leaves it true.
        /// </summary>
        public new void Close() {
            _isUserClose = false;
            base.Close();
        }

        /// <summary>
        /// Disposes the provider and tooltip owned by the form; base.Dispose runs in finally even
        /// if one of them throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    if (_myErrProvider != null) {
                        _myErrProvider.Dispose();
                    }
                    if (_errorToolTip != null) {
                        _errorToolTip.Dispose();
                    }
                    _myErrFocusControl = null;
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }


        #endregion

        #region  =====  共通イベント  =====
        /// <summary>
        /// Attached in MyClassControlInit to each IInputError control's Enter; shows that control's
        /// error text, read through the ErrorInfo indexer with a CRLF argument, and does nothing
        /// when it is empty or popups are suspended.
        /// </summary>
        private void ErrorToolTipTargetEnter(object sender, EventArgs e) {

            //エラーポップアップ表示出力時フラグ
            if (_suspendEnterErrorToolTip) {
                return;
            }

            //エラーメッセージを取得
            string errText = ((IInputError)sender).ErrorInfo["\r\n", true];

            //エラーメッセージがない場合
            if (errText.Length == 0) {
                return;
            }

            //エラーポップアップの表示
            Control ctl = (Control)sender;
            _errorToolTip.ShowPopup(errText, ctl);
        }

        /// <summary>
        /// Any Leave hides the popup, whichever control showed it.
        /// </summary>
        private void ErrorToolTipTargetLeave(object sender, EventArgs e) {
            _errorToolTip.PopupHide();
        }

        /// <summary>
        /// Cell-level popup: shown only for a cell with error text, in the grid that holds focus,
        /// and not while that grid is being cleared.
        /// </summary>
        private void ErrorToolTipTargetGridCellEnter(object sender, DataGridViewCellEventArgs e) {

            //エラーポップアップ表示出力時フラグ
            if (_suspendEnterErrorToolTip) {
                return;
            }

            //戻り値の取得
            DataGridViewCell cell = ((DataGridViewExBase)sender)[e.ColumnIndex, e.RowIndex];
            // The indexer takes the column, then the row, from the event args.
            string errText = cell.ErrorText;

            if (errText.Length == 0)
                return;
            if (IsActiveDataGridView(sender) == false)
                return;
            if (IsNowControlClearDataGridView(sender) == true)
                return;

            //エラーポップアップの表示
            Control ctl = (Control)sender;
            _errorToolTip.ShowPopup(errText, ctl, cell);
        }

        private void ErrorToolTipTargetGridCellLeave(object sender, DataGridViewCellEventArgs e) {
            _errorToolTip.PopupHide();
        }

        /// <summary>
        /// Unlike CellEnter, this ignores SuspendEnterErrorToolTip and lets the event args veto the
        /// popup through IsShowErrorPopup.
        /// </summary>
        private void ErrorToolTipTargetGridCellUserEditError(object sender, CellUserEditErrorEventArgs e) {

            //戻り値の取得
            string errText = e.Cell.ErrorText;

            if (errText.Length == 0)
                return;
            if (IsActiveDataGridView(sender) == false)
                return;
            if (IsNowControlClearDataGridView(sender) == true)
                return;
            if (e.IsShowErrorPopup == false)
                return;

            //エラーポップアップの表示
            Control ctl = (Control)sender;
            _errorToolTip.ShowPopup(errText, ctl, e.Cell);
        }

        /// <summary>
        /// Treats the grid as active when the form's active control is the grid, one of its
        /// ancestors such as a UserControl hosting it, or one of its descendants such as the
        /// editing control during a cell edit.
        /// </summary>
        private bool IsActiveDataGridView(object sender) {
            if (this.ActiveControl == null) {
                return false;
            }

            Control childPanelControl1 = (Control)sender;
            while (childPanelControl1 != null) {
                if (this.ActiveControl.Equals(childPanelControl1)) {
                    return true;
                }
                childPanelControl1 = childPanelControl1.Parent;
            }

            Control childPanelControl2 = this.ActiveControl;
            while (childPanelControl2 != null) {
                if (sender.Equals(childPanelControl2)) {
                    return true;
                }
                childPanelControl2 = childPanelControl2.Parent;
            }

            return false;
        }

        /// <summary>
        /// Senders that are not extended grids never count as being cleared.
        /// </summary>
        private bool IsNowControlClearDataGridView(object sender) {
            if (sender is DataGridViewExBase) {
                return ((DataGridViewExBase)sender).IsNowControlClear;
            }
            else {
                return false;
            }
        }


        /// <summary>
        /// Forwards the change to SharedControl with the sender and its link list; the Visible
        /// handler below does the same through LinkEnabledVisible.
        /// </summary>
        private void LinkControlAnyEnabledChanged(object sender, EventArgs e) {
            ILinkControl dest = (ILinkControl)sender;
            SharedControl.LinkEnabledExcute((Control)sender, dest.LinkControl);
        }

        private void LinkControlAnyVisibleChanged(object sender, EventArgs e) {
            ILinkControl dest = (ILinkControl)sender;
            SharedControl.LinkEnabledVisible((Control)sender, dest.LinkControl);
        }

        /// <summary>
        /// For a control that both searches and links, each linked LabelExBase is told which
        /// control it belongs to and is registered for that control's search icon click; other link
        /// targets are ignored.
        /// </summary>
        private void SetLinkControlSearch(Control ctl) {

            if (ctl is IControlSearch == false)
                return;

            IControlSearch iCont = (IControlSearch)ctl;
            List<LinkControlSetteing> linkControl = ((ILinkControl)ctl).LinkControl;
            if (linkControl != null && linkControl.Count > 0) {
                foreach (LinkControlSetteing item in linkControl) {
                    if (item.LinkControl != null && item.LinkControl is LabelExBase) {
                        ((LabelExBase)item.LinkControl).SetSearchLinkControl(ctl);
                        iCont.SearchIconClickAddHandler((LabelExBase)item.LinkControl);
                    }
                }
            }
        }

        #endregion

        #region  =====  共通処理  =====

        /// <summary>
        /// Checks controls in the key order of the dictionary from
        /// SharedControl.GetTabOrderControls; IInputError is tested first, so a grid goes through
        /// the grid branch only if it is not an IInputError.
        /// </summary>
        private void MyClassErrorCheck(Control grp) {

            SortedDictionary<string, Control> contTabs = SharedControl.GetTabOrderControls(grp);

            foreach (Control ctl in contTabs.Values) {
                if (ctl is IInputError) {
                    if (((IInputError)ctl).ErrorCheck() == false) {
                        MyErrorAdd(ctl);
                    }
                }
                else if (ctl is DataGridViewExBase) {
                    DataGridViewExBase dgv = (DataGridViewExBase)ctl;
                    // A failing grid contributes cell, row and grid-level entries, in that order.
                    if (dgv.ErrorCheckAll() == false) {
                        MyErrorAddGridCell(dgv);
                        MyErrorAddGridRow(dgv);
                        MyErrorAddGridAll(dgv);
                    }
                }
            }
        }

        /// <summary>
        /// Post-order: a container's children are cleared before the container, and every control
        /// with children is descended into, UserControls included.
        /// </summary>
        private void MyClassControlClear(Control grp) {

            //一覧取得
            foreach (Control ctrl in grp.Controls) {
                //子コントロールの場合は先にループ処理
                if (ctrl.Controls.Count > 0) {
                    MyClassControlClear(ctrl);
                }
                //クリアイベント処理
                if (ctrl is IControlClear) {
                    ((IControlClear)ctrl).ControlClear();
                }
            }
        }

        /// <summary>
        /// イニシャルを行います
        /// 引渡は一番最初の呼び出しということで、True固定になります
        /// </summary>
        /// <param name="grp">フォーム自体</param>
        private void MyClassControlInit(Control grp) {
            // Starts the recursion with isFirst true; the callee creates the shared label list
            // through the ref parameter.
            var tmpLabelParents = (List<LabelExBase>)null;
            MyClassControlInit(grp, true, ref tmpLabelParents);
        }

        /// <summary>
        /// One list, created at the top call and passed by ref, gathers every LabelExBase with a
        /// LoadParent across the whole tree; reparenting waits until the walk ends, since changing
        /// Parent while enumerating a Controls collection would change the collection being
        /// iterated.
        /// </summary>
        private void MyClassControlInit(Control grp, bool isFirst, ref List<LabelExBase> labelParents) {

            //親指定先の変数を初期化
            if (isFirst) {
                labelParents = new List<LabelExBase>();
            }

            //一覧取得
            foreach (Control ctrl in grp.Controls) {
                //子コントロールの場合は先にループ処理
                if (ctrl.Controls.Count > 0) {
                    MyClassControlInit(ctrl, false, ref labelParents);
                }

                //エラーポップアップを表示する指定時の処理、ErrorToolTipの初期値。Falseはフォーム以外の子コントロールに対してのものとする。
                if (ShowErrorToolTip) {
                    // Popup handlers are attached once per control for each OnLoad; controls added
                    // later get none.
                    if (ctrl is IInputError) {
                        ctrl.Enter += ErrorToolTipTargetEnter;
                        ctrl.Leave += ErrorToolTipTargetLeave;
                    }
                    else if (ctrl is DataGridViewExBase) {
                        DataGridViewExBase dgv = (DataGridViewExBase)ctrl;
                        dgv.Leave += ErrorToolTipTargetLeave;
                        dgv.CellEnter += ErrorToolTipTargetGridCellEnter;
                        dgv.CellLeave += ErrorToolTipTargetGridCellLeave;
                        dgv.CellUserEditError += ErrorToolTipTargetGridCellUserEditError;
                    }
                }

                //全体共通で流用可能な処理

                //リンクコントロールで有効状態の連動を追加
                if (ctrl is ILinkControl) {
                    ILinkControl iLink = (ILinkControl)ctrl;
                    // Enabled and visible changes on a link control are passed on to its linked
                    // controls through SharedControl.
                    iLink.EnabledAnyChanged += LinkControlAnyEnabledChanged;
                    iLink.VisibleAnyChanged += LinkControlAnyVisibleChanged;

                    SetLinkControlSearch(ctrl);
                }

                //各コントロールごとの処理（純粋なイベント出力）
                if (ctrl is LabelExBase) {
                    LabelExBase lbl = (LabelExBase)ctrl;
                    // Only collected here; the move under LoadParent happens after the whole tree
                    // is walked.
                    if (lbl.LoadParent != null) {
                        labelParents.Add(lbl);
                    }
                }
                else if (ctrl is ButtonExBase) {
                    ButtonExBase btn = (ButtonExBase)ctrl;
                    btn.AddHandlerFormKeyDown();
                }
                else if (ctrl is DateControlExBase) {
                    DateControlExBase date = (DateControlExBase)ctrl;
                    date.MyInit();
                }
                else if (ctrl is ToolStripExBase) {
                    ToolStripExBase tsb = (ToolStripExBase)ctrl;
                    if (tsb.UseCustomRenderer) {
                        tsb.SetMyRenderer();
                    }
                }
                else if (ctrl is DataGridViewExBase) {
                    DataGridViewExBase dgv = (DataGridViewExBase)ctrl;
                    // Copies each extended column's AlignmentHead to its header style and, for
                    // text columns only, AlignmentRows to the default cell style; NotSet leaves
                    // the existing style.
                    for (int i = 0; i <= dgv.ColumnCount - 1; i++) {
                        if (dgv.Columns[i] is DataGridViewColumn.DataGridViewTextBoxColumnExBase) {
                            DataGridViewColumn.DataGridViewTextBoxColumnExBase col = (DataGridViewColumn.DataGridViewTextBoxColumnExBase)dgv.Columns[i];
                            if (col.AlignmentHead != DataGridViewContentAlignment.NotSet) {
                                col.HeaderCell.Style.Alignment = col.AlignmentHead;
                            }
                            if (col.AlignmentRows != DataGridViewContentAlignment.NotSet) {
                                col.DefaultCellStyle.Alignment = col.AlignmentRows;
                            }
                        }
                        else if (dgv.Columns[i] is DataGridViewColumn.DataGridViewButtonColumnExBase) {
                            DataGridViewColumn.DataGridViewButtonColumnExBase col = (DataGridViewColumn.DataGridViewButtonColumnExBase)dgv.Columns[i];
                            if (col.AlignmentHead != DataGridViewContentAlignment.NotSet) {
                                col.HeaderCell.Style.Alignment = col.AlignmentHead;
                            }
                        }
                        else if (dgv.Columns[i] is DataGridViewColumn.DataGridViewCheckBoxColumnExBase) {
                            DataGridViewColumn.DataGridViewCheckBoxColumnExBase col = (DataGridViewColumn.DataGridViewCheckBoxColumnExBase)dgv.Columns[i];
                            if (col.AlignmentHead != DataGridViewContentAlignment.NotSet) {
                                col.HeaderCell.Style.Alignment = col.AlignmentHead;
                            }
                        }
                    }
                    // With the flag set, a null cell value displays as empty text.
                    if (dgv.IsSetBlankDataSourceNullValue) {
                        dgv.DefaultCellStyle.NullValue = "";
                    }

                    dgv.SetMyDefaultCellStyle();
                }

            }

            //ロード完了後に親登録
            if (isFirst == true) {
                // Each label moves under its LoadParent and is offset by that parent's position: a
                // label at Left 10, Top 5 with a LoadParent at Left 100, Top 40 ends at Left 110,
                // Top 45.
                foreach (LabelExBase lbl in labelParents) {
                    lbl.Parent = lbl.LoadParent;
                    lbl.Top += lbl.LoadParent.Top;
                    lbl.Left += lbl.LoadParent.Left;
                }
            }

        }

        /// <summary>
        /// In WinForms, Enabled and Visible also report false when a parent is disabled or hidden,
        /// so a control inside a disabled panel never qualifies.
        /// </summary>
        private bool IsSetFocus(Control ctrl) {
            if (ctrl == null)
                return false;
            if (ctrl.Enabled == false)
                return false;
            if (ctrl.Visible == false)
                return false;
            if (ctrl.TabStop == false)
                return false;
            return true;
        }

        /// <summary>
        /// Walks the whole form for ButtonExBase controls and applies, for each button, the first
        /// InputAreaSetting whose panel name equals pnl's name; matching is by Name, so two panels
        /// sharing a name both match.
        /// </summary>
        private void InputAreaSetupButtons(Control grp, PanelExBase pnl) {

            //一覧取得
            foreach (Control ctrl in grp.Controls) {
                //子コントロールの場合は先にループ処理
                if (ctrl.Controls.Count > 0) {
                    InputAreaSetupButtons(ctrl, pnl);
                }
                if (ctrl is ButtonExBase) {
                    ButtonExBase btn = (ButtonExBase)ctrl;
                    if (btn.InputAreaSetting != null && btn.InputAreaSetting.Count > 0) {
                        foreach (ButtonInputAreaSetting setting in btn.InputAreaSetting) {
                            // A setting with no panel throws BaseException naming the button, but
                            // only when it comes before a matching entry in that button's list.
                            if (setting.InputAreaPanel == null) {
                                StringBuilder errMsg = new StringBuilder();
                                errMsg.Append("ButtonExBase.InputAreaSetting.InputAreaPanelにパネルコントロールが設定されていません。").AppendLine();
                                errMsg.AppendLine();
                                errMsg.Append("Name：" + btn.Name).AppendLine();
                                errMsg.Append("Text：" + btn.Text);
                                throw new BaseException(errMsg.ToString(), false);
                            }
                            if (setting.InputAreaPanel.Name == pnl.Name) {
                                //テキストの値を変更する
                                if (setting.IsTextChange) {
                                    btn.Text = setting.SetText;
                                }
                                //使用可能状態を設定する
                                btn.Enabled = setting.SetEnabled;
                                //表示状態を設定する
                                btn.Visible = setting.SetVisible;
                                // Stops at the first matching setting, so later settings for the
                                // same panel are ignored.
                                break;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Bound through the _myErrProvider setter: an empty error text hides the popup, while a
        /// non-empty one shows it only if the errored control is the form's active control.
        /// </summary>
        private void _myErrProvider_SetErrored(object sender, SetErroredEventArgs e) {
            if (ShowErrorToolTip) {
                if (e.ErrorText.Length == 0) {
                    _errorToolTip.PopupHide();
                }
                else {
                    if (this.ActiveControl != null && this.ActiveControl.Equals(e.ErrorControl)) {
                        _errorToolTip.ShowPopup(e.ErrorText, e.ErrorControl);
                    }
                }
            }
        }

        /// <summary>
        /// Order: CancelUserClose blocks closes not made through this class's Close; then, when a
        /// modified-check mode is set, the active area's panel is checked and a Cancel answer stops
        /// the close; only a close that passes both disposes the tooltip.
        /// </summary>
        private void FormExBase_FormClosing(object sender, FormClosingEventArgs e) {
            if (_cancelUserClose && _isUserClose) {
                //画面の×ボタン等で終了しようとした場合はキャンセル
                e.Cancel = true;
                return;
            }

            if (_userModifiedMode != UserModifiedModeList.None) {
                // Only the active input area is checked, and only when its setting opts in with
                // IsUserModifiedTarget; changes in other panels are not considered.
                InputAreaPanelsSetting setting = GetActiveInputAreaSetting();
                if (setting != null && setting.IsUserModifiedTarget) {
                    // If the user cancels here after this class's Close ran, _isUserClose stays
                    // false until the next OnShown.
                    if (MyControlUserModified(setting.InputPanel, UserModifiedMsgList.CloseMsg)) {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            if (_errorToolTip != null) {
                _errorToolTip.Dispose();
            }
        }

    }
}
