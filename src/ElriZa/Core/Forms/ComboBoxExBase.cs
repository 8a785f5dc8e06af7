/*
 * Extends the WinForms ComboBox with keystroke filtering, post-entry validation, automatic
 * formatting, clearing, search dialogs, linked-control updates, multi-column drawing and value
 * persistence. Keys pass through OnPreviewKeyDown, OnKeyDown and OnKeyPress: per-character filters
 * run there, and Enter or Tab triggers ErrorCheckByControl, the KeyPressEnter event and focus
 * movement. Validating runs the same check unless the Enter path has just moved focus. ErrorCheck
 * and ControlClear raise before/after events that handlers can cancel, report errors through the
 * hosting FormExBase's error provider, and save or restore the value through that form when
 * IsControlValueManagement is set. A dictionary from ValueMember keys to item indexes backs
 * typed-text matching and stored-value restoring, and it is rebuilt whenever the data source
 * changes.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Exceptions;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.My;
using Norroto.ElriZa.Core.Utility;


namespace Norroto.ElriZa.Core.Forms
{

    /// <summary>
    /// Every feature is switched on through designer properties. The settings objects and lists are
    /// created once in the constructor and exposed get-only with Content serialization, so the
    /// designer fills them in place rather than replacing them.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class ComboBoxExBase : ComboBox, IInputControl, IInputError, IControlClear, IControlSearch, IUserModified, ILinkControl, IControlValueManagement
    {

        #region ILinkControl

        /// <summary>
        /// Raised through OnEnabledAnyChanged whenever Enabled is assigned through this type,
        /// outside design mode.
        /// </summary>
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;

        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;

        /// <summary>
        /// Enabled内容変更時のオーバーライド
        /// </summary>
        /// <remarks></remarks>
        public new bool Enabled
        {
            get { return base.Enabled; }
            // Enabled hides the base property rather than overriding it. Code that sets Enabled
            // through a Control or ComboBox reference therefore bypasses this setter and raises no
            // EnabledAnyChanged. The event fires on every assignment, even when the value does not
            // change.
            set
            {
                base.Enabled = value;
                this.OnEnabledAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Visible内容変更時のオーバーライド
        /// </summary>
        /// <remarks></remarks>
        public new bool Visible
        {
            get { return base.Visible; }
            // Like Enabled, only assignments made through this type raise VisibleAnyChanged, and
            // every such assignment raises it.
            set
            {
                base.Visible = value;
                this.OnVisibleAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Enabledの状態変更時に発行
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // Design mode suppresses the event, so handlers do not run while the control sits in
            // the designer.
            if (!this.DesignMode)
            {
                // The delegate is copied into a local before the null test, so a handler removed
                // between the test and the call cannot cause a null invocation.
                ILinkControl.EnabledAnyChangedEventHandler eh = this.EnabledAnyChanged;
                if (eh != null)
                {
                    eh(this, e);
                }
            }
        }

        /// <summary>
        /// This explicit interface member forwards to the protected virtual method, so calls made
        /// through ILinkControl and subclass overrides share one path.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            this.OnEnabledAnyChanged(e);
        }

        /// <summary>
        /// Visibleの状態変更時に発行
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (!this.DesignMode)
            {
                ILinkControl.VisibleAnyChangedEventHandler eh = this.VisibleAnyChanged;
                if (eh != null)
                {
                    eh(this, e);
                }
            }
        }

        /// <summary>
        /// Forwards the interface call to the virtual method, in the same way as the Enabled
        /// counterpart.
        /// </summary>
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            this.OnVisibleAnyChanged(e);
        }

        #endregion


        #region IInputError

        /// <summary>
        /// ErrorChecking is raised by ErrorCheck before the built-in checks and can cancel them.
        /// ErrorChecked is raised after they pass and collects extra messages. ErrorCheckResult is
        /// raised once per ErrorCheck call on every path except the early return taken when
        /// SharedControl.IsNeedControlAutoCheck is false.
        /// </summary>
        public event IInputError.ErrorCheckingEventHandler ErrorChecking;

        public event IInputError.ErrorCheckedEventHandler ErrorChecked;

        public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult;

        #endregion


        #region IInputControl

        /// <summary>
        /// Raised by OnKeyPress when Enter or Tab passes ErrorCheckByControl. A handler can set
        /// MoveCancel to keep focus on this control.
        /// </summary>
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter;

        #endregion


        #region IControlClear

        /// <summary>
        /// ControlClearing can cancel ControlClear entirely. ControlCleared follows only when the
        /// clear was not cancelled, and it comes after any stored value has been restored.
        /// </summary>
        public event IControlClear.ControlClearingEventHandler ControlClearing;

        public event IControlClear.ControlClearedEventHandler ControlCleared;

        #endregion


        #region IControlSearch

        /// <summary>
        /// ControlSearching lets handlers supply UseSearchDataSource before the easy search dialog
        /// opens. ControlSearched reports the search parameters afterwards. UserControlSearch
        /// replaces the built-in search when ControlSearchMode is UserSearch.
        /// </summary>
        public event IControlSearch.ControlSearchingEventHandler ControlSearching;

        public event IControlSearch.ControlSearchedEventHandler ControlSearched;

        public event IControlSearch.UserControlSearchEventHandler UserControlSearch;

        public event IControlSearch.SemiAutoSearchEventHandler SemiAutoSearch;

        #endregion


        #region コントロール独自のイベント

        /// <summary>
        /// Raised by the Text getter when IsAutoFormat is UserFormat and the style is editable. The
        /// handler rewrites TextValue, and that value is returned in place of the raw base text.
        /// </summary>
        public delegate void UserFormatGetTextEventHandler(object sender, UserFormatGetTextEventArgs e);
        public event UserFormatGetTextEventHandler UserFormatGetText;

        /// <summary>
        /// Raised last when Text is assigned in UserFormat mode. It receives the Enter-form or
        /// Leave-form value and whether the control had focus, and its TextValue becomes the stored
        /// base text.
        /// </summary>
        public delegate void UserFormatSetTextEventHandler(object sender, UserFormatSetTextEventArgs e);
        public event UserFormatSetTextEventHandler UserFormatSetText;

        /// <summary>
        /// Converts display text to its editing form. It is raised on entering the control and also
        /// when Text is set while this control is the form's active control.
        /// </summary>
        public delegate void UserFormatEnterEventHandler(object sender, UserFormatEnterEventArgs e);
        public event UserFormatEnterEventHandler UserFormatEnter;

        /// <summary>
        /// Converts editing text to its display form. It is raised on leaving the control and also
        /// when Text is set while another control is active.
        /// </summary>
        public delegate void UserFormatLeaveEventHandler(object sender, UserFormatLeaveEventArgs e);
        public event UserFormatLeaveEventHandler UserFormatLeave;

        #endregion


        #region プロパティ

        #region 動作系

        /// <summary>
        /// Shared input behaviour. OnKeyPress reads its IsMoveEnterKey flag to decide whether Enter
        /// and Tab move focus.
        /// </summary>
        InputControlSetting _myControlSetting;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("入力関連のコントロール全般での共通設定を行います。"), Category("Extend - 動作"), DefaultValue(false)]
        public InputControlSetting ControlSetting
        {
            get { return _myControlSetting; }
        }


        /// <summary>
        /// When true and MaxLength is above zero, MaxLength is enforced during typing and text
        /// changes against the byte count from SharedString.GetByteCountUni, not the character
        /// count.
        /// </summary>
        private bool _isMaxLengthSJis;
        [Browsable(true)]
        [DefaultValue(true), Description("MaxLengthの制御をShift_JISとする場合はTrueを設定してください。"), Category("Extend - 動作")]
        public bool IsMaxLengthSJis
        {
            get { return _isMaxLengthSJis; }
            set { _isMaxLengthSJis = value; }
        }


        /// <summary>
        /// PadZero left-pads numeric text with '0' to MaxLength when the control is left or Text is
        /// read, and strips those zeros again on entering. PadZeroOnly pads the same way but keeps
        /// the zeros while editing. UserFormat hands each conversion to the UserFormat events. None
        /// of these apply in DropDownList style.
        /// </summary>
        public enum AutoFormatList
        {
            None, PadZero, PadZeroOnly, UserFormat
        }
        private AutoFormatList _isAutoFormat;
        [Browsable(true)]
        [DefaultValue(AutoFormatList.None), Description("設定した内容で自動的に書式を変換して表示やTextプロパティの内容などを取得／設定します。"), Category("Extend - 動作")]
        public AutoFormatList IsAutoFormat
        {
            get { return _isAutoFormat; }
            set { _isAutoFormat = value; }
        }


        /// <summary>
        /// Each entry names a link control. ChangeItemLinkAction rewrites that control's Text on
        /// selection changes, on leaving, and after Enter/Tab checks.
        /// </summary>
        private List<ComboChangeItemLinkSetting> _changeItemLinkSetting;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("選択内容が変更された場合に連動するコントロールの動作方法を設定します。"), Category("Extend - 動作")]
        public List<ComboChangeItemLinkSetting> ChangeItemLinkSetting
        {
            get { return _changeItemLinkSetting; }
        }


        /// <summary>
        /// Upper and Lower convert typed characters in OnKeyPress and the whole text in
        /// OnTextChanged. They apply to editable styles only.
        /// </summary>
        public enum AutoCastList
        {
            None, Upper, Lower
        }
        private AutoCastList _autoCast;
        [Browsable(true)]
        [DefaultValue(AutoCastList.None), Description("入力内容の自動変換に関する内容を設定します(大文字／小文字など)。"), Category("Extend - 動作")]
        public AutoCastList AutoCast
        {
            get { return _autoCast; }
            set { _autoCast = value; }
        }


        private List<LinkControlSetteing> _linkControl;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。"), Category("Extend - 動作")]
        public List<LinkControlSetteing> LinkControl
        {
            get { return _linkControl; }
        }


        /// <summary>
        /// When true, OnPreviewKeyDown marks Tab as an input key. Tab then reaches OnKeyDown and
        /// OnKeyPress and is handled like Enter, instead of being used by the form for focus
        /// navigation.
        /// </summary>
        private bool _isControlTabKey;
        [Browsable(true)]
        [DefaultValue(true), Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。"), Category("Extend - 動作")]
        public virtual bool IsControlTabKey
        {
            get { return _isControlTabKey; }
            set { _isControlTabKey = value; }
        }


        /// <summary>
        /// When true, OnValidating runs ErrorCheckByControl, so leaving by mouse or by code is
        /// checked the same way as leaving with Enter.
        /// </summary>
        private bool _isErrorCheckValidate;
        [Browsable(true)]
        [DefaultValue(true), Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。"), Category("Extend - 動作")]
        public virtual bool IsErrorCheckValidate
        {
            get { return _isErrorCheckValidate; }
            set { _isErrorCheckValidate = value; }
        }

        #endregion


        #region エラーチェック系

        /// <summary>
        /// エラーチェックの動作を選択する列挙体です。
        /// </summary>
        /// <remarks></remarks>
        public enum ErrorCheckTypeList
        {
            /// <summary>
            /// エラーチェックの動作はありません
            /// </summary>
            /// <remarks></remarks>
            None,
            /// <summary>
            /// 数値(整数)を入力可能とします。
            /// </summary>
            /// <remarks></remarks>
            Number,
            /// <summary>
            /// 数値(小数を含む)を入力可能とします。
            /// </summary>
            /// <remarks></remarks>
            Numeric,
            /// <summary>
            /// 半角文字のみ入力を許可します。
            /// </summary>
            /// <remarks></remarks>
            NarrowChar,
            /// <summary>
            /// 全角文字のみ入力を許可します。
            /// </summary>
            /// <remarks></remarks>
            WideChar,
            /// <summary>
            /// 半角小文字のみ入力を許可します
            /// </summary>
            /// <remarks></remarks>
            LowerNarrowChar,
            /// <summary>
            /// 半角大文字のみ入力を許可します
            /// </summary>
            /// <remarks></remarks>
            UpperNarrowChar
        }


        /// <summary>
        /// Applied in two stages. ErrorCheckKeyPress filters single keystrokes, and MyErrorCheck
        /// validates the whole text; the whole-text check runs for editable styles only.
        /// </summary>
        private ErrorCheckTypeList _errorCheckType;
        [Browsable(true)]
        [DefaultValue(ErrorCheckTypeList.None), Description("エラーチェックの動作を設定します。設定値の詳しい内容は、[ Norroto.ElriZa.Core.Forms.ComboBoxExBase.ErrorCheckTypeList ]を参照してください。"), Category("Extend - エラーチェック")]
        public ErrorCheckTypeList ErrorCheckType
        {
            get { return _errorCheckType; }
            set { _errorCheckType = value; }
        }


        /// <summary>
        /// Allows '-' as a keystroke under Numeric and is passed to SharedCheck.IsNumeric for the
        /// full-text check.
        /// </summary>
        private bool _isNumericMinus;
        [Browsable(true)]
        [DefaultValue(false), Description("エラーチェックでNumericが選択されている場合にマイナスを許可す場合はTrueを設定します。"), Category("Extend - エラーチェック")]
        public bool IsNumericMinus
        {
            get { return _isNumericMinus; }
            set { _isNumericMinus = value; }
        }


        /// <summary>
        /// Integer-digit limit. It is handed to SharedCheck.IsNumeric and substituted for $param1$
        /// in the Numeric error message; the keystroke filter does not use it.
        /// </summary>
        private int _maxNumericSeisu;
        [Browsable(true)]
        [DefaultValue(0), Description("エラーチェックでNumericが選択されている場合の許容される整数部の桁数を設定します。"), Category("Extend - エラーチェック")]
        public int MaxNumericSeisu
        {
            get { return _maxNumericSeisu; }
            set { _maxNumericSeisu = value; }
        }


        /// <summary>
        /// Decimal-digit limit. Above zero it also lets '.' through the Numeric keystroke filter;
        /// with 0, typing '.' is rejected at key press.
        /// </summary>
        private int _maxNumericSyosu;
        [Browsable(true)]
        [DefaultValue(0), Description("エラーチェックでNumericが選択されている場合の許容される小数部の桁数を設定します。"), Category("Extend - エラーチェック")]
        public int MaxNumericSyosu
        {
            get { return _maxNumericSyosu; }
            set { _maxNumericSyosu = value; }
        }


        /// <summary>
        /// Replaced by a new instance on each ClearErrorItem, so a reference obtained earlier keeps
        /// the old messages.
        /// </summary>
        private InputErrorInfo _errorInfo;
        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            get { return _errorInfo; }
        }


        /// <summary>
        /// MustSelectIndex needs a selected item, and MustInputText needs non-empty raw text.
        /// TopIndexError also treats index 0 as not selected, which suits lists whose first entry
        /// is a placeholder. With None, an empty control passes ErrorCheck without further checks.
        /// </summary>
        public enum MustInputTypeList
        {
            None, MustSelectIndex, MustInputText, TopIndexError
        }
        private MustInputTypeList _mustInputType;
        [Browsable(true)]
        [DefaultValue(MustInputTypeList.None), Description("必須選択チェックを行うかを設定します。必須チェックは、DropDownの設定を確認して正しく設定する必要があります。"), Category("Extend - エラーチェック")]
        public MustInputTypeList MustInputType
        {
            get { return _mustInputType; }
            set { _mustInputType = value; }
        }


        /// <summary>
        /// Passed to the form's error provider with each error message, so this control's errors
        /// are shown according to its own settings.
        /// </summary>
        private InputErrorProviderSetting _errorProviderSetting;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。"), Category("Extend - エラーチェック")]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get { return _errorProviderSetting; }
        }


        /// <summary>
        /// Its RunErrorCheck value decides whether ErrorCheckByControl calls ErrorCheck. The whole
        /// object is handed to SharedControl.IsNeedControlAutoCheck at the start of ErrorCheck.
        /// </summary>
        private InputErrorSetting _errorSetting;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。"), Category("Extend - エラーチェック")]
        public InputErrorSetting ErrorSetting
        {
            get { return _errorSetting; }
        }


        /// <summary>
        /// Checked first in MyErrorCheck for editable styles. Non-empty text that did not resolve
        /// to a list item (SelectedIndex -1) fails whatever MustInputType is set.
        /// </summary>
        private bool _unMatchListError;
        [Browsable(true)]
        [DefaultValue(true), Description("DropDonwStyleがDropDownList以外で必須入力としない場合にコンボに設定されたリストと一致しなければエラーとする場合はTrueを設定します。"), Category("Extend - エラーチェック")]
        public bool UnMatchListError
        {
            get { return _unMatchListError; }
            set { _unMatchListError = value; }
        }

        #endregion


        #region クリア処理

        /// <summary>
        /// When false, ControlClear skips resetting the selection but still raises its events and
        /// restores a stored value.
        /// </summary>
        private bool _isControlClear;
        [Browsable(true)]
        [DefaultValue(true), Description("自動でクリア処理を行う場合はTrueを設定します。"), Category("Extend - 初期化")]
        public bool IsControlClear
        {
            get { return _isControlClear; }
            set { _isControlClear = value; }
        }


        public enum ClearTypeList
        {
            /// <summary>
            /// リストの先頭を選択
            /// </summary>
            TopItem,
            /// <summary>
            /// リストの非選択(先頭アイテムがある場合にはそれを選択)
            /// </summary>
            /// <remarks></remarks>
            UnSelect,
            /// <summary>
            /// ClearValueプロパティに設定された値による選択
            /// </summary>
            /// <remarks></remarks>
            UserSelect
        }
        private ClearTypeList _clearTypeList;
        [Browsable(true)]
        [DefaultValue(ClearTypeList.TopItem), Description("自動でクリア処理が行われた場合の動作を設定します"), Category("Extend - 初期化")]
        public ClearTypeList ClearType
        {
            get { return _clearTypeList; }
            set { _clearTypeList = value; }
        }


        /// <summary>
        /// Lets a bare Back or Delete key clear a DropDownList through OnKeyDown.
        /// </summary>
        private bool _clearKeyDown;
        [Browsable(true)]
        [DefaultValue(true), Description("DropDownListが選択されている場合にBackSpaceかDeleteキーが押されたタイミングでControlClearメソッドを実行し、自動的に内容をクリアする場合はTrueを設定してください"), Category("Extend - 初期化")]
        public bool ClearKeyDown
        {
            get { return _clearKeyDown; }
            set { _clearKeyDown = value; }
        }


        /// <summary>
        /// Assigned to SelectedValue, as is, when ClearType is UserSelect.
        /// </summary>
        private object _clearValue;
        [Browsable(false)]
        [DefaultValue(null), Description("[ ClearTypeプロパティ = UserSelect ]が選択されており、自動でクリア処理が行われた場合に設定される文字です"), Category("Extend - 初期化")]
        public object ClearValue
        {
            get { return _clearValue; }
            set { _clearValue = value; }
        }

        #endregion


        #region マルチカラム

        /// <summary>
        /// Columns are drawn only when items are owner-drawn, because DrawMultiColumn runs from
        /// OnDrawItem.
        /// </summary>
        private bool _isMultiColumn;
        [Browsable(true)]
        [DefaultValue(false), Description("マルチカラムを使用する場合はTrueを指定します。このプロパティを使用する場合は、[ DrawMode = OwnerDrawFixed ]に設定してください"), Category("Extend - マルチカラム")]
        public bool IsMultiColumn
        {
            get { return _isMultiColumn; }
            set { _isMultiColumn = value; }
        }


        /// <summary>
        /// GetMultiColumnSettingList reads the four column settings in order. Drawing stops at the
        /// first setting whose DisplayMember is empty, so any column after a blank one is ignored.
        /// </summary>
        private ComboMultiColumnSetting _multiColumnSetting1;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("マルチカラムを使用する場合の設定情報(１)です。１から順に設定してください"), Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting1
        {
            get { return _multiColumnSetting1; }
        }

        private ComboMultiColumnSetting _multiColumnSetting2;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("マルチカラムを使用する場合の設定情報(２)です。１から順に設定してください"), Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting2
        {
            get { return _multiColumnSetting2; }
        }

        private ComboMultiColumnSetting _multiColumnSetting3;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("マルチカラムを使用する場合の設定情報(３)です。１から順に設定してください"), Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting3
        {
            get { return _multiColumnSetting3; }
        }

        private ComboMultiColumnSetting _multiColumnSetting4;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("マルチカラムを使用する場合の設定情報(４)です。１から順に設定してください"), Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting4
        {
            get { return _multiColumnSetting4; }
        }

        #endregion


        #region 表示系

        /// <summary>
        /// Enterキーを受け取った際に行う待ち合わせ動作を選択する列挙体です。
        /// </summary>
        /// <remarks></remarks>
        public enum EnterKeyWaitActions
        {
            /// <summary>
            /// 特になし
            /// </summary>
            /// <remarks></remarks>
            None,
            /// <summary>
            /// フォーム自体のマウスポインタを砂時計に変更
            /// </summary>
            /// <remarks></remarks>
            WaitCursor
        }
        /// <summary>
        /// WaitCursor sets the top-level control's cursor to the wait cursor for the length of the
        /// Enter/Tab handling in OnKeyPress.
        /// </summary>
        private EnterKeyWaitActions _enterKeyWaitAction;
        [Browsable(true)]
        [DefaultValue(EnterKeyWaitActions.None), Description("Enterキーが押された場合に行う待ち合わせ動作を設定します。\r\nWaitCursor：マウスポインタを砂時計に変更"), Category("Extend - 表示")]
        public EnterKeyWaitActions EnterKeyWaitAction
        {
            get { return _enterKeyWaitAction; }
            set { _enterKeyWaitAction = value; }
        }

        #endregion


        #region 検索系

        /// <summary>
        /// EasySearch opens the built-in search window, and UserSearch raises UserControlSearch.
        /// ControlSearchExcute throws BaseException for any other mode, None included.
        /// </summary>
        private ControlSearchModeList _controlSearchMode;
        [Browsable(true)]
        [DefaultValue(ControlSearchModeList.None), Description("検索動作モードを取得／設定します。"), Category("Extend - 検索")]
        public ControlSearchModeList ControlSearchMode
        {
            get { return _controlSearchMode; }
            set { _controlSearchMode = value; }
        }


        /// <summary>
        /// A single instance shared with the search window. The data source is written into it
        /// before the dialog opens, and IsSearchCancel and ResultSelectValue are read back after it
        /// closes.
        /// </summary>
        private EasySearchWindowParams _easySearchParams;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("検索画面とのやり取りに使用するパラメータを設定してください。"), Category("Extend - 検索")]
        public EasySearchWindowParams EasySearchParams
        {
            get { return _easySearchParams; }
        }


        /// <summary>
        /// Applies only when the search uses this control's own IList data source; the copy handed
        /// to the search starts at the second item.
        /// </summary>
        private bool _searchDsRemoveTop;
        [Browsable(true)]
        [DefaultValue(false), Description("簡易検索実行時コンボのデータソースをそのまま検索に使用する場合に先頭アイテムを除外するかを取得／設定します。先頭に[ すべて ]など検索に不要なものを挿入している場合に使用します。"), Category("Extend - 検索")]
        public bool SearchDsRemoveTop
        {
            get { return _searchDsRemoveTop; }
            set { _searchDsRemoveTop = value; }
        }

        #endregion


        #region 保存系

        /// <summary>
        /// The value is written by ErrorCheck on its success paths and read by ControlClear, both
        /// through the hosting FormExBase.
        /// </summary>
        private bool _isControlValueManagement;
        [Browsable(true), DefaultValue(false)]
        [Description("コントロール内容(SelectedValue or Textプロパティ)を設定ファイルより復元／保存する場合はTrueを設定します。設定ファイルは、[ MyApplication.GetAppDataRoot ] + [ \\NorrotoWestCoreControlValues.xml ]に保存されます。また、復元のタイミングはControlClear(クリア時)で行われ、保存のタイミングはErrorCheck(エラーチェック成功時)に行われます。")]
        [Category("Extend - 保存／復元")]
        public bool IsControlValueManagement
        {
            get { return _isControlValueManagement; }
            set { _isControlValueManagement = value; }
        }

        private ControlValueAccessKeyList _controlValueAccessKey;
        [Browsable(true), DefaultValue(ControlValueAccessKeyList.UniqueKey)]
        [Description("コントロール内容を設定ファイルに保存、復元する場合に使用するアクセスキーを設定してください。")]
        [Category("Extend - 保存／復元")]
        public ControlValueAccessKeyList ControlValueAccessKey
        {
            get { return _controlValueAccessKey; }
            set { _controlValueAccessKey = value; }
        }

        private string _controlValueOriginalKey;
        [Browsable(true), DefaultValue("")]
        [Description("[ ControlValueAccessKey = OriginalKey ]とした場合は、ここで使用するキー文字列を設定してください。ここで指定されたキー文字列で設定が保存されるので複数のコントロールで保存内容を共有できます。")]
        [Category("Extend - 保存／復元")]
        public string ControlValueOriginalKey
        {
            get { return _controlValueOriginalKey; }
            set { _controlValueOriginalKey = value; }
        }

        #endregion


        #endregion


        /// <summary>
        /// The KeyDown handler is attached first, so F4 suppression is in place from construction.
        /// Each property default set here agrees with its DefaultValue attribute, which keeps
        /// designer serialization limited to changed values.
        /// </summary>
        public ComboBoxExBase() : base()
        {
            this.KeyDown += ComboBoxExBase_KeyDown;

            _myControlSetting = new InputControlSetting();
            _isMaxLengthSJis = true;
            _isAutoFormat = AutoFormatList.None;
            _changeItemLinkSetting = new List<ComboChangeItemLinkSetting>();
            _autoCast = AutoCastList.None;
            _linkControl = new List<LinkControlSetteing>();
            _isControlTabKey = true;
            _isErrorCheckValidate = true;
            _errorCheckType = ErrorCheckTypeList.None;
            _isNumericMinus = false;
            _maxNumericSeisu = 0;
            _maxNumericSyosu = 0;
            _errorInfo = new InputErrorInfo();
            _mustInputType = MustInputTypeList.None;
            _errorProviderSetting = new InputErrorProviderSetting();
            _errorSetting = new InputErrorSetting();
            _unMatchListError = true;
            _isControlClear = true;
            _clearTypeList = ClearTypeList.TopItem;
            _clearKeyDown = true;
            _clearValue = null;
            _isMultiColumn = false;
            _multiColumnSetting1 = new ComboMultiColumnSetting();
            _multiColumnSetting2 = new ComboMultiColumnSetting();
            _multiColumnSetting3 = new ComboMultiColumnSetting();
            _multiColumnSetting4 = new ComboMultiColumnSetting();
            _enterKeyWaitAction = EnterKeyWaitActions.None;
            // The modification baseline starts as no selection and empty text, until
            // UserModifiedReset captures the real state.
            _modifiedValueSelectedIndex = -1;
            _modifiedValueText = "";
            _baseMaxLength = 0;
            _isControlValueManagement = false;
            _controlValueAccessKey = ControlValueAccessKeyList.UniqueKey;
            _controlValueOriginalKey = "";
            // The ValueMember lookup and the bound BindingSource start empty; OnDataSourceChanged
            // fills them.
            _findIndexValueMember = null;
            _myBindindSource = null;
            _isCancelValidateCheck = false;
            _controlSearchMode = ControlSearchModeList.None;
            _easySearchParams = new EasySearchWindowParams();
            _searchDsRemoveTop = false;
        }


        #region パブリック メソッド

        #region 入力エラー系

        /// <summary>
        /// Drops every accumulated message and blanks this control's error-provider text. MyForm
        /// casts FindForm to FormExBase, so the control must be hosted on such a form.
        /// </summary>
        public void ClearErrorItem()
        {
            _errorInfo = new InputErrorInfo();
            MyForm().MyErrProvider.SetError(this, "");
        }

        /// <summary>
        /// Returns true when the value is acceptable and false when an error was recorded. The
        /// steps run in a fixed order: reset errors, skip if automatic checking is not needed, let
        /// handlers cancel, skip empty non-mandatory input, run the built-in checks, then collect
        /// handler messages. Every true result saves the value when IsControlValueManagement is
        /// set.
        /// </summary>
        public bool ErrorCheck()
        {
            ClearErrorItem();

            #region エラーチェック動作の処理

            // When SharedControl.IsNeedControlAutoCheck returns false, the check succeeds at once
            // and saves the value if managed, without raising ErrorCheckResult.
            if (!SharedControl.IsNeedControlAutoCheck(this, this.ErrorSetting))
            {
                //制御対象外の場合は、チェックは成功で返す

                if (this.IsControlValueManagement)
                {
                    this.ControlValueWrite();
                }
                return true;
            }

            #endregion


            ErrorCheckingEventArgs ece = new ErrorCheckingEventArgs();
            var ecdel = this.ErrorChecking;
            if (ecdel != null)
            {
                ecdel(this, ece);
            }
            // A cancelled check counts as success. The value is still saved and ErrorCheckResult
            // still fires.
            if (ece.Cancel)
            {
                //キャンセル指示の場合も、チェックは成功で返す

                if (this.IsControlValueManagement)
                {
                    this.ControlValueWrite();
                }
                var ecrdel = this.ErrorCheckResult;
                if (ecrdel != null)
                {
                    ecrdel(this, new ErrorCheckResultEventArgs(this));
                }
                return true;
            }



            //必須選択チェック
            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                // Example: with DropDownList, MustInputType None and nothing selected
                // (SelectedIndex -1), the check passes here. With MustSelectIndex it falls through
                // to MyErrorCheck, which reports ErrorMsgMustSelect.
                if (this.MustInputType == MustInputTypeList.None & this.SelectedIndex == -1)
                {
                    if (this.IsControlValueManagement)
                    {
                        this.ControlValueWrite();
                    }
                    var ecrdel = this.ErrorCheckResult;
                    if (ecrdel != null)
                    {
                        ecrdel(this, new ErrorCheckResultEventArgs(this));
                    }
                    return true;                    //制御対象外の場合は、チェックは成功で返す
                }
            }
            else
            {
                // For editable styles, emptiness is judged on the formatted Text property. Empty
                // text with no mandatory setting passes without the type checks.
                if (this.MustInputType == MustInputTypeList.None && this.Text == "")
                {
                    if (this.IsControlValueManagement)
                    {
                        this.ControlValueWrite();
                    }
                    var ecrdel = this.ErrorCheckResult;
                    if (ecrdel != null)
                    {
                        ecrdel(this, new ErrorCheckResultEventArgs(this));
                    }
                    return true;                    //制御対象外の場合は、チェックは成功で返す
                }
            }




            //★★★★★ エラーチェックを行う際に処理を１つ加える場合には下のメソッドを作成して呼び出します★★★★★
            if (!MyErrorCheck())
            {
                // MyErrorCheck has already recorded its message and set the error provider, so
                // only the result event remains before the check fails.
                var ecrdel = this.ErrorCheckResult;
                if (ecrdel != null)
                {
                    ecrdel(this, new ErrorCheckResultEventArgs(this));
                }
                return false;
            }


            // Handler messages are merged into the error info after the built-in checks have
            // passed. Any message makes the check fail.
            ErrorCheckedEventArgs eced = new ErrorCheckedEventArgs();
            var ecddel = this.ErrorChecked;
            if (ecddel != null)
            {
                ecddel(this, eced);
            }
            foreach (string s in eced.ErrorMessage)
            {
                _errorInfo.AddError(s);
            }

            // ErrorCheckResult fires before the provider text is set, so handlers see the merged
            // ErrorInfo before the error is displayed.
            var ecrdel2 = this.ErrorCheckResult;
            if (ecrdel2 != null)
            {
                ecrdel2(this, new ErrorCheckResultEventArgs(this));
            }

            if (eced.ErrorMessage.Count > 0)
            {
                // The provider is updated only on failure; the success branch keeps the blank text
                // set by ClearErrorItem.
                MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
                return false;
            }
            else
            {
                if (this.IsControlValueManagement)
                {
                    this.ControlValueWrite();
                }
                return true;
            }
        }

        #endregion


        #region コントロールクリア系

        /// <summary>
        /// Resets the control to its configured empty state. A handler can cancel in
        /// ControlClearing, which also skips the value restore and ControlCleared; errors are
        /// cleared in either case.
        /// </summary>
        public void ControlClear()
        {
            ClearErrorItem();

            ControlClearingEventArgs ec = new ControlClearingEventArgs();
            var ecdel = this.ControlClearing;
            if (ecdel != null)
            {
                ecdel(this, ec);
            }
            if (!ec.Cancel)
            {
                if (this.IsControlClear)
                {
                    // ClearType decides the reset. TopItem selects index 0 when any item exists,
                    // UnSelect clears the selection and editable text, and UserSelect assigns
                    // ClearValue.
                    switch (this.ClearType)
                    {
                        case ClearTypeList.TopItem:
                            if (this.Items.Count >= 1)
                            {
                                this.SelectedIndex = 0;
                            }
                            else
                            {
                                this.SelectedIndex = -1;
                            }
                            break;
                        case ClearTypeList.UnSelect:
                            // The selection passes through the first item before it is set to -1,
                            // so SelectedIndexChanged and the link actions end on an empty
                            // selection.
                            if (this.Items.Count > 0)
                            {
                                this.SelectedIndex = 0;
                            }
                            this.SelectedIndex = -1;
                            // In editable styles the raw base text is emptied as well. Writing
                            // base.Text bypasses AutoFormatSetText, so no format events fire.
                            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                            {
                                base.Text = "";
                            }
                            break;
                        case ClearTypeList.UserSelect:
                            this.SelectedValue = _clearValue;
                            break;
                    }
                }

                // The stored value is read after the reset, so a saved value wins over the cleared
                // state.
                if (this.IsControlValueManagement)
                {
                    this.ControlValueRead();
                }

                ControlClearedEventArgs ecd = new ControlClearedEventArgs();
                var ecddel = this.ControlCleared;
                if (ecddel != null)
                {
                    ecddel(this, ecd);
                }
            }
        }

        #endregion


        #region IUserModified

        /// <summary>
        /// Baseline captured by UserModifiedReset. The index is compared for DropDownList and the
        /// text for editable styles.
        /// </summary>
        private int _modifiedValueSelectedIndex;
        private string _modifiedValueText;

        /// <summary>
        /// コントロールの内容変更を初期値と比較して設定するプロパティです。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [Browsable(false)]
        public bool UserModified
        {
            // Returns false whenever the control is disabled or hidden, whatever its value.
            // Otherwise, a DropDownList reset at index 2 reports true after the user picks index
            // 3, and false again after the user returns to 2.
            get
            {
                if (this.Enabled == false || this.Visible == false)
                {
                    return false;       //Invisibleの場合は常に変更なし
                }

                if (this.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    if (this.SelectedIndex == _modifiedValueSelectedIndex)
                    {
                        return false;
                    }
                }
                else
                {
                    // This compares the formatted Text. Under PadZero with MaxLength 5, a baseline
                    // of "00042" and a current raw text of "42" both read as "00042" and compare
                    // equal.
                    if (this.Text == _modifiedValueText)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// コントロールの状態の を初期化するメソッドです。
        /// </summary>
        /// <remarks></remarks>
        public void UserModifiedReset()
        {
            _modifiedValueSelectedIndex = this.SelectedIndex;
            _modifiedValueText = this.Text;
        }

        #endregion


        #region メソッド

        /// <summary>
        /// The lookup maps each item's ValueMember value to its index. It is null until
        /// CreateValueMember builds it, so every lookup fails before data binding. Keys are
        /// compared with object equality, so a string "1" does not find an int 1.
        /// </summary>
        public bool IsValueMember(object key)
        {
            if (_findIndexValueMember == null)
            {
                return false;
            }
            return _findIndexValueMember.ContainsKey(key);
        }

        /// <summary>
        /// Returns -1 for an unknown key, the same value SelectedIndex uses for no selection.
        /// </summary>
        public int GetValueMemberIndex(object key)
        {
            if (!IsValueMember(key))
            {
                return -1;
            }
            return _findIndexValueMember[key];
        }


        /// <summary>
        /// Returns the whole bound item for a key, or null when the key is unknown.
        /// </summary>
        public object GetValueMemberItem(object key)
        {
            if (!IsValueMember(key))
            {
                return null;
            }
            return this.Items[_findIndexValueMember[key]];
        }


        /// <summary>
        /// Reads the DisplayMember property of the matching item through SharedReflection, and
        /// returns an empty string for an unknown key.
        /// </summary>
        public string GetValueMemberDisplayMember(object key)
        {
            if (!IsValueMember(key))
            {
                return "";
            }
            return (string)SharedReflection.GetProperty(this.Items[_findIndexValueMember[key]], this.DisplayMember);
        }


        /// <summary>
        /// Each of the four column accessors returns the selected item's value for that column's
        /// DisplayMember. They return an empty string when SelectedItemText treats the selection as
        /// empty.
        /// </summary>
        public string SelectedMultiColumnText1()
        {
            return SelectedItemText(this.MultiColumnSetting1.DisplayMember);
        }

        public string SelectedMultiColumnText2()
        {
            return SelectedItemText(this.MultiColumnSetting2.DisplayMember);
        }

        public string SelectedMultiColumnText3()
        {
            return SelectedItemText(this.MultiColumnSetting3.DisplayMember);
        }

        public string SelectedMultiColumnText4()
        {
            return SelectedItemText(this.MultiColumnSetting4.DisplayMember);
        }

        #endregion


        #region コントロール検索

        /// <summary>
        /// Runs the configured search under the wait cursor, which the finally block restores even
        /// when the dialog or a handler throws. In UserSearch mode only UserControlSearch is
        /// raised; otherwise ControlSearching runs first so handlers can supply a data source.
        /// </summary>
        public void ControlSearchExcute()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (_controlSearchMode == ControlSearchModeList.UserSearch)
                {
                    UserControlSearchEventArgs ecd = new UserControlSearchEventArgs();
                    var ecddel = this.UserControlSearch;
                    if (ecddel != null)
                    {
                        ecddel(this, ecd);
                    }
                }
                else
                {
                    ControlSearchingEventArgs ec = new ControlSearchingEventArgs();
                    var ecdel = this.ControlSearching;
                    if (ecdel != null)
                    {
                        ecdel(this, ec);
                    }
                    switch (_controlSearchMode)
                    {
                        case ControlSearchModeList.EasySearch:

                            using (var esw = new EasySearchWindow())
                            {
                                // Without a handler-supplied source, the control's own DataSource
                                // is used as is.
                                if (ec.UseSearchDataSource == null)
                                {
                                    //データソースの取り出し
                                    this.EasySearchParams.SearchDataSource = this.DataSource;

                                    //データソース(List(Of Object))の場合の先頭データ削除
                                    if (this.SearchDsRemoveTop && this.DataSource != null && this.DataSource is IList)
                                    {
                                        // Example: a list of four items whose first entry is an
                                        // "all" entry yields a three-item copy of indexes 1 to 3.
                                        // A BindingSource also implements IList and is copied the
                                        // same way. An empty list keeps the original reference.
                                        IList ils = (IList)this.DataSource;
                                        if (ils.Count >= 1)
                                        {
                                            List<object> tmpl = new List<object>();
                                            for (int i = 1; i <= ils.Count - 1; i++)
                                            {
                                                tmpl.Add(ils[i]);
                                            }
                                            this.EasySearchParams.SearchDataSource = tmpl;
                                        }
                                    }
                                }
                                else
                                {
                                    this.EasySearchParams.SearchDataSource = ec.UseSearchDataSource;
                                }


                                // The dialog receives the same parameter object the control reads
                                // afterwards, so results come back through that object rather than
                                // through a return value.
                                esw.EsParams = this._easySearchParams;
                                esw.ShowDialog(this.FindForm());

                                // On a confirmed result the selection is set by value and
                                // ErrorCheck runs at once, so the error display and the saved
                                // value follow the search.
                                if (this._easySearchParams.IsSearchCancel == false)
                                {
                                    if (this.DropDownStyle == ComboBoxStyle.DropDownList)
                                    {
                                        this.SelectedValue = this._easySearchParams.ResultSelectValue;
                                    }
                                    else
                                    {
                                        this.SelectedValue = this._easySearchParams.ResultSelectValue;
                                    }
                                    this.ErrorCheck();
                                }

                                // ControlSearched is raised whether or not the search was
                                // cancelled, and handlers receive the parameters including
                                // IsSearchCancel.
                                ControlSearchedEventArgs ecd = new ControlSearchedEventArgs(this._easySearchParams);
                                var ecddel = this.ControlSearched;
                                if (ecddel != null)
                                {
                                    ecddel(this, ecd);
                                }
                            }
                            break;
                        default:
                            // None also reaches this branch, so calling a search on a control
                            // without a mode throws.
                            throw new BaseException("ComboBox.ControlSearchModeには[ " + _controlSearchMode.ToString() + "] は使用できません。", false);
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }



        /// <summary>
        /// Subscribes CallSearchIconClick to the label's SearchIconClick. The method is virtual so
        /// subclasses can change the wiring.
        /// </summary>
        protected internal virtual void SearchIconClickAddHandler(LabelExBase ctl)
        {
            ctl.SearchIconClick += CallSearchIconClick;
        }

        void IControlSearch.SearchIconClickAddHandler(LabelExBase ctl)
        {
            this.SearchIconClickAddHandler(ctl);
        }

        /// <summary>
        /// SearchIconのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void CallSearchIconClick(object sender, SearchIconClickEventArgs e)
        {
            //制御チェック
            if (this.Enabled == false | this.Visible == false)
            {
                // A disabled or hidden control ignores the icon.
                return;
            }

            //連動ラベル判定
            if (e.isManySearchControl)
            {
                //アクティブコントロールが対象ラベルと連動するコントロールでない場合は制御しない。
                if (this.FindForm().ActiveControl.Equals(this) == false)
                {
                    // With a label shared by several controls, only the control currently active
                    // on the form responds, so inactive linked controls ignore the click.
                    return;
                }
            }
            else
            {
                //クリックされた場合にアクティブコントロールでない場合はここで設定をしておく。
                if (this.FindForm().ActiveControl.Equals(this) == false)
                {
                    // A label tied to this control alone pulls focus here before searching, so the
                    // search and its ErrorCheck act on the focused control.
                    this.Focus();
                }
            }


            //リンクラベルでの処理と同様。
            this.ControlSearchExcute();
        }

        #endregion


        #region 保存／復元

        /// <summary>
        /// メインの設定ファイルより書き込み設定を行います。
        /// </summary>
        /// <remarks></remarks>
        public void ControlValueRead()
        {
            // Asks the hosting form for the stored string. Null means nothing is stored and leaves
            // the control unchanged. Editable styles take the string as Text, so it passes through
            // AutoFormatSetText.
            string myValue = this.MyForm().ControlValueRead(this);
            if (myValue != null)
            {
                if (this.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    // In DropDownList style the stored string is applied only if it is the text of
                    // a known ValueMember key, so stale values are ignored.
                    object key = _findIndexValueMember?.Keys.FirstOrDefault(k => k.ToString() == myValue);
                    if (key != null)
                    {
                        this.SelectedValue = key;
                    }
                }
                else
                {
                    this.Text = myValue;
                }
            }
        }

        /// <summary>
        /// メインの設定ファイルに入力内容を保存します。
        /// </summary>
        /// <remarks></remarks>
        public void ControlValueWrite()
        {
            // Nothing is written for a DropDownList without a selected value, so the previously
            // stored value survives. Editable styles always write the formatted Text, including an
            // empty one.
            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                if (this.SelectedValue != null)
                {
                    // SelectedValue is stored through ToString; ControlValueRead finds the key by
                    // that text.
                    this.MyForm().ControlValueWrite(this, this.SelectedValue.ToString());
                }
            }
            else
            {
                this.MyForm().ControlValueWrite(this, this.Text);
            }
        }

        #endregion


        #endregion


        #region オーバーライド処理

        #region Textプロパティ

        /// <summary>
        /// 入力した内容をコントロール表示に使用するためのオーバーライドメソッムです。
        /// このメソッドでSystem.Windows.Forms.Control.Textを使用する場合には、
        /// System.Windows.Forms.Control.TextをMe.Textに置き換えてください。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public new string Text
        {
            // Text hides the base property: reads format the base text through AutoFormatGetText,
            // and writes pass through AutoFormatSetText. Code holding a ComboBox or Control
            // reference, and internal methods that use base.Text, see the raw text instead.
            get { return this.AutoFormatGetText(); }
            set { base.Text = AutoFormatSetText(value); }
        }

        #endregion


        #region MaxLengthプロパティ

        /// <summary>
        /// MaxLengthプロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public new int MaxLength
        {
            get { return base.MaxLength; }
            set
            {
                // The value is also remembered in _baseMaxLength, so AutoFormatEnter can restore
                // it after AutoFormatLeave has widened base.MaxLength to 32767 for UserFormat.
                base.MaxLength = value;
                _baseMaxLength = value;
            }
        }

        #endregion


        #region OnKeyDown

        protected override void OnKeyDown(KeyEventArgs e)
        {

            //キーDownでコントロールクリア
            if (this.DesignMode == false)
            {
                // KeyData includes modifiers, so only a bare Back or Delete clears; Shift+Delete,
                // for instance, does not match. The clear runs before base.OnKeyDown raises
                // KeyDown to handlers.
                if (this._clearKeyDown && this.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    if (e.KeyData == Keys.Back || e.KeyData == Keys.Delete)
                    {
                        this.ControlClear();
                    }
                }
            }


            //基本のOnKeyDown
            base.OnKeyDown(e);


            //AutoCompleteModeがNoneでない場合は、KeyPressがKeyCode.Returnと
            //KeyCode.Tabの場合に発生しないので、ここで処理の補完を行う。
            if (this.DesignMode == false)
            {
                if (this.AutoCompleteMode != AutoCompleteMode.None)
                {
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                    {
                        // Keys.Return is 13 and Keys.Tab is 9, so the synthesized KeyChar is '\r'
                        // or '\t', the same character a normal key press would carry.
                        this.OnKeyPress(new KeyPressEventArgs(Strings.ChrW((int)e.KeyCode)));
                    }
                }
            }
        }

        #endregion


        #region OnKeyPress

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.DesignMode == false)
            {

                // Reset on each key press. Only the Enter/Tab focus move below sets it, so the
                // OnValidating that this move triggers skips a second check.
                _isCancelValidateCheck = false;


                //★★★★★★★★★★
                //エラー処理で処理停止の可能性を考慮し、最大バイト処理は最優先で行う
                if (!SharedControl.MaxLengthSJisKeyPress(base.Text, this.MaxLength, this.SelectedText, e, this.IsMaxLengthSJis && this.MaxLength > 0))
                {

                    //キー入力イベント時の制御(大文字固定や小文字固定)
                    AutoCastKeyPress(e);


                    //キー入力時のエラー処理
                    if (this.ErrorCheckKeyPress(e))
                    {
                        //KeyPressで文字数オーバーやエラーとなった場合には、
                        //後の制御を行わないのでここで終了します。
                        e.Handled = true;
                        // The rejected character is marked handled and base.OnKeyPress is skipped.
                        // AutoCastKeyPress has already run, so the filter sees the cast character.
                        return;
                    }


                    // Enter and Tab start the commit path. The wait action started here is undone
                    // in the finally block on every exit.
                    if (SharedControl.IsKeyPressEnterOrTabKey(e))
                    {
                        //Enter / Tabキーでの処理

                        //待ち合わせ動作開始
                        EnterKeyWaitActionStart();
                        try
                        {
                            //その場でコントロールに対してエラーチェックを行う。
                            if (!this.ErrorCheckByControl())
                            {
                                //キー入力を伝播させない。
                                e.Handled = true;
                                // A failed check swallows the key, so focus stays on this control.
                                return;
                            }


                            //Enterでの個別処理
                            KeyPressEnterEventArgs ke = new KeyPressEnterEventArgs();
                            var kedel = this.KeyPressEnter;
                            if (kedel != null)
                            {
                                kedel(this, ke);
                            }



                            // When IsMoveEnterKey is false, the key falls through to
                            // base.OnKeyPress after the wait action ends.
                            if (this.ControlSetting.IsMoveEnterKey)
                            {
                                //Enterキーによるフォーカス移動

                                if (ke.MoveCancel == false)
                                {
                                    _isCancelValidateCheck = true;
                                    // Holding Shift reverses the direction, so Shift+Enter or
                                    // Shift+Tab moves to the previous control. Moving focus can
                                    // trigger this control's validation, which the flag set above
                                    // suppresses.
                                    this.FindForm().SelectNextControl(this, !MyProject.Computer.Keyboard.ShiftKeyDown, true, true, true);
                                }
                                else
                                {
                                    //キャンセル指示の場合はチェックを行いません。
                                }
                                // Handled is set even when MoveCancel kept focus, so in this mode
                                // the Enter or Tab character never reaches the base control.
                                e.Handled = true;

                                SharedControl.EnterKeyMoveClick(this.FindForm());

                                return;
                            }
                        }
                        finally
                        {
                            EnterKeyWaitActionEnd();
                        }
                    }
                }
                else
                {
                    // When SharedControl.MaxLengthSJisKeyPress returns true, the key press ends
                    // here without reaching base.OnKeyPress or the KeyPress event.
                    return;
                }
            }
            // Also reached in design mode, where none of the filtering runs.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 文字数オーバーチェック(Shift_JIS対象)
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool MaxLengthTextChanged()
        {

            // Returns false at once for DropDownList, or when IsMaxLengthSJis is false.
            if (this.DropDownStyle == ComboBoxStyle.DropDownList |
                this.IsMaxLengthSJis == false)
            {
                return false;
            }


            // The byte count comes from SharedString.GetByteCountUni and the truncation from
            // ByteSubStringUni. Assigning base.Text raises OnTextChanged again; that nested call
            // finds the text within the limit and stops.
            if (this.MaxLength > 0 && SharedString.GetByteCountUni(base.Text) > this.MaxLength)
            {
                int selpst = this.SelectionStart;

                //バイト数内に文字を切り出し
                base.Text = SharedString.ByteSubStringUni(base.Text, this.MaxLength);


                //' 文字列最大値までの範囲内でカーソル位置の復元
                if (0 <= selpst && selpst <= this.MaxLength)
                {
                    // The caret goes back to its old position when that is within MaxLength, and
                    // otherwise to MaxLength. Example: with MaxLength 10 and the caret at 12, the
                    // caret ends at 10.
                    this.SelectionStart = selpst;
                }
                else
                {
                    this.SelectionStart = this.MaxLength;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// キーBord入力でのチェック処理
        /// </summary>
        /// <param name="e"></param>
        /// <returns>TrueはKeyChar = ControlChars.None とする場合は処理終了</returns>
        /// <remarks></remarks>
        private bool ErrorCheckKeyPress(KeyPressEventArgs e)
        {
            // Returns true to reject the key. With ErrorCheckType None, or for a system key,
            // nothing is filtered.
            if (this._errorCheckType == ErrorCheckTypeList.None)
            {
                return false;
            }


            if (SharedControl.IsKeyPressSystemKey(e))
            {
                return false;           //システムキー入力の場合は後の動作
            }

            string ks = e.KeyChar.ToString();           //何も入力されていなかったらKeyChar = ChrW(0)
            switch (_errorCheckType)
            {
                case ErrorCheckTypeList.Number:
                    if (!SharedCheck.IsNumber(ks))
                    {
                        return true;               //入力不可
                    }
                    break;
                // Digits always pass. '-' passes only when IsNumericMinus is set, and '.' only
                // when MaxNumericSyosu is above zero. Position and count are not checked here, so
                // "1-2.." can be typed; such text is left to the full-text check in MyErrorCheck.
                case ErrorCheckTypeList.Numeric:

                    if (!Regex.IsMatch(ks, @"^[0-9]$"))
                    {
                        if (!(_isNumericMinus & ks == "-"))
                        {
                            if (!(_maxNumericSyosu > 0 & ks == "."))
                            {
                                return true;   //入力不可
                            }
                        }
                    }
                    break;
                case ErrorCheckTypeList.NarrowChar:
                    string narrowChar = ks;
                    if (!SharedCheck.IsNarrowChar(narrowChar))
                    {
                        return true;           //入力不可
                    }

                    if (ks != narrowChar)
                    {
                        e.KeyChar = char.Parse(narrowChar);
                    }
                    break;
                case ErrorCheckTypeList.WideChar:
                    string wideChar = ks;
                    if (!SharedCheck.IsWideChar(wideChar))
                    {
                        return true;           //入力不可
                    }

                    if (ks != wideChar)
                    {
                        e.KeyChar = char.Parse(wideChar);
                    }
                    break;
                case ErrorCheckTypeList.LowerNarrowChar:
                    string lowerNarrowChar = ks;
                    // The non-short-circuit | evaluates both helpers, and either one failing
                    // rejects the key.
                    if (!SharedCheck.IsNarrowChar(lowerNarrowChar) | !SharedCheck.IsLowerChar(lowerNarrowChar))
                    {
                        return true;           //入力不可
                    }

                    if (ks != lowerNarrowChar)
                    {
                        e.KeyChar = char.Parse(lowerNarrowChar);
                    }
                    break;
                case ErrorCheckTypeList.UpperNarrowChar:
                    string upperNarrowChar = ks;
                    if (!SharedCheck.IsNarrowChar(upperNarrowChar) | !SharedCheck.IsUpperChar(upperNarrowChar))
                    {
                        return true;           //入力不可
                    }

                    if (ks != upperNarrowChar)
                    {
                        e.KeyChar = char.Parse(upperNarrowChar);
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// エラーチェックメソッド
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool MyErrorCheck()
        {
            //マウス入力対応
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                // Typed text that matched no list item fails first with ErrorMsgUnMatchComboList,
                // before any mandatory or type check.
                if (this.UnMatchListError && base.Text != "" && this.SelectedIndex == -1)
                {
                    this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgUnMatchComboList);
                    return false;
                }
            }


            if (this.MustInputType != MustInputTypeList.None)
            {
                // With MustSelectIndex the message depends on the style. A DropDownList reports a
                // missing selection; an editable control reports missing input when empty and an
                // unmatched entry otherwise.
                if (this.MustInputType == MustInputTypeList.MustSelectIndex && this.SelectedIndex == -1)
                {
                    if (this.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgMustSelect);
                    }
                    else
                    {
                        if (base.Text == "")
                        {
                            this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgMustInput);
                        }
                        else
                        {
                            this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgUnMatchComboList);
                        }
                    }
                    return false;
                }

                if (this.MustInputType == MustInputTypeList.MustInputText && base.Text == "")
                {
                    this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgMustInput);
                    return false;
                }

                // TopIndexError reports index 0 the same way as no selection, for lists whose
                // first entry is a placeholder.
                if (this.MustInputType == MustInputTypeList.TopIndexError && this.SelectedIndex <= 0)
                {
                    this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgMustSelect);
                    return false;
                }
            }



            // Type checks run only for editable styles, on the formatted Text. Selections from a
            // DropDownList are not type-checked.
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                string testStr = this.Text;

                switch (this._errorCheckType)
                {
                    case ErrorCheckTypeList.Number:

                        //入力制御の場合は、Regex.IsMatchを使用して数値のみを許可とすると処理がとまる
                        if (!SharedCheck.IsNumber(testStr))
                        {
                            this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgNumberOnly);
                            return false;                   //入力不可
                        }
                        break;
                    case ErrorCheckTypeList.Numeric:

                        //入力制御の場合は、Regex.IsMatchを使用して数値＋記号のみを許可とすると処理がとまる
                        if (!SharedCheck.IsNumeric(testStr, this._isNumericMinus, this._maxNumericSeisu, this._maxNumericSyosu))
                        {
                            // The message template receives the limits. With MaxNumericSeisu 5,
                            // MaxNumericSyosu 2 and IsNumericMinus false, $param1$ becomes 5,
                            // $param2$ becomes 2, and $param3$ gets the "not allowed" wording.
                            string emsg = this.MyForm().MyErrMessage.ErrMsgNumericOnly;
                            emsg = emsg.Replace("$param1$", this._maxNumericSeisu.ToString());
                            emsg = emsg.Replace("$param2$", this._maxNumericSyosu.ToString());
                            if (this._isNumericMinus)
                            {
                                emsg = emsg.Replace("$param3$", "入力可能");
                            }
                            else
                            {
                                emsg = emsg.Replace("$param3$", "入力不可");
                            }
                            this.SetErrorItem(emsg);
                            return false;                   //入力不可
                        }
                        break;
                    case ErrorCheckTypeList.NarrowChar:
                        if (!SharedCheck.IsNarrowChar(testStr))
                        {
                            this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgNarrowCharOnly);
                            return false;                   //入力不可
                        }
                        break;
                    case ErrorCheckTypeList.WideChar:
                        if (!SharedCheck.IsWideChar(testStr))
                        {
                            this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgWideCharOnly);
                            return false;                   //入力不可
                        }
                        break;
                    case ErrorCheckTypeList.LowerNarrowChar:
                        if (!SharedCheck.IsNarrowChar(testStr) | !SharedCheck.IsLowerChar(testStr))
                        {
                            this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgLowerNarrowCharOnly);
                            return false;                   //入力不可
                        }
                        break;
                    case ErrorCheckTypeList.UpperNarrowChar:
                        if (!SharedCheck.IsNarrowChar(testStr) | !SharedCheck.IsUpperChar(testStr))
                        {
                            this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgUpperNarrowCharOnly);
                            return false;                   //入力不可
                        }
                        break;
                }
            }



            return true;
        }

        /// <summary>
        /// Every error, save and restore call goes through this cast, so hosting the control on a
        /// form that is not a FormExBase fails at the first such call.
        /// </summary>
        private FormExBase MyForm()
        {
            return (FormExBase)this.FindForm();
        }

        /// <summary>
        /// Messages accumulate until the next ClearErrorItem, and the provider is given the
        /// combined error text each time a message is added.
        /// </summary>
        private void SetErrorItem(string errMsg)
        {
            _errorInfo.AddError(errMsg);
            this.MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
        }

        #endregion


        #region Base のメソッドのオーバーライド

        /// <summary>
        /// Validatingイベントでのエラーチェック動作追加
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // Runs ErrorCheckByControl on validation except in design mode, when
            // IsErrorCheckValidate is false, when SharedControl.GetSuspendCheckValidate reports
            // suspension, or when the Enter focus move has already checked. The result does not
            // set e.Cancel, so a failing value shows its error but does not hold focus.
            try
            {
                //デザインモードではエラーチェックを行わない。
                //データベースとの接続など行いたくないため。
                if (this.DesignMode == false)
                {
                    //エラーチェックモードの設定
                    if (IsErrorCheckValidate)
                    {
                        //抑止フラグの場合は実行しない。
                        if (!SharedControl.GetSuspendCheckValidate(this))
                        {
                            //EnterキーによるキャンセルがFalseの場合にのみ実行
                            if (_isCancelValidateCheck == false)
                            {
                                this.ErrorCheckByControl();
                            }
                        }
                    }
                }
                base.OnValidating(e);
            }
            finally
            {
                // The skip flag is single-use: it is cleared after every validation, including one
                // whose check throws.
                _isCancelValidateCheck = false;
            }
        }

        #endregion


        #region OnDrawItem

        /// <summary>
        /// Paints owner-draw items in multi-column mode: background first, then each configured
        /// column's text at its running X offset, dotted separators, and the focus rectangle. Index
        /// -1, the empty edit area, gets only the background.
        /// </summary>
        private void DrawMultiColumn(DrawItemEventArgs e)
        {
            if (this.IsMultiColumn)
            {
                var MyMultiColumnSetting = GetMultiColumnSettingList();

                e.DrawBackground();

                if (e.Index != -1)
                {
                    Pen linePen = new Pen(Color.Gray);
                    linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;


                    Rectangle bounds = e.Bounds;


                    //新規ブラシ作成
                    SolidBrush brush = new SolidBrush(e.ForeColor);


                    int tmpX = bounds.X;
                    for (int m = 0; m <= MyMultiColumnSetting.Count - 1; m++)
                    {
                        ComboMultiColumnSetting tmpSetting = MyMultiColumnSetting[m];

                        if (tmpSetting.DisplayMember.Length == 0)
                        {
                            break;
                        }

                        // The column text is read by reflection from the item's runtime type and
                        // cast to string, so each DisplayMember must name a string property of the
                        // items.
                        string DisplayText = (string)this.Items[e.Index].GetType().GetProperty(tmpSetting.DisplayMember).GetValue(this.Items[e.Index], null);
                        e.Graphics.DrawString(DisplayText, e.Font, brush, tmpX, bounds.Y);

                        // Example: starting at X 0 with widths 60 and 100, column one draws at 0,
                        // a separator at 57, and column two at 60.
                        tmpX += tmpSetting.DisplayWidth;

                        //分割線描画
                        if (m < MyMultiColumnSetting.Count - 1 && MyMultiColumnSetting[m + 1].DisplayMember.Length > 0)
                        {
                            // The separator sits 3 pixels left of the next column, and it is drawn
                            // only when a following column is configured.
                            e.Graphics.DrawLine(linePen, tmpX - 3, bounds.Y, tmpX - 3, bounds.Y + bounds.Height);
                        }
                    }

                    e.DrawFocusRectangle();

                    // The pen and brush are created for each item and disposed here after drawing.
                    brush.Dispose();
                    linePen.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the settings in the fixed order 1 to 4; DrawMultiColumn stops at the first blank
        /// DisplayMember.
        /// </summary>
        private List<ComboMultiColumnSetting> GetMultiColumnSettingList()
        {
            List<ComboMultiColumnSetting> Result = new List<ComboMultiColumnSetting>();
            Result.Add(this.MultiColumnSetting1);
            Result.Add(this.MultiColumnSetting2);
            Result.Add(this.MultiColumnSetting3);
            Result.Add(this.MultiColumnSetting4);
            return Result;
        }

        #endregion


        #region コントロールイベント

        /// <summary>
        /// DrawMultiColumn paints before base.OnDrawItem raises DrawItem, so handlers can paint
        /// over it.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (this.DesignMode == false)
            {
                DrawMultiColumn(e);
            }

            base.OnDrawItem(e);

        }

        /// <summary>
        /// Length truncation runs before auto-casting, so the cast works on text already within the
        /// limit. Both are skipped in design mode, and base.OnTextChanged raises TextChanged
        /// afterwards. Their own base.Text writes re-enter this method before the outer call
        /// finishes.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (this.DesignMode == false)
            {
                this.MaxLengthTextChanged();
                AutoCastTextChanged();
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// AutoFormatEnter turns the display form into the editing form before the Enter event
        /// reaches handlers.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (this.DesignMode == false)
            {
                AutoFormatEnter();
            }
            base.OnEnter(e);
        }

        /// <summary>
        /// On leaving, the text is first formatted for display. Typed text equal to a ValueMember
        /// key is then resolved to that item. Finally, linked controls are refreshed from the
        /// resulting selection.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (this.DesignMode == false)
            {
                AutoFormatLeave();


                //DrowDownTypeがDropDownの場合にはLeaveで値のチェックを行う。
                if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    if (base.Text.Length != 0)
                    {
                        // IsValueMember is given the formatted Text, so it matches only string
                        // keys equal to that text.
                        if (this.IsValueMember(this.Text))
                        {
                            this.SelectedValue = this.Text;
                        }
                    }
                }


                ChangeItemLinkAction();
            }
            base.OnLeave(e);
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            // The lookup is dropped before base.OnDataSourceChanged raises the event, so handlers
            // never see a lookup built from the old source. It is rebuilt afterwards, outside
            // design mode.
            _findIndexValueMember = null;
            base.OnDataSourceChanged(e);

            if (this.DesignMode == false)
            {
                if (this.DataSource == null)
                {
                    this._myBindindSource = null;
                }
                else
                {
                    // Holding a BindingSource hooks its DataSourceChanged through the
                    // _myBindindSource setter, so a change of the binding source's own data also
                    // rebuilds the lookup. Any other source unhooks the previous BindingSource.
                    if (this.DataSource is BindingSource)
                    {
                        this._myBindindSource = (BindingSource)this.DataSource;
                        CreateValueMember();
                    }
                    else
                    {
                        this._myBindindSource = null;
                        CreateValueMember();
                    }
                }
            }
        }

        /// <summary>
        /// リストでの選択状態が変更された場合の動作
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (this.DesignMode == false)
            {
                // Linked controls are updated before SelectedIndexChanged handlers run.
                ChangeItemLinkAction();
            }
            base.OnSelectedIndexChanged(e);
        }

        #endregion


        #region PreviewKey

        /// <summary>
        /// IsControlTabKeyがTrueの場合には、TabキーをInputKeyとして設定することで、
        /// プロパティ反映後にOnKeyDownに処理が流れてきます。
        /// このためにオーバーライドしているメソッドです。
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (this.DesignMode == false)
            {
                if (_isControlTabKey && e.KeyCode == Keys.Tab)
                {
                    // Tab stays a navigation key in design mode and when IsControlTabKey is false.
                    e.IsInputKey = true;
                }
            }

            base.OnPreviewKeyDown(e);
        }

        #endregion

        #endregion


        #region プライベート メソッド


        #region マルチカラム

        /// <summary>
        /// Returns "" when nothing is selected, or under TopIndexError when the placeholder at
        /// index 0 is selected. &amp;&amp; binds tighter than ||, so the test reads SelectedIndex
        /// == -1 or (TopIndexError and index &lt;= 0). Otherwise the named property of the selected
        /// item is read through SharedReflection and cast to string.
        /// </summary>
        private string SelectedItemText(string proName)
        {
            if (this.SelectedIndex == -1 || MustInputType == MustInputTypeList.TopIndexError && this.SelectedIndex <= 0)
            {
                return "";
            }
            else
            {
                return (string)SharedReflection.GetProperty(this.SelectedItem, proName);
            }
        }

        #endregion


        #region 表示系

        /// <summary>
        /// Paired with EnterKeyWaitActionEnd in the try/finally of OnKeyPress. The cursor is set on
        /// TopLevelControl, the outermost container, not on this control.
        /// </summary>
        private void EnterKeyWaitActionStart()
        {
            switch (this._enterKeyWaitAction)
            {
                case EnterKeyWaitActions.None:
                    break;
                case EnterKeyWaitActions.WaitCursor:
                    this.TopLevelControl.Cursor = Cursors.WaitCursor;
                    break;
            }
        }

        private void EnterKeyWaitActionEnd()
        {
            switch (this._enterKeyWaitAction)
            {
                case EnterKeyWaitActions.None:
                    break;
                case EnterKeyWaitActions.WaitCursor:
                    this.TopLevelControl.Cursor = Cursors.Default;
                    break;
            }
        }

        #endregion


        #region コントロールごとの特別変換(書式変更、大文字小文字など)


        #region オートキャスト

        /// <summary>
        /// Applies AutoCast, then the width conversion implied by ErrorCheckType, to the whole text
        /// of editable styles. The width conversion runs only when AutoCast is not None. Example:
        /// AutoCast Upper with UpperNarrowChar turns typed or pasted full-width "ａｂ" into "AB".
        /// </summary>
        private void AutoCastTextChanged()
        {
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                if (this._autoCast != AutoCastList.None)
                {
                    string afTxt = base.Text;
                    switch (_autoCast)
                    {
                        case AutoCastList.Upper:
                            afTxt = afTxt.ToUpper();
                            break;
                        case AutoCastList.Lower:
                            afTxt = afTxt.ToLower();
                            break;
                    }

                    switch (_errorCheckType)
                    {
                        case ErrorCheckTypeList.Number:
                            break;
                        case ErrorCheckTypeList.Numeric:
                            break;
                        case ErrorCheckTypeList.NarrowChar:
                            afTxt = Strings.StrConv(afTxt, VbStrConv.Narrow, 0);
                            break;
                        case ErrorCheckTypeList.WideChar:
                            afTxt = Strings.StrConv(afTxt, VbStrConv.Wide, 0);
                            break;
                        case ErrorCheckTypeList.LowerNarrowChar:
                            afTxt = Strings.StrConv(Strings.StrConv(afTxt, VbStrConv.Narrow, 0), VbStrConv.Lowercase, 0);
                            break;
                        case ErrorCheckTypeList.UpperNarrowChar:
                            afTxt = Strings.StrConv(Strings.StrConv(afTxt, VbStrConv.Narrow, 0), VbStrConv.Uppercase, 0);
                            break;
                    }

                    // Writing only on a real change ends the recursion: the nested OnTextChanged
                    // computes the same text and leaves it alone.
                    if (base.Text != afTxt)
                    {
                        int selpst = this.SelectionStart;
                        base.Text = afTxt;


                        //' 文字列最大値までの範囲内でカーソル位置の復元
                        if (0 <= selpst && selpst <= this.MaxLength)
                        {
                            this.SelectionStart = selpst;
                        }
                        else
                        {
                            this.SelectionStart = this.MaxLength;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts the typed character before OnKeyPress filters it, for editable styles only; system
        /// keys are left unchanged.
        /// </summary>
        private void AutoCastKeyPress(KeyPressEventArgs e)
        {
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                if (this._autoCast != AutoCastList.None)
                {
                    if (!SharedControl.IsKeyPressSystemKey(e))
                    {
                        string ks = e.KeyChar.ToString();
                        switch (_autoCast)
                        {
                            case AutoCastList.Upper:
                                e.KeyChar = char.Parse(ks.ToUpper());
                                break;
                            case AutoCastList.Lower:
                                e.KeyChar = char.Parse(ks.ToLower());
                                break;
                        }
                        return;
                    }
                }
            }
        }

        #endregion


        #region ValueMember

        /// <summary>
        /// Builds the ValueMember-to-index lookup using the property found on the first item's
        /// type, so all items must share that property. The lookup stays null for an empty list or
        /// an empty ValueMember. Dictionary.Add throws on a duplicate or null key, so ValueMember
        /// values must be unique and non-null.
        /// </summary>
        private void CreateValueMember()
        {
            _findIndexValueMember = null;
            if (this.Items.Count != 0)
            {
                if (this.ValueMember.Length != 0)
                {
                    this._findIndexValueMember = new Dictionary<object, int>();
                    var pi = this.Items[0].GetType().GetProperty(this.ValueMember);

                    for (int i = 0; i <= this.Items.Count - 1; i++)
                    {
                        // Example: items whose ValueMember values are 10, 20 and 30 give {10:0,
                        // 20:1, 30:2}, so GetValueMemberIndex(20) returns 1.
                        _findIndexValueMember.Add(pi.GetValue(this.Items[i], null), i);
                    }
                }
            }
        }

        #endregion


        #endregion


        #region Enter/Tab時のエラーチェック＆コントロール動作

        /// <summary>
        /// コントロールが持つエラー動作を実行
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool ErrorCheckByControl()
        {

            //マウス入力対応
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                // Typed text equal to a ValueMember key becomes a real selection before checking,
                // so the unmatched-list and must-select checks see it.
                if (base.Text.Length != 0)
                {
                    if (this.IsValueMember(this.Text))
                    {
                        this.SelectedValue = this.Text;
                    }
                }
            }


            //エラーチェック
            bool ecr = false;
            // NoCheck and UserCallOnly skip ErrorCheck here and leave ecr false. The Enter and
            // Validating paths then succeed, and only explicit ErrorCheck calls validate.
            if (!(this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck || this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly))
            {
                ecr = !this.ErrorCheck();
            }



            //他のコントロールの動作変更
            ChangeItemLinkAction();



            //エラーの場合には、選択して処理終了
            if (ecr)
            {
                // Linked controls were refreshed even though the check failed. In editable styles
                // the text is then selected so the user can retype it.
                if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    this.SelectAll();                       //マウス入力対応
                }

                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion


        #region ChangeItemsLink処理

        /// <summary>
        /// Applies each link setting in list order; an empty list does nothing.
        /// </summary>
        private void ChangeItemLinkAction()
        {
            if (_changeItemLinkSetting.Count != 0)
            {
                foreach (ComboChangeItemLinkSetting linkSetting in _changeItemLinkSetting)
                {
                    ChangeItemLinkAction(linkSetting);
                }
            }
        }

        private void ChangeItemLinkAction(ComboChangeItemLinkSetting setting)
        {
            // Each action chooses the value to write: the item's display text, SelectedValue, one
            // of the multi-column texts, or any item property named by LinkPropertyName.
            switch (setting.LinkAction)
            {
                case ComboChangeItemLinkSetting.LinkActionList.DisplayMemberToText:
                    // The display text of the selected item is written to the link control.
                    CilActionWriteText(setting, this.GetItemText(this.SelectedItem));
                    break;
                case ComboChangeItemLinkSetting.LinkActionList.ValueMemberToText:
                    CilActionWriteText(setting, this.SelectedValue);
                    break;
                case ComboChangeItemLinkSetting.LinkActionList.MColumn1DisplayMemberToText:
                    CilActionWriteText(setting, this.SelectedMultiColumnText1());
                    break;
                case ComboChangeItemLinkSetting.LinkActionList.MColumn2DisplayMemberToText:
                    CilActionWriteText(setting, this.SelectedMultiColumnText2());
                    break;
                case ComboChangeItemLinkSetting.LinkActionList.MColumn3DisplayMemberToText:
                    CilActionWriteText(setting, this.SelectedMultiColumnText3());
                    break;
                case ComboChangeItemLinkSetting.LinkActionList.MColumn4DisplayMemberToText:
                    CilActionWriteText(setting, this.SelectedMultiColumnText4());
                    break;
                case ComboChangeItemLinkSetting.LinkActionList.DataSourceItemToText:
                    CilActionWriteText(setting, this.SelectedItemText(setting.LinkPropertyName));
                    break;
            }
        }


        /// <summary>
        /// ChangeItemLinkのActionでTextに設定する場合
        /// </summary>
        /// <param name="setting"></param>
        /// <remarks></remarks>
        private void CilActionWriteText(ComboChangeItemLinkSetting setting, object writeText)
        {
            // With no selection, or the placeholder at index 0 under TopIndexError, the link
            // control gets NullValue. Otherwise the value is cast to string and written only when
            // it differs, which avoids a needless TextChanged on the linked control.
            if (this.SelectedIndex == -1 || MustInputType == MustInputTypeList.TopIndexError && this.SelectedIndex <= 0)
            {
                setting.LinkControl.Text = setting.NullValue;
            }
            else
            {
                if (setting.LinkControl.Text == null || setting.LinkControl.Text != (string)writeText)
                {
                    setting.LinkControl.Text = (string)writeText;
                }
            }
        }

        #endregion


        #region IAutoFormat

        #region Text プロパティ

        /// <summary>
        /// Read side of the Text override. DropDownList and None return the raw base text. PadZero
        /// and PadZeroOnly pad numeric text to MaxLength, so "42" with MaxLength 5 reads as
        /// "00042"; non-numeric text, or MaxLength 0, comes back unchanged. UserFormat returns
        /// whatever the UserFormatGetText handler left in TextValue.
        /// </summary>
        private string AutoFormatGetText()
        {
            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return base.Text;
            }

            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                return base.Text;
            }

            switch (_isAutoFormat)
            {
                case AutoFormatList.None:
                    return base.Text;
                case AutoFormatList.PadZero:
                case AutoFormatList.PadZeroOnly:
                    if (SharedCheck.IsNumber(base.Text))
                    {
                        return base.Text.PadLeft(this.MaxLength, '0').ToString();
                    }
                    else
                    {
                        return base.Text;
                    }
                case AutoFormatList.UserFormat:
                    UserFormatGetTextEventArgs ecf = new UserFormatGetTextEventArgs(base.Text);
                    var ecfdel = this.UserFormatGetText;
                    if (ecfdel != null)
                    {
                        ecfdel(this, ecf);
                    }
                    return ecf.TextValue;
                default:
                    return base.Text;
            }
        }

        /// <summary>
        /// Write side of the Text override; its result becomes base.Text. Padding mirrors the
        /// getter, so setting "7" with MaxLength 3 stores "007".
        /// </summary>
        private string AutoFormatSetText(string value)
        {
            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return value;
            }


            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                return value;
            }



            switch (this._isAutoFormat)
            {
                case AutoFormatList.PadZero:
                case AutoFormatList.PadZeroOnly:
                    if (SharedCheck.IsNumber(value))
                    {
                        return value.PadLeft(this.MaxLength, '0').ToString();
                    }
                    else
                    {
                        return value;
                    }
                case AutoFormatList.UserFormat:
                    string afrTxt = "";
                    bool gotFocus = false;
                    // Focus is judged by comparing the active control's Name with this control's
                    // Name. The Enter-form conversion applies when they match and the Leave-form
                    // otherwise, and UserFormatSetText receives the result together with the focus
                    // flag.
                    if (this.FindForm() != null && this.FindForm().ActiveControl != null
                        && this.FindForm().ActiveControl.Name == this.Name)
                    {
                        UserFormatEnterEventArgs efe = new UserFormatEnterEventArgs(value);
                        var efedel = this.UserFormatEnter;
                        if (efedel != null)
                        {
                            efedel(this, efe);
                        }
                        afrTxt = efe.TextValue;
                        gotFocus = true;
                    }
                    else
                    {
                        UserFormatLeaveEventArgs elf = new UserFormatLeaveEventArgs(value);
                        var elfdel = this.UserFormatLeave;
                        if (elfdel != null)
                        {
                            elfdel(this, elf);
                        }
                        afrTxt = elf.TextValue;
                        gotFocus = false;
                    }

                    UserFormatSetTextEventArgs ecf = new UserFormatSetTextEventArgs(afrTxt, gotFocus);
                    var ecfdel = this.UserFormatSetText;
                    if (ecfdel != null)
                    {
                        ecfdel(this, ecf);
                    }


                    return ecf.TextValue;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Converts the display text to its editing form when the control gains focus, then
        /// restores the edit-time MaxLength.
        /// </summary>
        private void AutoFormatEnter()
        {
            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return;
            }

            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                return;
            }


            string afTxt = base.Text;

            switch (_isAutoFormat)
            {
                case AutoFormatList.PadZero:
                    // PadZero strips leading zeros but always keeps the last character, so "00042"
                    // becomes "42" and "000" becomes "0". PadZeroOnly has no case here, so its
                    // zeros stay while editing.
                    if (SharedCheck.IsNumber(base.Text))
                    {
                        if (base.Text.Length > 1)
                        {
                            afTxt = base.Text.Substring(0, base.Text.Length - 1).TrimStart('0') + base.Text.Substring(base.Text.Length - 1);
                        }
                    }
                    break;
                case AutoFormatList.UserFormat:
                    UserFormatEnterEventArgs ec = new UserFormatEnterEventArgs(base.Text);
                    var ecdel = this.UserFormatEnter;
                    if (ecdel != null)
                    {
                        ecdel(this, ec);
                    }
                    afTxt = ec.TextValue;
                    break;
            }

            // The base text is written only when it changes, which avoids a TextChanged pass for
            // text already in editing form.
            if (base.Text != afTxt)
            {
                base.Text = afTxt;
            }


            //入力長制御を変更
            int afMaxLength = GetEditMaxLength();
            // For UserFormat this restores, from _baseMaxLength, the length that AutoFormatLeave
            // widened. Other modes return base.MaxLength and change nothing.
            if (afMaxLength != this.MaxLength)
            {
                base.MaxLength = afMaxLength;
            }
        }

        /// <summary>
        /// Converts the edited text to its display form when focus leaves.
        /// </summary>
        private void AutoFormatLeave()
        {
            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return;
            }

            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                return;
            }


            switch (_isAutoFormat)
            {
                case AutoFormatList.PadZero:
                case AutoFormatList.PadZeroOnly:
                    if (SharedCheck.IsNumber(base.Text))
                    {
                        base.Text = base.Text.PadLeft(this.MaxLength, '0').ToString();
                    }
                    break;
                case AutoFormatList.UserFormat:
                    // The limit is lifted before the formatted text is written, so
                    // MaxLengthTextChanged in OnTextChanged does not cut a display form longer
                    // than the editing limit. AutoFormatEnter restores the limit.
                    base.MaxLength = 32767;
                    UserFormatLeaveEventArgs ec = new UserFormatLeaveEventArgs(base.Text);
                    var ecdel = this.UserFormatLeave;
                    if (ecdel != null)
                    {
                        ecdel(this, ec);
                    }
                    base.Text = ec.TextValue;
                    break;
            }
        }

        #endregion


        #region IAutoFormatシステム

        /// <summary>
        /// Last value assigned through the MaxLength property. 0 means it was never set that way,
        /// and GetEditMaxLength then falls back to the current MaxLength.
        /// </summary>
        private int _baseMaxLength;

        private int GetEditMaxLength()
        {
            switch (this.IsAutoFormat)
            {
                case AutoFormatList.UserFormat:
                    int mxlen = _baseMaxLength;
                    if (mxlen == 0)
                    {
                        mxlen = MaxLength;
                    }
                    return mxlen;
                default:
                    return base.MaxLength;
            }
        }

        #endregion

        #endregion

        #region イベント処理


        /// <summary>
        /// Attached in the constructor, so it is the first KeyDown handler when base.OnKeyDown
        /// raises the event; F4 is marked handled there.
        /// </summary>
        private void ComboBoxExBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F4)
            {
                //F4キーは動作なしにする
                e.Handled = true;
            }
        }

        /// <summary>
        ///  BindingSourceのDataSourceChanged発生時に動作
        /// </summary>
        /// <remarks></remarks>
        private void _myBindindSource_DataSourceChanged(object sender, EventArgs e)
        {
            // Keeps the lookup in step when the bound BindingSource's underlying data source
            // changes.
            CreateValueMember();
        }

        #endregion


        #region 多重継承用

        private BindingSource _myBindindSourceValue;

        /// <summary>
        /// Moves the DataSourceChanged subscription from the old BindingSource to the new one on
        /// every assignment. At most one binding source is hooked, and a replaced one no longer
        /// triggers rebuilds. Synchronized locks the setter on this instance.
        /// </summary>
        private BindingSource _myBindindSource
        {
            get { return _myBindindSourceValue; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_myBindindSourceValue != null)
                {
                    _myBindindSourceValue.DataSourceChanged -= _myBindindSource_DataSourceChanged;
                }
                _myBindindSourceValue = value;
                if (_myBindindSourceValue != null)
                {
                    _myBindindSourceValue.DataSourceChanged += _myBindindSource_DataSourceChanged;
                }
            }
        }

        /// <summary>
        /// Null until CreateValueMember builds it, and reset on every data-source change.
        /// </summary>
        private Dictionary<object, int> _findIndexValueMember;
        /// <summary>
        /// Set only by the Enter/Tab focus move in OnKeyPress. It is cleared at the start of each
        /// key press and after every OnValidating.
        /// </summary>
        private bool _isCancelValidateCheck;

        #endregion

        #endregion

    }

}
