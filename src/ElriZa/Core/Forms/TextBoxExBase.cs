/*
 * Extends the WinForms TextBox into an input field that shows its text in a display format when it
 * is not focused and in an edit format while focused, filters each typed character by
 * ErrorCheckType, and checks the whole value on Enter, Tab or Validating. The Text property passes
 * through AutoFormatSetText and AutoFormatGetText, while base.Text holds what is on screen, so
 * each member reads whichever form it needs. ErrorCheck raises ErrorChecking, runs MyErrorCheck,
 * then raises ErrorChecked and ErrorCheckResult, and on success can store the value through the
 * form's ControlValueWrite. ControlClear resets the text and can read a stored value back. Search
 * modes open a dialog or raise events, write the result into Text and check it again. Error
 * messages, the error provider and value storage all come from the owning form, reached by casting
 * FindForm to FormExBase.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.My;
using Microsoft.VisualBasic;
using Norroto.ElriZa.Core.Utility;
using Norroto.ElriZa.Core.Designer;

namespace Norroto.ElriZa.Core.Forms
{
    [ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    [Designer(typeof(TextBoxExBaseDesigner))]
    public partial class TextBoxExBase
        : TextBox, IInputControl, IInputError, IControlClear, IControlSearch, IUserModified, ILinkControl, IControlValueManagement
    {
        #region  Event定義  

        /// <summary>
        /// Backing delegates for the interface events. Each explicit add and remove accessor below
        /// combines into or removes from one of these fields, and the raising code tests the field
        /// for null before invoking it.
        /// </summary>
        private ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent;
        private ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChangedEvent;
        private IInputError.ErrorCheckingEventHandler ErrorCheckingEvent;
        private IInputError.ErrorCheckedEventHandler ErrorCheckedEvent;
        private IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent;
        private IInputControl.KeyPressEnterEventHandler KeyPressEnterEvent;
        private IControlClear.ControlClearingEventHandler ControlClearingEvent;
        private IControlClear.ControlClearedEventHandler ControlClearedEvent;
        private IControlSearch.ControlSearchingEventHandler ControlSearchingEvent;
        private IControlSearch.ControlSearchedEventHandler ControlSearchedEvent;
        private IControlSearch.UserControlSearchEventHandler UserControlSearchEvent;
        private IControlSearch.SemiAutoSearchEventHandler SemiAutoSearchEvent;
        /// <summary>
        /// The four UserFormat events matter only when IsAutoFormat is UserFormat: GetText is
        /// raised by the Text getter, SetText by the Text setter, and Enter or Leave by focus
        /// changes and by the setter depending on which control is active.
        /// </summary>
        public event UserFormatGetTextEventHandler UserFormatGetText;
        public delegate void UserFormatGetTextEventHandler(object sender, UserFormatGetTextEventArgs e);
        public event UserFormatSetTextEventHandler UserFormatSetText;
        public delegate void UserFormatSetTextEventHandler(object sender, UserFormatSetTextEventArgs e);
        public event UserFormatEnterEventHandler UserFormatEnter;
        public delegate void UserFormatEnterEventHandler(object sender, UserFormatEnterEventArgs e);
        public event UserFormatLeaveEventHandler UserFormatLeave;
        public delegate void UserFormatLeaveEventHandler(object sender, UserFormatLeaveEventArgs e);
        #endregion

        #region  列挙型  
        /// <summary>
        /// Chooses how AutoFormatSetText, AutoFormatGetText, AutoFormatEnter and AutoFormatLeave
        /// convert between the shown text and the edit text; GetEditMaxLength also derives the
        /// typing limit from it.
        /// </summary>
        public enum AutoFormatList
        {
            None,
            Numeric,
            PadZero,
            ZipCode,
            DateYYYYMMDD,
            DateYYYYMM,
            DateYYMMDD,
            DateMMDD,
            UserFormat
        }
        /// <summary>
        /// Drives both the per-key filter in ErrorCheckKeyPress and the whole-value test in
        /// MyErrorCheck; Numeric also switches range and control comparisons from ordinal strings
        /// to decimals.
        /// </summary>
        public enum ErrorCheckTypeList
        {
            None, Number, Numeric, NarrowChar, WideChar, LowerNarrowChar, UpperNarrowChar, DateYYYYMMDD, DateYYYYMM, DateYYMMDD, DateMMDD,
            FilePath, SaveFilePath, DirectoryPath
        }
        /// <summary>
        /// Read by EnterKeyWaitActionStart and EnterKeyWaitActionEnd around Enter or Tab handling;
        /// only WaitCursor changes anything.
        /// </summary>
        public enum EnterKeyWaitActions
        {
            None,
            WaitCursor
        }
        /// <summary>
        /// The first half names how the RangeMinValue bound is applied (Over inclusive, Up
        /// exclusive), the second half the RangeMaxValue bound (Under inclusive, Down exclusive),
        /// as RangeErrorCheck shows.
        /// </summary>
        public enum RangeCheckTypeList
        {
            OverToUnder, OverToDown, UpToUnder, UpToDown
        }
        #endregion

        #region  コンストラクタ  
        public TextBoxExBase()
        {
            // Repeats the property's default; while false, an empty optional value skips
            // MyErrorCheck and the ErrorChecked event inside ErrorCheck.
            this.ForceErrorChecked = false;
        }
        #endregion

        #region  プロパティ  

        #region  個別コントロールコンポーネント共有  

        /// <summary>
        /// A read-only list whose contents the designer serializes; this class only exposes it and
        /// raises EnabledAnyChanged or VisibleAnyChanged for whatever listens.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。"), Category("Extend - 動作")]
        public List<LinkControlSetteing> LinkControl { get; } = new List<LinkControlSetteing>();

        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged
        {
            add
            {
                EnabledAnyChangedEvent = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Combine(EnabledAnyChangedEvent, value);
            }
            remove
            {
                EnabledAnyChangedEvent = (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Remove(EnabledAnyChangedEvent, value);
            }
        }

        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged
        {
            add
            {
                VisibleAnyChangedEvent = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Combine(VisibleAnyChangedEvent, value);
            }
            remove
            {
                VisibleAnyChangedEvent = (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Remove(VisibleAnyChangedEvent, value);
            }
        }

        /// <summary>
        /// Hides Control.Enabled so that setting it through this type raises EnabledAnyChanged;
        /// code holding the control as a Control or TextBox reaches base.Enabled directly and
        /// raises nothing. The event fires on every set, even when the value does not change.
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
                this.OnEnabledAnyChanged(new EventArgs()); 
            }
        }
        /// <summary>
        /// Same pattern as Enabled: a set through this type raises VisibleAnyChanged each time, a
        /// set through a base-typed reference does not.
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
                this.OnVisibleAnyChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// Raises EnabledAnyChanged only outside design mode; the explicit interface member below
        /// forwards here so derived overrides also apply to calls made through ILinkControl.
        /// </summary>
        protected internal virtual void OnEnabledAnyChanged(System.EventArgs e)
        {
            if (!this.DesignMode && EnabledAnyChangedEvent != null)
                EnabledAnyChangedEvent(this, e);
        }

        void ILinkControl.OnEnabledAnyChanged(System.EventArgs e)
        {
            this.OnEnabledAnyChanged(e);
        }

        /// <summary>
        /// Design-mode guard and forwarding match OnEnabledAnyChanged.
        /// </summary>
        protected internal virtual void OnVisibleAnyChanged(System.EventArgs e)
        {
            if (!this.DesignMode && VisibleAnyChangedEvent != null)
                VisibleAnyChangedEvent(this, e);
        }

        void ILinkControl.OnVisibleAnyChanged(System.EventArgs e)
        {
            this.OnVisibleAnyChanged(e);
        }

        /// <summary>
        /// Inside ErrorCheck the IInputError events run in the order ErrorChecking, ErrorChecked,
        /// ErrorCheckResult; see that method for which ones each path skips.
        /// </summary>
        public event IInputError.ErrorCheckingEventHandler ErrorChecking
        {
            add
            {
                ErrorCheckingEvent = (IInputError.ErrorCheckingEventHandler)System.Delegate.Combine(ErrorCheckingEvent, value);
            }
            remove
            {
                ErrorCheckingEvent = (IInputError.ErrorCheckingEventHandler)System.Delegate.Remove(ErrorCheckingEvent, value);
            }
        }

        public event IInputError.ErrorCheckedEventHandler ErrorChecked
        {
            add
            {
                ErrorCheckedEvent = (IInputError.ErrorCheckedEventHandler)System.Delegate.Combine(ErrorCheckedEvent, value);
            }
            remove
            {
                ErrorCheckedEvent = (IInputError.ErrorCheckedEventHandler)System.Delegate.Remove(ErrorCheckedEvent, value);
            }
        }

        public event IInputError.ErrorCheckResultEventHandler ErrorCheckResult
        {
            add
            {
                ErrorCheckResultEvent = (IInputError.ErrorCheckResultEventHandler)System.Delegate.Combine(ErrorCheckResultEvent, value);
            }
            remove
            {
                ErrorCheckResultEvent = (IInputError.ErrorCheckResultEventHandler)System.Delegate.Remove(ErrorCheckResultEvent, value);
            }
        }

        /// <summary>
        /// KeyPressEnter is raised from OnKeyPress only after Enter or Tab has passed
        /// ErrorCheckByControl; a handler can set MoveCancel to keep focus here.
        /// </summary>
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter
        {
            add
            {
                KeyPressEnterEvent = (IInputControl.KeyPressEnterEventHandler)System.Delegate.Combine(KeyPressEnterEvent, value);
            }
            remove
            {
                KeyPressEnterEvent = (IInputControl.KeyPressEnterEventHandler)System.Delegate.Remove(KeyPressEnterEvent, value);
            }
        }

        /// <summary>
        /// ControlClearing can cancel ControlClear before the text is reset; ControlCleared follows
        /// after the reset and any stored-value read.
        /// </summary>
        public event IControlClear.ControlClearingEventHandler ControlClearing
        {
            add
            {
                ControlClearingEvent = (IControlClear.ControlClearingEventHandler)System.Delegate.Combine(ControlClearingEvent, value);
            }
            remove
            {
                ControlClearingEvent = (IControlClear.ControlClearingEventHandler)System.Delegate.Remove(ControlClearingEvent, value);
            }
        }

        public event IControlClear.ControlClearedEventHandler ControlCleared
        {
            add
            {
                ControlClearedEvent = (IControlClear.ControlClearedEventHandler)System.Delegate.Combine(ControlClearedEvent, value);
            }
            remove
            {
                ControlClearedEvent = (IControlClear.ControlClearedEventHandler)System.Delegate.Remove(ControlClearedEvent, value);
            }
        }

        /// <summary>
        /// ControlSearching is raised before every built-in search mode, and its args carry the
        /// dialogs the ...ForOrg modes use; ControlSearched follows each built-in mode whether or
        /// not a value was chosen.
        /// </summary>
        public event IControlSearch.ControlSearchingEventHandler ControlSearching
        {
            add
            {
                ControlSearchingEvent = (IControlSearch.ControlSearchingEventHandler)System.Delegate.Combine(ControlSearchingEvent, value);
            }
            remove
            {
                ControlSearchingEvent = (IControlSearch.ControlSearchingEventHandler)System.Delegate.Remove(ControlSearchingEvent, value);
            }
        }

        public event IControlSearch.ControlSearchedEventHandler ControlSearched
        {
            add
            {
                ControlSearchedEvent = (IControlSearch.ControlSearchedEventHandler)System.Delegate.Combine(ControlSearchedEvent, value);
            }
            remove
            {
                ControlSearchedEvent = (IControlSearch.ControlSearchedEventHandler)System.Delegate.Remove(ControlSearchedEvent, value);
            }
        }

        /// <summary>
        /// UserControlSearch replaces all built-in searching when ControlSearchMode is UserSearch.
        /// </summary>
        public event IControlSearch.UserControlSearchEventHandler UserControlSearch
        {
            add
            {
                UserControlSearchEvent = (IControlSearch.UserControlSearchEventHandler)System.Delegate.Combine(UserControlSearchEvent, value);
            }
            remove
            {
                UserControlSearchEvent = (IControlSearch.UserControlSearchEventHandler)System.Delegate.Remove(UserControlSearchEvent, value);
            }
        }
        /// <summary>
        /// SemiAutoSearch is called back from the EasySearch window through SemiAutoSearchExcute;
        /// handlers receive the window's parameter object and hand back a list through the args'
        /// Result.
        /// </summary>
        public event IControlSearch.SemiAutoSearchEventHandler SemiAutoSearch
        {
            add
            {
                SemiAutoSearchEvent = (IControlSearch.SemiAutoSearchEventHandler)System.Delegate.Combine(SemiAutoSearchEvent, value);
            }
            remove
            {
                SemiAutoSearchEvent = (IControlSearch.SemiAutoSearchEventHandler)System.Delegate.Remove(SemiAutoSearchEvent, value);
            }
        }
        #endregion

        #region  入力関連コンポーネント独自プロパティ  
        /// <summary>
        /// Read in OnEnter after AutoFormatEnter has replaced the text, so the selection covers the
        /// edit form of the text.
        /// </summary>
        [DefaultValue(true), Browsable(true), Description("フォーカスを取得した時にテキストを選択状態にする場合はTrueを設定してください。"), Category("Extend - 動作")]
        public bool IsSelectAll { get; set; } = true;

        /// <summary>
        /// When true, MaxLength counts bytes: key presses go through
        /// SharedControl.MaxLengthSJisKeyPress, over-long text is cut by MaxLengthTextChanged, and
        /// the MinLength check counts bytes too.
        /// </summary>
        [DefaultValue(true), Browsable(true), Description("MaxLengthの制御をShift_JISとする場合はTrueを設定してください。"), Category("Extend - 動作")]
        public bool IsMaxLengthSJis { get; set; } = true;

        /// <summary>
        /// Affects only NarrowChar, WideChar, LowerNarrowChar and UpperNarrowChar; typed characters
        /// are converted in ErrorCheckKeyPress and the whole text in AutoCastTextChanged.
        /// </summary>
        [DefaultValue(false), Browsable(true), Description("エラーチェックの動作種別で[ 半角、大／小文字 ]の制約があれば自動変換を行う場合はTrueを設定してください。"), Category("Extend - 動作")]
        public bool IsAutoCast { get; set; } = false;

        /// <summary>
        /// Selects the conversion used by the Text property and the focus handlers; None leaves
        /// base.Text and Text identical.
        /// </summary>
        [DefaultValue(typeof(AutoFormatList), "None"), Browsable(true), Description("設定した内容で自動的に書式を変換して表示やTextプロパティの内容などを取得／設定します。"), Category("Extend - 動作")]
        public AutoFormatList IsAutoFormat { get; set; } = AutoFormatList.None;

        [DefaultValue(false), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("入力関連のコントロール全般での共通設定を行います。"), Category("Extend - 動作")]
        public InputControlSetting ControlSetting { get; } = new InputControlSetting();

        /// <summary>
        /// Zero turns the length check in MyErrorCheck off; when positive, that same check also
        /// enforces the upper bound from GetEditMaxLength.
        /// </summary>
        [DefaultValue(0), Browsable(true), Description("最小入力桁数を設定します。"), Category("Extend - 動作")]
        public int MinLength { get; set; } = 0;


        /// <summary>
        /// Lets two or four typed digits be completed from today's date by the date formats;
        /// AutoFormatGetText and AutoFormatLeave hold the arithmetic.
        /// </summary>
        [DefaultValue(true), Browsable(true), Description("IsAutoFormatプロパティが指定されている場合にショートカット入力をサポートする場合はTrueを設定してください。現在は、日付のショートカット入力のみ対応しており、ローカル日付を使用して01や0201と入力すると20090201などと入力可能になります。"), Category("Extend - 動作")]
        public bool IsShortCutInput { get; set; } = true;

        /// <summary>
        /// When true, OnPreviewKeyDown marks Tab as an input key so it reaches OnKeyPress and is
        /// handled there like Enter instead of by the form's own focus navigation.
        /// </summary>
        private bool _isControlTabKey = true;
        [DefaultValue(true), Browsable(true), Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。"), Category("Extend - 動作")]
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
        /// Read only by OnValidating; the Enter and Tab path in OnKeyPress checks whatever this
        /// flag says.
        /// </summary>
        private bool _isErrorCheckValidate = true;
        [DefaultValue(true), Browsable(true), Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。"), Category("Extend - 動作")]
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
        #endregion

        #region  エラーチェック関連  

        /// <summary>
        /// Lets an empty, optional value still run MyErrorCheck and ErrorChecked handlers.
        /// </summary>
        [DefaultValue(false), Browsable(true), Description("未入力でも「　ErrorChecked　」イベントを強制的に発生される場合はTrueを設定します。"), Category("Extend - エラーチェック")]
        public bool ForceErrorChecked { get; set; }


        /// <summary>
        /// None turns off both the key filter and the type test, but range, length and control
        /// range checks in MyErrorCheck still run.
        /// </summary>
        [DefaultValue(typeof(ErrorCheckTypeList), "None"), Browsable(true), Description("エラーチェックの動作を設定します。設定値の詳しい内容は、[ Norroto.ElriZa.Core.Forms.TextBoxExBase.ErrorCheckTypeList ]を参照してください。"), Category("Extend - エラーチェック")]
        public ErrorCheckTypeList ErrorCheckType { get; set; } = ErrorCheckTypeList.None;

        /// <summary>
        /// Allows a typed '-' in Numeric mode, is passed to SharedCheck.IsNumeric by MyErrorCheck,
        /// and adds one character to the Numeric edit length.
        /// </summary>
        [DefaultValue(false), Browsable(true), Description("エラーチェックでNumericが選択されている場合にマイナスを許可す場合はTrueを設定します。"), Category("Extend - エラーチェック")]
        public bool IsNumericMinus { get; set; } = false;

        /// <summary>
        /// Zero makes AutoFormatSetText, AutoFormatLeave and GetEditMaxLength use MaxLength in its
        /// place; MyErrorCheck passes it to SharedCheck.IsNumeric unchanged.
        /// </summary>
        [DefaultValue(0), Browsable(true), Description("エラーチェックでNumericが選択されている場合の許容される整数部の桁数を設定します。"), Category("Extend - エラーチェック")]
        public int MaxNumericSeisu { get; set; } = 0;

        /// <summary>
        /// When positive, a typed '.' is accepted, Numeric formatting gains that many fixed
        /// decimals, and the edit length grows by the count plus one for the point.
        /// </summary>
        [DefaultValue(0), Browsable(true), Description("エラーチェックでNumericが選択されている場合の許容される小数部の桁数を設定します。"), Category("Extend - エラーチェック")]
        public int MaxNumericSyosu { get; set; } = 0;

        /// <summary>
        /// Replaced with a new instance by ClearErrorItem at the start of ErrorCheck and
        /// ControlClear, so the messages gathered by SetErrorItem and ErrorChecked handlers last
        /// for one check only.
        /// </summary>
        private InputErrorInfo _errorInfo = new InputErrorInfo();
        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            get
            {
                return _errorInfo;
            }
        }
        /// <summary>
        /// Makes MyErrorCheck fail on empty text and stops ErrorCheck from passing empty text
        /// without a check.
        /// </summary>
        [DefaultValue(false), Browsable(true), Description("必須入力チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。"), Category("Extend - エラーチェック")]
        public bool IsMustInput { get; set; } = false;

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。"), Category("Extend - エラーチェック")]
        public InputErrorProviderSetting ErrorProviderSetting { get; } = new InputErrorProviderSetting();

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。"), Category("Extend - エラーチェック")]
        public InputErrorSetting ErrorSetting { get; } = new InputErrorSetting();

        /// <summary>
        /// An empty string means no lower bound. In Numeric mode RangeErrorCheck reads it with
        /// decimal.Parse on each check, so a non-empty value needs to be a decimal the current
        /// culture can parse.
        /// </summary>
        [DefaultValue(""), Browsable(true), Description("入力可能な最小値を設定します。未入力の場合は最小値なしとみなします。また、[ ErrorCheckType = Numeric ]とされている場合は数値として比較を行います。"), Category("Extend - エラーチェック")]
        public string RangeMinValue { get; set; } = "";

        [DefaultValue(""), Browsable(true), Description("入力可能な最大値を設定します。未入力の場合は最大値なしとみなします。また、[ ErrorCheckType = Numeric ]とされている場合は数値として比較を行います。"), Category("Extend - エラーチェック")]
        public string RangeMaxValue { get; set; } = "";

        /// <summary>
        /// Chooses strict or non-strict comparison at each bound; it also picks the wording put
        /// into range error messages.
        /// </summary>
        [DefaultValue(typeof(RangeCheckTypeList), "OverToUnder"), Browsable(true), Description("範囲チェックの種別を設定します(以上、以下など)。"), Category("Extend - エラーチェック")]
        public RangeCheckTypeList RangeCheckType { get; set; } = RangeCheckTypeList.OverToUnder;

        /// <summary>
        /// When set and both texts are non-empty, MyErrorCheck fails if the target's Text is
        /// greater than this control's, comparing decimals in Numeric mode and ordinal strings
        /// otherwise.
        /// </summary>
        [DefaultValue(typeof(TextBoxExBase), "Nothing"), Browsable(true), Description("範囲チェックを行う対象のコントロールを設定してください。範囲チェックは[ 指定したコントロール ] ＜＝ [ このコントロール ]のTextプロパティを比較します。"), Category("Extend - エラーチェック")]
        public TextBoxExBase ControlRangeCheckTarget { get; set; } = null;

        #endregion

        #region  ControlClear 関連プロパティ
        /// <summary>
        /// When false, ControlClear leaves the text in place but still clears errors and can still
        /// read a stored value.
        /// </summary>
        [DefaultValue(true), Browsable(true), Description("自動でクリア処理を行う場合はTrueを設定します。"), Category("Extend - 初期化")]
        public bool IsControlClear { get; set; } = true;

        /// <summary>
        /// Written to base.Text, so it skips AutoFormatSetText and is shown exactly as given.
        /// </summary>
        [DefaultValue(""), Browsable(true), Description("自動でクリア処理が行われた場合に設定される文字です"), Category("Extend - 初期化")]
        public string ClearText { get; set; } = "";
        #endregion

        #region  Enterキー関連プロパティ
        /// <summary>
        /// Applied only to the Enter and Tab handling in OnKeyPress, not to searches, which set
        /// their own wait cursor.
        /// </summary>
        [DefaultValue(typeof(EnterKeyWaitActions), "None"), Browsable(true), Description("Enterキーが押された場合に行う待ち合わせ動作を設定します。" + "\r\n" + @"WaitCursor：マウスポインタを砂時計に変更"), Category("Extend - 表示")]
        public EnterKeyWaitActions EnterKeyWaitAction { get; set; } = EnterKeyWaitActions.None;
        #endregion

        #region  検索関連プロパティ  
        /// <summary>
        /// UserSearch hands the search to UserControlSearch handlers; the other modes open a
        /// built-in window or dialog in ControlSearchExcute.
        /// </summary>
        [DefaultValue(typeof(ControlSearchModeList), "None"), Browsable(true), Description("検索動作モードを取得／設定します。"), Category("Extend - 検索")]
        public ControlSearchModeList ControlSearchMode { get; set; } = ControlSearchModeList.None;


        /// <summary>
        /// Handed to the EasySearch window; after the dialog closes ControlSearchExcute reads
        /// IsSearchCancel and ResultSelectValue from it. It is also passed into every
        /// ControlSearchedEventArgs.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("検索画面とのやり取りに使用するパラメータを設定してください。"), Category("Extend - 検索")]
        public EasySearchWindowParams EasySearchParams { get; } = new EasySearchWindowParams();

        /// <summary>
        /// Subscribes CallSearchIconClick to the label's SearchIconClick, so clicking that label's
        /// icon starts this control's search.
        /// </summary>
        protected internal virtual void SearchIconClickAddHandler(LabelExBase ctl)
        {
            ctl.SearchIconClick += this.CallSearchIconClick;
        }

        void IControlSearch.SearchIconClickAddHandler(LabelExBase ctl)
        {
            this.SearchIconClickAddHandler(ctl);
        }

        /// <summary>
        /// Does nothing when the control is disabled, hidden or read-only, or when the click comes
        /// from a label serving several controls and this one is not the form's active control;
        /// otherwise it focuses the control if needed and runs ControlSearchExcute.
        /// </summary>
        public void CallSearchIconClick(object sender, SearchIconClickEventArgs e)
        {
            if (!(this.Enabled & this.Visible & !this.ReadOnly))
            {
            }
            else if (e.isManySearchControl & !this.FindForm().ActiveControl.Equals(this))
            {
            }
            else
            {
                // Focusing first runs OnEnter, which puts the text in edit form, and makes this
                // the form's active control, so the later assignment to Text takes the
                // active-control branch of AutoFormatSetText.
                if (!this.FindForm().ActiveControl.Equals(this))
                    this.Focus();

                this.ControlSearchExcute();
            }
        }

        #endregion

        #region  保存／復元関連  

        [DefaultValue(false), Browsable(true), Description("コントロール内容(Textプロパティ)を設定ファイルより復元／保存する場合はTrueを設定します。設定ファイルは、[ MyApplication.GetAppDataRoot ] + [ \\NorrotoWestCoreControlValues.xml ]に保存されます。また、復元のタイミングはControlClear(クリア時)で行われ、保存のタイミングはErrorCheck(エラーチェック成功時)に行われます。"), Category("Extend - 保存／復元")]
        public bool IsControlValueManagement { get; set; } = false;


        [DefaultValue(typeof(ControlValueAccessKeyList), "UniqueKey"), Browsable(true), Description("コントロール内容を設定ファイルに保存、復元する場合に使用するアクセスキーを設定してください。"), Category("Extend - 保存／復元")]
        public ControlValueAccessKeyList ControlValueAccessKey { get; set; } = ControlValueAccessKeyList.UniqueKey;

        [DefaultValue(""), Browsable(true), Description("[ ControlValueAccessKey = OriginalKey ]とした場合は、ここで使用するキー文字列を設定してください。ここで指定されたキー文字列で設定が保存されるので複数のコントロールで保存内容を共有できます。"), Category("Extend - 保存／復元")]
        public string ControlValueOriginalKey { get; set; } = "";

        #endregion

        #region  内部変数  
        /// <summary>
        /// Snapshots of Text around focus changes: TextForLeaving is taken after AutoFormatLeave
        /// but before Leave handlers, TextForLeaved after them; OnEnter takes the Enter pair the
        /// same way. Each reads Text, so it is the AutoFormatGetText form.
        /// </summary>
        [Browsable(false)]
        public string TextForLeaving { get; private set; } = null;

        [Browsable(false)]
        public string TextForLeaved { get; private set; } = null;

        [Browsable(false)]
        public string TextForEnterring { get; private set; } = null;

        [Browsable(false)]
        public string TextForEnterred { get; private set; } = null;

        /// <summary>
        /// Baseline for UserModified; only UserModifiedReset sets it, so until that runs any
        /// non-empty text counts as modified.
        /// </summary>
        private string _modifiedValue = "";
        /// <summary>
        /// Last value set through this class's MaxLength property. AutoFormatEnter and
        /// AutoFormatLeave write base.MaxLength directly, so this keeps the configured value that
        /// GetEditMaxLength needs for UserFormat.
        /// </summary>
        private int _baseMaxLength = 0;
        /// <summary>
        /// Set by OnKeyPress just before an Enter-driven focus move so the Validating raised by
        /// that move does not check again; OnValidating clears it in finally and OnKeyPress clears
        /// it at the start of each key.
        /// </summary>
        private bool _isCancelValidateCheck = false;
        #endregion  
        #endregion

        #region  メソッド  
        #region  個別コントロールコンポーネント  共有  

        /// <summary>
        /// Returns false for a disabled, hidden or read-only control whatever its text; otherwise
        /// compares Text, in its AutoFormatGetText form, with the baseline from UserModifiedReset.
        /// For example, with a baseline of "123" and a current value of "124", it returns true.
        /// </summary>
        [Browsable(false)]
        public bool UserModified
        {
            get
            {
                if (!(this.Enabled & this.Visible & !this.ReadOnly))
                {
                    return false;
                }
                if (Text == _modifiedValue)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Runs the whole check and returns true when the value is accepted. Every path begins with
        /// cleared errors. Each path that returns true stores the value through ControlValueWrite
        /// when IsControlValueManagement is on, and each path that returns false stores nothing.
        /// </summary>
        public bool ErrorCheck()
        {
            this.ClearErrorItem();

            // When SharedControl.IsNeedControlAutoCheck says no check is needed, the method passes
            // without raising any event, ErrorCheckResult included.
            if (!SharedControl.IsNeedControlAutoCheck(this, this.ErrorSetting, this.ReadOnly))
            {
                if (this.IsControlValueManagement) { this.ControlValueWrite(); }
                return true;
            }

            ErrorCheckingEventArgs ValidInputCheckingEventArgs = new ErrorCheckingEventArgs();

            //★★★【　IInputError.ErrorChecking　】★★★
            if (ErrorCheckingEvent != null)
            {
                ErrorCheckingEvent(this, ValidInputCheckingEventArgs);
            }

            // A handler that sets Cancel skips MyErrorCheck and ErrorChecked, still gets
            // ErrorCheckResult, and the value counts as valid.
            if (ValidInputCheckingEventArgs.Cancel)
            {
                if (this.IsControlValueManagement) { this.ControlValueWrite(); }

                //★★★【　IInputError.ErrorCheckResult　】★★★
                if (ErrorCheckResultEvent != null)
                {
                    ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
                }
                return true;
            }

            // Empty optional text passes here without MyErrorCheck unless ForceErrorChecked is
            // set; with it set, MyErrorCheck returns true for empty text right after its required
            // test, so ErrorChecked handlers still run.
            if (!this.IsMustInput && base.Text.Length == 0 && !this.ForceErrorChecked)
            {
                if (this.IsControlValueManagement) { this.ControlValueWrite(); }

                //★★★【　IInputError.ErrorCheckResult　】★★★
                if (ErrorCheckResultEvent != null)
                {
                    ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
                }
                return true;
            }

            // MyErrorCheck has already recorded its message through SetErrorItem, so only
            // ErrorCheckResult is raised and ErrorChecked is skipped.
            if (!this.MyErrorCheck())
            {
                //★★★【　IInputError.ErrorCheckResult　】★★★
                if (ErrorCheckResultEvent != null)
                {
                    ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));
                }
                return false;
            }

            // ErrorChecked handlers report extra problems by adding strings to ErrorMessage; they
            // are copied into _errorInfo before ErrorCheckResult, so result handlers already see
            // them.
            ErrorCheckedEventArgs ValidInputCheckedEventArgs = new ErrorCheckedEventArgs();

            //★★★【　IInputError.ErrorChecked　】★★★
            if (this.ErrorCheckedEvent != null)
                this.ErrorCheckedEvent(this, ValidInputCheckedEventArgs);
            foreach (string tempMessage in ValidInputCheckedEventArgs.ErrorMessage)
                _errorInfo.AddError(tempMessage);

            //★★★【　IInputError.ErrorCheckResult　】★★★
            if (this.ErrorCheckResultEvent != null)
                this.ErrorCheckResultEvent(this, new ErrorCheckResultEventArgs(this));

            // Messages added by ErrorChecked handlers turn the result into a failure. The value
            // is not saved in this case.
            if (ValidInputCheckedEventArgs.ErrorMessage.Count > 0)
            {
                // The messages are already in _errorInfo, so the provider is refreshed directly
                // with the same call SetErrorItem makes, without adding a message twice.
                this.MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], this.ErrorProviderSetting);
                return false;
            }

            if (this.IsControlValueManagement) { this.ControlValueWrite(); }
            return true;
        }

        /// <summary>
        /// Resets both the stored messages and the provider text; MyForm casts FindForm's result,
        /// so the control has to be on a FormExBase when this runs.
        /// </summary>
        public void ClearErrorItem()
        {
            _errorInfo = new InputErrorInfo();
            this.MyForm().MyErrProvider.SetError(this, "");
        }

        public void ControlClear()
        {
            // Errors are cleared before ControlClearing, so even a clear that a handler cancels
            // removes the error display.
            this.ClearErrorItem();

            ControlClearingEventArgs ControlClearingEventArgs = new ControlClearingEventArgs();

            //★★★【　IControlClear.ControlClearing　】★★★
            if (ControlClearingEvent != null)
                ControlClearingEvent(this, ControlClearingEventArgs);

            if (ControlClearingEventArgs.Cancel)
            {
                return;
            }

            // A stored value read next goes through Text and AutoFormatSetText, and replaces
            // ClearText; when nothing is stored, ClearText stays.
            if (this.IsControlClear)
                base.Text = this.ClearText;

            if (this.IsControlValueManagement)
                this.ControlValueRead();

            ControlClearedEventArgs ControlClearedEventArgs = new ControlClearedEventArgs();

            //★★★【　IControlClear.ControlCleared　】★★★
            if (ControlClearedEvent != null)
                ControlClearedEvent(this, ControlClearedEventArgs);
        }

        /// <summary>
        /// Takes the current Text, after AutoFormatGetText, as the new baseline; calling it after
        /// loading data makes UserModified report only later edits.
        /// </summary>
        public void UserModifiedReset()
        {
            _modifiedValue = this.Text;
        }

        public void ControlSearchExcute()
        {
            // The wait cursor covers the whole search, and finally restores the default cursor
            // even if a dialog or handler throws.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // In UserSearch mode only UserControlSearch is raised; ControlSearching and
                // ControlSearched are not.
                if (this.ControlSearchMode == ControlSearchModeList.UserSearch)
                {
                    //★★★【　IControlSearch.UserControlSearch　】★★★
                    if (UserControlSearchEvent != null)
                    {
                        UserControlSearchEventArgs UserControlEserachEventArgs = new UserControlSearchEventArgs();
                        UserControlSearchEvent(this, UserControlEserachEventArgs);
                    }

                }
                else
                {
                    //★★★【　IControlSearch.ControlSearching　】★★★
                    ControlSearchingEventArgs ControlSearchingEventArgs = new ControlSearchingEventArgs();
                    // The args are created even without handlers because the ...ForOrg cases read
                    // their dialog objects from them.
                    if (ControlSearchingEvent != null)
                        ControlSearchingEvent(this, ControlSearchingEventArgs);

                    switch (ControlSearchMode)
                    {
                        case ControlSearchModeList.EasySearch:
                            using (EasySearchWindow w = new EasySearchWindow())
                            {
                                // The window reads EasySearchParams and calls back
                                // SemiAutoSearchExcute for its result list; once ShowDialog
                                // returns, a search that was not cancelled writes
                                // ResultSelectValue into Text.
                                w.EsParams = EasySearchParams;
                                w.SemiAutoSearchExcute = new System.Func<object, System.Collections.IList>(SemiAutoSearchExcute);
                                w.ShowDialog(this.FindForm());

                                if (!EasySearchParams.IsSearchCancel)
                                {
                                    // Assigning through Text applies AutoFormatSetText; ErrorCheck
                                    // then validates the new value and stores it on success, the
                                    // same sequence ExcuteSearchDialog uses.
                                    Text = EasySearchParams.ResultSelectValue.ToString();
                                    ErrorCheck();
                                    this.SelectAll();
                                }

                                //★★★【　IControlSearch.ControlSearched　】★★★
                                ControlSearchedEventArgs ControlSearchedEventArgs = new ControlSearchedEventArgs(EasySearchParams);
                                if (ControlSearchedEvent != null)
                                    ControlSearchedEvent(this, ControlSearchedEventArgs);
                            }
                            break;
                        case ControlSearchModeList.CalendarSearch:
                            using (CalendarWindow w = new CalendarWindow())
                            {
                                // The current Text seeds the calendar only when DateTime.TryParse
                                // accepts it; otherwise the window keeps its own starting date.
                                DateTime t = new DateTime();
                                if (DateTime.TryParse(Text, out t))
                                {
                                    w.InitDateToDate = t;
                                }
                                w.ShowDialog(this.FindForm());

                                // Only a date picked in the window changes the text;
                                // ControlSearched is raised either way.
                                if (w.IsDateSelect)
                                {
                                    Text = w.SelectDateToString;
                                    ErrorCheck();
                                    this.SelectAll();
                                }

                                //★★★【　IControlSearch.ControlSearched　】★★★
                                ControlSearchedEventArgs ControlSearchedEventArgs = new ControlSearchedEventArgs(EasySearchParams);
                                if (ControlSearchedEvent != null)
                                    ControlSearchedEvent(this, ControlSearchedEventArgs);
                            }
                            break;
                        case ControlSearchModeList.OpenFileSearchForCsv:
                            // Each file or folder case passes the current Text to a SharedControl
                            // helper as the starting point and hands the returned string to
                            // ExcuteSearchDialog; the ...ForOrg cases use a dialog supplied
                            // through ControlSearchingEventArgs.
                            ExcuteSearchDialog(SharedControl.ShowOpenFileDialogCsv(Text));
                            break;
                        case ControlSearchModeList.OpenFileSearchForTxt:
                            ExcuteSearchDialog(SharedControl.ShowOpenFileDialogTxt(Text));
                            break;
                        case ControlSearchModeList.OpenFileSearchForAll:
                            ExcuteSearchDialog(SharedControl.ShowOpenFileDialogAll(Text));
                            break;
                        case ControlSearchModeList.OpenFileSearchForOrg:
                            ExcuteSearchDialog(SharedControl.ShowOpenFileDialog(ControlSearchingEventArgs.OpenFileSearchDialog, Text));
                            break;
                        case ControlSearchModeList.SaveFileSearchForCsv:
                            ExcuteSearchDialog(SharedControl.ShowSaveFileDialogCsv(Text));
                            break;
                        case ControlSearchModeList.SaveFileSearchForTxt:
                            ExcuteSearchDialog(SharedControl.ShowSaveFileDialogTxt(Text));
                            break;
                        case ControlSearchModeList.SaveFileSearchForAll:
                            ExcuteSearchDialog(SharedControl.ShowSaveFileDialogAll(Text));
                            break;
                        case ControlSearchModeList.SaveFileSearchForOrg:
                            ExcuteSearchDialog(SharedControl.ShowSaveFileDialog(ControlSearchingEventArgs.SaveFileSearchDialog, Text));
                            break;
                        case ControlSearchModeList.FolderBrowserSearchForRaed:
                            ExcuteSearchDialog(SharedControl.ShowFolderBrowserDialogRead(Text));
                            break;
                        case ControlSearchModeList.FolderBrowserSearchForWrite:
                            ExcuteSearchDialog(SharedControl.ShowFolderBrowserDialogWrite(Text));
                            break;
                        case ControlSearchModeList.FolderBrowserSearchForOrg:
                            ExcuteSearchDialog(SharedControl.ShowFolderBrowserDialog(ControlSearchingEventArgs.FolderBrowserSearchDialog, Text));
                            break;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A null or empty result leaves Text as it was and skips the check, but ControlSearched is
        /// raised in both cases.
        /// </summary>
        private void ExcuteSearchDialog(string result)
        {
            if (!string.IsNullOrEmpty(result))
            {
                Text = result;
                this.ErrorCheck();
                this.SelectAll();
            }

            //★★★【　IControlSearch.ControlSearched　】★★★
            ControlSearchedEventArgs ControlSearchedEventArgs = new ControlSearchedEventArgs(EasySearchParams);
            if (this.ControlSearchedEvent != null)
                this.ControlSearchedEvent(this, ControlSearchedEventArgs);
        }

        /// <summary>
        /// A null from the form means nothing is stored and the text is left alone; any other
        /// string, empty included, goes through Text and so through AutoFormatSetText.
        /// </summary>
        public void ControlValueRead()
        {
            string buf = MyForm().ControlValueRead(this);
            if (buf != null)
            {
                Text = buf;
            }
        }

        /// <summary>
        /// Stores Text, the AutoFormatGetText form, not the shown base.Text; ControlValueRead later
        /// feeds it back through the Text setter.
        /// </summary>
        public void ControlValueWrite()
        {
            MyForm().ControlValueWrite(this, Text);
        }
        #endregion

        #region  個別コントロールコンポーネント独自  

        /// <summary>
        /// Hides TextBox.Text: the setter passes the value through AutoFormatSetText before storing
        /// it in base.Text, and the getter returns AutoFormatGetText's view. Code that holds the
        /// control as a TextBox reaches base.Text directly. For example, with Numeric format and
        /// MaxNumericSyosu 0, if SharedCheck.IsNumeric accepts "1234" while the control is not
        /// focused, it is shown as "1,234" and read back as "1234".
        /// </summary>
        [DefaultValue("")]
        public new string Text
        {
            set
            {
                base.Text = AutoFormatSetText(value);
            }
            get
            {
                return AutoFormatGetText();
            }
        }
        /// <summary>
        /// Records the value in _baseMaxLength as well as base.MaxLength. The getter returns
        /// base.MaxLength, which AutoFormatEnter and AutoFormatLeave rewrite, so it can differ from
        /// the value last set here.
        /// </summary>
        public new int MaxLength
        {
            set
            {
                base.MaxLength = value;
                _baseMaxLength = value;
            }
            get
            {
                return base.MaxLength;
            }
        }
        /// <summary>
        /// With AutoComplete on, Enter and Tab are forwarded to OnKeyPress so its Enter handling
        /// still runs; casting the key code gives '\r' for Return and '\t' for Tab.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            //TextBoxコントロール標準の問題点の対応  

            if (!this.DesignMode && this.AutoCompleteMode != AutoCompleteMode.None)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    this.OnKeyPress(new KeyPressEventArgs((char)e.KeyCode));
                }
            }
        }
        /// <summary>
        /// Applies the byte limit, then the per-character filter, then the Enter and Tab handling;
        /// only keys that pass all of them reach base.OnKeyPress.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.DesignMode)
            {
                base.OnKeyPress(e);
                return;
            }

            // Cleared on each key so a flag left by an earlier Enter move cannot suppress a later
            // Validating check.
            this._isCancelValidateCheck = false;

            // A true result returns without base.OnKeyPress; the helper gets base.Text and
            // MaxLength, so the byte limit applies to what is on screen.
            if (SharedControl.MaxLengthSJisKeyPress(base.Text, this.MaxLength, this.SelectedText, e, this.IsMaxLengthSJis))
            {
                return;
            }

            // Rejected characters are marked handled so the TextBox does not insert them.
            if (this.ErrorCheckKeyPress(e))
            {
                e.Handled = true;
                return;
            }

            // Enter and Tab are treated alike here. A single-line box marks the key handled; a
            // multiline box leaves it unhandled so, when no focus move returns early,
            // base.OnKeyPress still inserts it.
            if (SharedControl.IsKeyPressEnterOrTabKey(e))
            {
                this.EnterKeyWaitActionStart();
                try
                {
                    if (!this.Multiline)
                        e.Handled = true;

                    // A failed check keeps focus here; ErrorCheckByControl has already selected
                    // the text, and finally still restores the cursor.
                    if (!this.ErrorCheckByControl())
                    {
                        return;
                    }

                    KeyPressEnterEventArgs KeyPressEnterEventArgs = new KeyPressEnterEventArgs();

                    //★★★【　IInputControl.KeyPressEnter　】★★★
                    if (this.KeyPressEnterEvent != null)
                        this.KeyPressEnterEvent(this, KeyPressEnterEventArgs);

                    //Enterキーによるフォーカス移動 

                    if (this.ControlSetting.IsMoveEnterKey)
                    {
                        // The flag is set before SelectNextControl because the move raises
                        // Validating on this control, which must not check a second time; holding
                        // Shift reverses the direction, and wrapping is allowed.
                        if (!KeyPressEnterEventArgs.MoveCancel)
                        {
                            this._isCancelValidateCheck = true;
                            this.FindForm().SelectNextControl(this, !MyProject.Computer.Keyboard.ShiftKeyDown, true, true, true);
                        }
                        // Runs even when a handler cancelled the move, and the method returns
                        // without base.OnKeyPress, so the key has no further effect.
                        SharedControl.EnterKeyMoveClick(this.FindForm());
                        return;
                    }
                }
                finally
                {
                    this.EnterKeyWaitActionEnd();
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Checks on focus loss unless in design mode, turned off by IsErrorCheckValidate,
        /// suspended for this control by SharedControl, or just done by the Enter path. The result
        /// of the check is not written to e.Cancel here.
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
        /// The byte trim runs before the auto cast. Each assigns base.Text only when it changes
        /// something, which raises TextChanged and re-enters this method; the nested pass finds
        /// nothing more to change.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.DesignMode)
            {
                this.MaxLengthTextChanged();
                this.AutoCastTextChanged();
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// AutoFormatEnter puts the text in edit form and sets the edit limit before the selection,
        /// so select-all covers the unformatted text. TextForEnterring is taken before Enter
        /// handlers run and TextForEnterred after them, even if a handler throws.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (!this.DesignMode)
            {
                this.AutoFormatEnter();

                if (this.IsSelectAll)
                    this.SelectAll();

                this.TextForEnterring = this.Text;
            }

            try
            {
                base.OnEnter(e);
            }
            finally
            {
                this.TextForEnterred = this.Text;
            }
        }

        /// <summary>
        /// AutoFormatLeave puts the text in display form before Leave handlers run, so they and
        /// TextForLeaving see it formatted; TextForLeaved is taken in finally once the handlers are
        /// done.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (!this.DesignMode)
            {
                this.AutoFormatLeave();

                this.TextForLeaving = this.Text;
            }

            try
            {
                base.OnLeave(e);
            }
            finally
            {
                this.TextForLeaved = this.Text;
            }
        }

        /// <summary>
        /// Marking Tab as an input key keeps the form from using it for navigation, so it arrives
        /// at OnKeyDown and OnKeyPress.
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
        /// Cuts text whose byte count, from SharedString.GetByteCountUni, exceeds MaxLength, and
        /// returns whether it cut. The caret stays where it was if that position is within
        /// MaxLength; otherwise it is set to MaxLength. For example, with MaxLength 10 and a paste
        /// leaving the caret at 12, the text is cut to 10 bytes and SelectionStart set to 10.
        /// </summary>
        private bool MaxLengthTextChanged()
        {
            if (!this.IsMaxLengthSJis)
            {
                return false;
            }

            if (SharedString.GetByteCountUni(base.Text) > MaxLength)
            {
                int selectionStart = this.SelectionStart;

                base.Text = SharedString.ByteSubStringUni(base.Text, MaxLength);

                if (0 <= selectionStart && selectionStart <= MaxLength)
                {
                    this.SelectionStart = selectionStart;
                }
                else
                {
                    this.SelectionStart = MaxLength;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the whole text with VB's StrConv to the width and case ErrorCheckType calls
        /// for, and writes it back only when it changed, placing the caret the same way
        /// MaxLengthTextChanged does. Number, Numeric and the other types leave the text as it is.
        /// </summary>
        private void AutoCastTextChanged()
        {
            if (!this.IsAutoCast)
                return;

            string str = base.Text;
            switch (ErrorCheckType)
            {
                case ErrorCheckTypeList.Number:
                case ErrorCheckTypeList.Numeric:
                    break;
                case ErrorCheckTypeList.NarrowChar:
                    str = Strings.StrConv(str, VbStrConv.Narrow, 0);
                    break;
                case ErrorCheckTypeList.WideChar:
                    str = Strings.StrConv(str, VbStrConv.Wide, 0);
                    break;
                case ErrorCheckTypeList.LowerNarrowChar:
                    // Narrowing comes first, so full-width letters are made narrow before being
                    // lower-cased; the upper-case case below works the same way.
                    str = Strings.StrConv(Strings.StrConv(str, VbStrConv.Narrow), VbStrConv.Lowercase);
                    break;
                case ErrorCheckTypeList.UpperNarrowChar:
                    str = Strings.StrConv(Strings.StrConv(str, VbStrConv.Narrow), VbStrConv.Uppercase);
                    break;
            }

            if (base.Text != str)
            {
                int selectionStart = this.SelectionStart;

                base.Text = str;

                if (0 <= selectionStart && selectionStart <= MaxLength)
                {
                    this.SelectionStart = selectionStart;
                }
                else
                {
                    this.SelectionStart = MaxLength;
                }
            }
        }

        /// <summary>
        /// Returns true to reject the typed character; keys SharedControl.IsKeyPressSystemKey
        /// reports always pass. With IsAutoCast, an accepted character that converts to a different
        /// single character is swapped into e.KeyChar before the TextBox inserts it.
        /// </summary>
        private bool ErrorCheckKeyPress(KeyPressEventArgs e)
        {
            if (ErrorCheckType == ErrorCheckTypeList.None)
                return false;

            if (SharedControl.IsKeyPressSystemKey(e))
                return false;

            char code = e.KeyChar;
            string sBuf;

            sBuf = Convert.ToString(code);
            switch (ErrorCheckType)
            {
                // Number delegates the digit test to SharedCheck.IsNumber on the single character.
                case ErrorCheckTypeList.Number:
                    if (SharedCheck.IsNumber(sBuf) == false)
                    {
                        return true;
                    }
                    break;
                case ErrorCheckTypeList.Numeric:
                    // Accepts one digit, a '-' when IsNumericMinus is set, or a '.' when
                    // MaxNumericSyosu is above zero. Where and how often '-' or '.' appear is not
                    // tested per key; MyErrorCheck tests the whole value later.
                    if (!(Regex.IsMatch(sBuf, "^[0-9]$")))
                    {
                        if (!(IsNumericMinus && sBuf == "-"))
                        {
                            if (!(MaxNumericSyosu > 0 && sBuf == "."))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case ErrorCheckTypeList.NarrowChar:
                    string narrowChar;

                    narrowChar = sBuf;
                    if (IsAutoCast)
                    {
                        narrowChar = Strings.StrConv(sBuf, VbStrConv.Narrow, 0);
                    }

                    if (SharedCheck.IsNarrowChar(narrowChar) == false)
                    {
                        return true;
                    }
                    else
                    {
                        // The length test is needed because StrConv can return more than one
                        // character, which char.Parse cannot take; in that case the original key
                        // is kept as typed.
                        if (sBuf != narrowChar && narrowChar.Length == 1)
                        {
                            e.KeyChar = char.Parse(narrowChar);
                        }
                    }
                    break;
                case ErrorCheckTypeList.WideChar:
                    string wideChar;

                    wideChar = sBuf;
                    if (IsAutoCast)
                    {
                        wideChar = Strings.StrConv(sBuf, VbStrConv.Wide, 0);
                    }

                    if (SharedCheck.IsWideChar(wideChar) == false)
                    {
                        return true;
                    }
                    else
                    {
                        if (sBuf != wideChar)
                        {
                            e.KeyChar = char.Parse(wideChar);
                        }
                    }
                    break;
                case ErrorCheckTypeList.LowerNarrowChar:
                    string lowerChar;

                    lowerChar = sBuf;
                    if (IsAutoCast)
                    {
                        lowerChar = Strings.StrConv(Strings.StrConv(sBuf, VbStrConv.Narrow, 0), VbStrConv.Lowercase);
                    }

                    // Both tests run on the converted character, so without IsAutoCast a
                    // full-width or upper-case letter is rejected outright.
                    if (SharedCheck.IsNarrowChar(lowerChar) == false || SharedCheck.IsLowerChar(lowerChar) == false)
                    {
                        return true;
                    }
                    else
                    {
                        if (sBuf != lowerChar && lowerChar.Length == 1)
                        {
                            e.KeyChar = char.Parse(lowerChar);
                        }
                    }
                    break;
                case ErrorCheckTypeList.UpperNarrowChar:
                    string upperChar;

                    upperChar = sBuf;
                    if (IsAutoCast)
                    {
                        upperChar = Strings.StrConv(Strings.StrConv(sBuf, VbStrConv.Narrow, 0), VbStrConv.Uppercase);
                    }

                    if (SharedCheck.IsNarrowChar(upperChar) == false || SharedCheck.IsUpperChar(upperChar) == false)
                    {
                        return true;
                    }
                    else
                    {
                        if (sBuf != upperChar && upperChar.Length == 1)
                        {
                            e.KeyChar = char.Parse(upperChar);
                        }
                    }
                    break;
                // The date types accept per key only what SharedCheck.IsNumber accepts for a
                // single character.
                case ErrorCheckTypeList.DateYYYYMMDD:
                case ErrorCheckTypeList.DateYYYYMM:
                case ErrorCheckTypeList.DateYYMMDD:
                case ErrorCheckTypeList.DateMMDD:
                    sBuf.Replace("/", "");
                    if (SharedCheck.IsNumber(sBuf) == false)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Tests the value in a fixed order, required, type, range, length, then
        /// ControlRangeCheckTarget, and stops at the first failure after recording one message
        /// through SetErrorItem. It works on Text, which for Numeric has no thousands separators
        /// but for the date formats is the formatted form the regexes below expect.
        /// </summary>
        private bool MyErrorCheck()
        {
            string sTarget = Text;

            //必須入力チェック
            if (IsMustInput && sTarget.Length == 0)
            {
                this.SetErrorItem(MyForm().MyErrMessage.ErrMsgMustInput);
                return false;
            }

            // Empty optional text ends successfully here; this is where empty values checked
            // because of ForceErrorChecked land.
            if (sTarget.Length == 0)
                return true;

            //エラーチェック
            switch (ErrorCheckType)
            {
                case ErrorCheckTypeList.Number:
                    // With ZipCode format, Text comes back through ZipF, so ZipUnF removes the
                    // formatting before the digits-only test.
                    if (IsAutoFormat == AutoFormatList.ZipCode)
                    {
                        sTarget = SharedFormat.ZipUnF(sTarget);
                    }
                    if (SharedCheck.IsNumber(sTarget) == false)
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgNumberOnly);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.Numeric:
                    if (SharedCheck.IsNumeric(sTarget, IsNumericMinus, MaxNumericSeisu, MaxNumericSyosu) == false)
                    {
                        // The template's $param1$ and $param2$ take MaxNumericSeisu and
                        // MaxNumericSyosu, and $param3$ takes a word saying whether a minus may be
                        // entered.
                        string sErrMsgTemp;

                        sErrMsgTemp = MyForm().MyErrMessage.ErrMsgNumericOnly;
                        sErrMsgTemp = sErrMsgTemp.Replace("$param1$", MaxNumericSeisu.ToString());
                        sErrMsgTemp = sErrMsgTemp.Replace("$param2$", MaxNumericSyosu.ToString());
                        if (IsNumericMinus)
                        {
                            sErrMsgTemp = sErrMsgTemp.Replace("$param3$", "入力可能");
                        }
                        else
                        {
                            sErrMsgTemp = sErrMsgTemp.Replace("$param3$", "入力不可");
                        }
                        this.SetErrorItem(sErrMsgTemp);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.NarrowChar:
                    if (SharedCheck.IsNarrowChar(sTarget) == false)
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgNarrowCharOnly);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.WideChar:
                    if (!(SharedCheck.IsWideChar(sTarget)))
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgWideCharOnly);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.LowerNarrowChar:
                    if (!(SharedCheck.IsNarrowChar(sTarget)) || !(SharedCheck.IsLowerChar(sTarget)))
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgLowerNarrowCharOnly);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.UpperNarrowChar:
                    if (!(SharedCheck.IsNarrowChar(sTarget)) || !(SharedCheck.IsUpperChar(sTarget)))
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgUpperNarrowCharOnly);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.DateYYYYMMDD:
                    if (SharedCheck.IsLongDateF(sTarget) == false)
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgNoDateYYYYMMDD);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.DateYYYYMM:
                    if (SharedCheck.IsShortDateF(sTarget) == false)
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgNoDateYYYYMM);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.DateYYMMDD:
                    // Tests shape only: two year digits, month 01 to 12 and day 01 to 31,
                    // separated by '/'. Month lengths are not tested, so 24/02/30 matches.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^[0-9][0-9]/(0[1-9]|10|11|12)/(31|[123]0|[012][1-9])$"))
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgNoDateYYMMDD);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.DateMMDD:
                    // Same day and month patterns as DateYYMMDD without the year; for example
                    // 12/31 matches and 13/01 does not.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^(0[1-9]|10|11|12)/(31|[123]0|[012][1-9])$"))
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgNoDateMMDD);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.FilePath:
                    // SaveFilePath and DirectoryPath share the directory message; the path tests
                    // themselves live in SharedCheck.
                    if (SharedCheck.IsFilePath(sTarget) == false)
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgFileExists);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.SaveFilePath:
                    if (SharedCheck.IsDirectoryPathWithFile(sTarget) == false)
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgDirExists);
                        return false;
                    }
                    break;
                case ErrorCheckTypeList.DirectoryPath:
                    if (SharedCheck.IsDirectoryPath(sTarget) == false)
                    {
                        this.SetErrorItem(MyForm().MyErrMessage.ErrMsgDirExists);
                        return false;
                    }
                    break;
            }

            //範囲チェック
            if (this.RangeErrorCheck(sTarget) == false)
            {
                // These words fill the message template: the first describes the RangeMinValue
                // bound as inclusive or exclusive, the second the RangeMaxValue bound.
                string sRangeCheckTypeS = "";
                string sRangeCheckTypeW = "";
                switch (RangeCheckType)
                {
                    case RangeCheckTypeList.OverToUnder:
                        sRangeCheckTypeS = "以上";
                        sRangeCheckTypeW = "以下";
                        break;
                    case RangeCheckTypeList.OverToDown:
                        sRangeCheckTypeS = "以上";
                        sRangeCheckTypeW = "未満";
                        break;
                    case RangeCheckTypeList.UpToUnder:
                        sRangeCheckTypeS = "より上";
                        sRangeCheckTypeW = "以下";
                        break;
                    case RangeCheckTypeList.UpToDown:
                        sRangeCheckTypeS = "より上";
                        sRangeCheckTypeW = "未満";
                        break;
                }
                string sRangeCheckMsg = "";
                // With both bounds the two-sided template ErrMsgRangeW is used; with one bound
                // ErrMsgRangeS takes that bound and its word. With neither bound RangeErrorCheck
                // has already returned true, so an empty message cannot reach SetErrorItem here.
                if (RangeMinValue.Length != 0 && RangeMaxValue.Length != 0)
                {
                    sRangeCheckMsg = this.MyForm().MyErrMessage.ErrMsgRangeW;
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param1$", RangeMinValue);
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param2$", sRangeCheckTypeS);
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param3$", RangeMaxValue);
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param4$", sRangeCheckTypeW);
                }
                else if ((RangeMinValue.Length != 0 && RangeMaxValue.Length == 0))
                {
                    sRangeCheckMsg = this.MyForm().MyErrMessage.ErrMsgRangeS;
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param1$", RangeMinValue);
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param2$", sRangeCheckTypeS);
                }
                else if ((RangeMinValue.Length == 0 && RangeMaxValue.Length != 0))
                {
                    sRangeCheckMsg = this.MyForm().MyErrMessage.ErrMsgRangeS;
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param1$", RangeMaxValue);
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param2$", sRangeCheckTypeW);
                }
                this.SetErrorItem(sRangeCheckMsg);
                return false;
            }

            //文字数

            if (MinLength > 0)
            {
                string sMessageTemp = "";
                string sUnitStr = "";

                // Length counts characters, or bytes from SharedString.GetByteCount when
                // IsMaxLengthSJis is set, and the upper bound comes from GetEditMaxLength. For
                // example, with no auto format, MinLength 2 and MaxLength 5, "a" fails and "abc"
                // passes.
                int iLength = sTarget.Length;
                int iMaxLength = this.GetEditMaxLength();

                if (this.IsMaxLengthSJis == true)
                {
                    iLength = SharedString.GetByteCount(sTarget);
                    sUnitStr = " Byte";
                }

                if (!(MinLength <= iLength && iLength <= iMaxLength))
                {
                    // Equal bounds use the single-value template ErrMsgLengthRangeS; otherwise
                    // ErrMsgLengthRangeW shows both bounds, each followed by the unit when bytes
                    // are counted.
                    if (MinLength == iMaxLength)
                    {
                        sMessageTemp = MyForm().MyErrMessage.ErrMsgLengthRangeS;
                        sMessageTemp = sMessageTemp.Replace("$param1$", MinLength.ToString() + sUnitStr);
                    }
                    else
                    {
                        sMessageTemp = MyForm().MyErrMessage.ErrMsgLengthRangeW;
                        sMessageTemp = sMessageTemp.Replace("$param1$", MinLength.ToString() + sUnitStr);
                        sMessageTemp = sMessageTemp.Replace("$param2$", iMaxLength.ToString() + sUnitStr);
                    }
                    this.SetErrorItem(sMessageTemp);
                    return false;
                }
            }


            //コントロール範囲チェック

            if (this.ControlRangeCheckTarget != null
                && this.ControlRangeCheckTarget.Text.Length > 0
                && sTarget.Length > 0)
            {
                // Runs only when this value and the target's Text are both non-empty. In Numeric
                // mode, a side that decimal.TryParse cannot read skips the comparison instead of
                // failing; otherwise the ordinal comparison makes "9" greater than "10".
                bool errorFlg = false;

                if (ErrorCheckType == ErrorCheckTypeList.Numeric)
                {
                    decimal d1;
                    decimal d2;

                    if (decimal.TryParse(ControlRangeCheckTarget.Text, out d1) && decimal.TryParse(sTarget, out d2))
                    {
                        if (decimal.Compare(d1, d2) > 0)
                        {
                            errorFlg = true;
                        }
                    }
                }
                else if (String.CompareOrdinal(ControlRangeCheckTarget.Text, sTarget) > 0)
                {
                    errorFlg = true;
                }

                if (errorFlg)
                {
                    string sRangeCheckMsg = "";
                    sRangeCheckMsg = this.MyForm().MyErrMessage.ErrMsgControlRange;
                    // The message names both fields by their ControlSetting.ViewItemName, the
                    // target first.
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param1$", ControlRangeCheckTarget.ControlSetting.ViewItemName);
                    sRangeCheckMsg = sRangeCheckMsg.Replace("$param2$", this.ControlSetting.ViewItemName);
                    this.SetErrorItem(sRangeCheckMsg);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Returns true when no bound is set. Numeric compares decimals parsed from the bounds and
        /// the value; every other type compares ordinal strings, so there "100" lies between "1"
        /// and "2". Each set bound is applied strictly or not according to RangeCheckType.
        /// </summary>
        private bool RangeErrorCheck(string src)
        {
            if ((this.RangeMinValue.Length == 0 && this.RangeMaxValue.Length == 0))
            {
                return true;
            }

            if (ErrorCheckType == ErrorCheckTypeList.Numeric)
            {
                // An empty bound becomes 0 but is never compared, since each branch below uses
                // only the bounds that are set. decimal.Parse throws on text it cannot read;
                // MyErrorCheck calls this only after the Numeric type test has passed.
                decimal minValue = RangeMinValue.Length != 0 ? decimal.Parse(RangeMinValue) : 0m;
                decimal maxValue = RangeMaxValue.Length != 0 ? decimal.Parse(RangeMaxValue) : 0m;
                decimal targetValue = decimal.Parse(src);

                // Example with OverToDown, minimum 10 and maximum 20: 10 passes, 19.99 passes, and
                // 20 fails because the value has to be strictly below the maximum.
                if ((this.RangeMinValue.Length != 0 & this.RangeMaxValue.Length != 0))
                {
                    switch (RangeCheckType)
                    {
                        case RangeCheckTypeList.OverToUnder:
                            if (!(System.Decimal.Compare(minValue, targetValue) <= 0 && System.Decimal.Compare(targetValue, maxValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.OverToDown:
                            if (!(System.Decimal.Compare(minValue, targetValue) <= 0 && System.Decimal.Compare(targetValue, maxValue) < 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.UpToUnder:
                            if (!(System.Decimal.Compare(minValue, targetValue) < 0 && System.Decimal.Compare(targetValue, maxValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.UpToDown:
                            if (!(System.Decimal.Compare(minValue, targetValue) < 0 && System.Decimal.Compare(targetValue, maxValue) < 0))
                            {
                                return false;
                            }
                            break;
                    }
                    return true;
                }
                // With only a minimum, the second half of the type has no effect: OverToUnder and
                // OverToDown both accept a value equal to the minimum, while the Up types reject
                // it.
                if ((this.RangeMinValue.Length != 0 && this.RangeMaxValue.Length == 0))
                {
                    switch (RangeCheckType)
                    {
                        case RangeCheckTypeList.OverToUnder:
                        case RangeCheckTypeList.OverToDown:
                            if (!(System.Decimal.Compare(minValue, targetValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.UpToUnder:
                        case RangeCheckTypeList.UpToDown:
                            if (!(System.Decimal.Compare(minValue, targetValue) < 0))
                            {
                                return false;
                            }
                            break;
                    }
                    return true;
                }
                // With only a maximum, the first half has no effect: the Under types accept a
                // value equal to the maximum and the Down types reject it.
                if ((this.RangeMinValue.Length == 0 && this.RangeMaxValue.Length != 0))
                {
                    switch (RangeCheckType)
                    {
                        case RangeCheckTypeList.OverToUnder:
                        case RangeCheckTypeList.UpToUnder:
                            if (!(System.Decimal.Compare(targetValue, maxValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.OverToDown:
                        case RangeCheckTypeList.UpToDown:
                            if (!(System.Decimal.Compare(targetValue, maxValue) < 0))
                            {
                                return false;
                            }
                            break;
                    }
                    return true;
                }
            }
            else
            {
                // Mirrors the decimal branch with String.CompareOrdinal, which compares UTF-16
                // code units, so results follow numeric order only when values share a fixed
                // width, such as zero-padded codes.
                string minValue = this.RangeMinValue;
                string maxValue = this.RangeMaxValue;
                string targetValue = src;

                if ((this.RangeMinValue.Length != 0 & this.RangeMaxValue.Length != 0))
                {
                    switch (RangeCheckType)
                    {
                        case RangeCheckTypeList.OverToUnder:
                            if (!(System.String.CompareOrdinal(minValue, targetValue) <= 0 && System.String.CompareOrdinal(targetValue, maxValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.OverToDown:
                            if (!(System.String.CompareOrdinal(minValue, targetValue) <= 0 && System.String.CompareOrdinal(targetValue, maxValue) < 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.UpToUnder:
                            if (!(System.String.CompareOrdinal(minValue, targetValue) < 0 && System.String.CompareOrdinal(targetValue, maxValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.UpToDown:
                            if (!(System.String.CompareOrdinal(minValue, targetValue) < 0 && System.String.CompareOrdinal(targetValue, maxValue) < 0))
                            {
                                return false;
                            }
                            break;
                    }
                    return true;
                }
                if ((this.RangeMinValue.Length != 0 && this.RangeMaxValue.Length == 0))
                {
                    switch (RangeCheckType)
                    {
                        case RangeCheckTypeList.OverToUnder:
                        case RangeCheckTypeList.OverToDown:
                            if (!(System.String.CompareOrdinal(minValue, targetValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.UpToUnder:
                        case RangeCheckTypeList.UpToDown:
                            if (!(System.String.CompareOrdinal(minValue, targetValue) < 0))
                            {
                                return false;
                            }
                            break;
                    }
                    return true;
                }
                // Unlike the other branches, this one falls through to the shared return true at
                // the end instead of returning inside.
                if ((this.RangeMinValue.Length == 0 && this.RangeMaxValue.Length != 0))
                {
                    switch (RangeCheckType)
                    {
                        case RangeCheckTypeList.OverToUnder:
                        case RangeCheckTypeList.UpToUnder:
                            if (!(System.String.CompareOrdinal(targetValue, maxValue) <= 0))
                            {
                                return false;
                            }
                            break;
                        case RangeCheckTypeList.OverToDown:
                        case RangeCheckTypeList.UpToDown:
                            if (!(System.String.CompareOrdinal(targetValue, maxValue) < 0))
                            {
                                return false;
                            }
                            break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Casts FindForm's result to FormExBase; the messages, error provider and value storage
        /// used throughout the class come from this form, so these calls need the control to be on
        /// a FormExBase.
        /// </summary>
        private FormExBase MyForm()
        {
            return (FormExBase)this.FindForm();
        }

        /// <summary>
        /// Adds the message and refreshes the provider with every message collected in this check,
        /// as _errorInfo["\r\n"] returns them, using this control's ErrorProviderSetting.
        /// </summary>
        private void SetErrorItem(string errMsg)
        {
            _errorInfo.AddError(errMsg);
            this.MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], this.ErrorProviderSetting);
        }

        /// <summary>
        /// Sets the cursor on TopLevelControl, the window containing the control, so it shows
        /// across that window; EnterKeyWaitActionEnd undoes it from OnKeyPress's finally.
        /// </summary>
        private void EnterKeyWaitActionStart()
        {
            switch (EnterKeyWaitAction)
            {
                case EnterKeyWaitActions.WaitCursor:
                    this.TopLevelControl.Cursor = Cursors.WaitCursor;
                    break;
            }
        }

        private void EnterKeyWaitActionEnd()
        {
            switch (EnterKeyWaitAction)
            {
                case EnterKeyWaitActions.WaitCursor:
                    this.TopLevelControl.Cursor = Cursors.Default;
                    break;
            }
        }

        /// <summary>
        /// The automatic entry point for Enter, Tab and Validating: in NoCheck and UserCallOnly
        /// modes it reports success without checking, leaving ErrorCheck to explicit calls. On
        /// failure the text is selected so it can be retyped.
        /// </summary>
        private bool ErrorCheckByControl()
        {
            if (this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.NoCheck
                || this.ErrorSetting.RunErrorCheck == ControlErrorCheckMode.UserCallOnly)
            {
                return true;
            }

            if (this.ErrorCheck() == false)
            {
                SelectAll();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passed to the EasySearch window as a Func; it returns whatever a SemiAutoSearch handler
        /// left in Result.
        /// </summary>
        private IList SemiAutoSearchExcute(object paramEntity)
        {
            SemiAutoSearchEventArgs e = new SemiAutoSearchEventArgs(paramEntity);
            //★★★【　IControlSearch.SemiAutoSearch　】★★★
            if (SemiAutoSearchEvent != null)
            {
                SemiAutoSearchEvent(this, e);
            }

            return e.Result;
        }

        /// <summary>
        /// Turns the shown base.Text into the value Text returns: Numeric drops commas, PadZero
        /// pads digit-only text with zeros, ZipCode and the date formats return the formatted form,
        /// and UserFormat asks UserFormatGetText. Every read of Text runs this, so for UserFormat
        /// each read raises the event.
        /// </summary>
        private string AutoFormatGetText()
        {
            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return base.Text;
            }

            switch (IsAutoFormat)
            {
                case AutoFormatList.Numeric:
                    return base.Text.Replace(",", "");

                case AutoFormatList.PadZero:
                    if (SharedCheck.IsNumber(base.Text) == false)
                    {
                        return base.Text;
                    }
                    // Example: with MaxLength 5, shown "42" is returned as "00042"; text
                    // containing non-digits is returned as it is.
                    return base.Text.PadLeft(MaxLength, '0');

                case AutoFormatList.ZipCode:
                    return SharedFormat.ZipF(base.Text);

                case AutoFormatList.DateYYYYMMDD:
                    string sDateY8;

                    sDateY8 = base.Text;
                    // Shortcut: two digits keep today's year and month and supply the day; four
                    // digits keep today's year and supply month and day. The eight-character
                    // result then goes to DateYmdF.
                    if (sDateY8.Length == 2 || sDateY8.Length == 4)
                    {
                        if (this.IsShortCutInput)
                        {
                            sDateY8 = DateAndTime.Now.ToString("yyyyMMdd").Substring(0, 8 - sDateY8.Length) + sDateY8;
                        }
                    }
                    return SharedFormat.DateYmdF(sDateY8);

                case AutoFormatList.DateYYYYMM:
                    string sDateY6;

                    sDateY6 = base.Text;
                    // Two digits are taken as a month of the current year.
                    if (sDateY6.Length == 2 && this.IsShortCutInput)
                    {
                        sDateY6 = DateAndTime.Now.ToString("yyyy") + sDateY6;
                    }
                    return SharedFormat.DateYmF(sDateY6);

                case AutoFormatList.DateYYMMDD:
                    string sDate6;

                    sDate6 = base.Text;
                    if (sDate6.Length == 2 || sDate6.Length == 4)
                    {
                        if (this.IsShortCutInput)
                        {
                            // The same shortcut on yyMMdd: two digits supply the day, four supply
                            // month and day, and OriginalF lays the six characters into the
                            // @@/@@/@@ mask.
                            sDate6 = DateAndTime.Now.ToString("yyMMdd").Substring(0, 6 - sDate6.Length) + sDate6;
                        }
                    }
                    return SharedFormat.OriginalF(sDate6, "@@/@@/@@");

                case AutoFormatList.DateMMDD:
                    string sDate4;

                    sDate4 = base.Text;
                    if (sDate4.Length == 2 && this.IsShortCutInput)
                    {
                        // Two digits are taken as a day of the current month.
                        sDate4 = DateAndTime.Now.ToString("MM") + sDate4;
                    }
                    return SharedFormat.OriginalF(sDate4, "@@/@@");

                case AutoFormatList.UserFormat:
                    // Handlers start from base.Text in TextValue and may rewrite it; the getter
                    // returns TextValue after they run.
                    UserFormatGetTextEventArgs UserFormatGetTextEventArgs = new UserFormatGetTextEventArgs(base.Text);

                    if (this.UserFormatGetText != null)
                        this.UserFormatGetText(this, UserFormatGetTextEventArgs);

                    return UserFormatGetTextEventArgs.TextValue;

                default:
                    return base.Text;
            }
        }

        /// <summary>
        /// Converts a value assigned to Text into what base.Text should show; null becomes empty
        /// first. For the zip and date formats the result depends on focus: while this control is
        /// the form's active control the value is stored in edit form, otherwise in display form,
        /// matching what AutoFormatEnter and AutoFormatLeave would produce.
        /// </summary>
        private string AutoFormatSetText(string value)
        {
            if (value == null)
                value = "";

            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return value;
            }

            switch (IsAutoFormat)
            {
                case AutoFormatList.Numeric:
                    // Invalid input is stored unchanged; valid input is parsed with
                    // Convert.ToDecimal and formatted with thousands separators and
                    // MaxNumericSyosu fixed decimals, whatever the focus. For example, with
                    // MaxNumericSyosu 2, "1234.5" becomes "1,234.50". The IsNumeric call here
                    // passes true for the minus flag.
                    int maxSeisu = this.MaxLength;
                    if (this.MaxNumericSeisu != 0)
                    {
                        maxSeisu = this.MaxNumericSeisu;
                    }
                    if (SharedCheck.IsNumeric(value, true, maxSeisu, this.MaxNumericSyosu) == false)
                    {
                        return value;
                    }
                    string format = "#,##0";
                    if (MaxNumericSyosu > 0)
                    {
                        format = format + "." + "".PadLeft(MaxNumericSyosu, '0');
                    }
                    return Convert.ToDecimal(value).ToString(format);

                case AutoFormatList.PadZero:
                    if (SharedCheck.IsNumber(value) == false)
                    {
                        return value;
                    }
                    return value.PadLeft(MaxLength, '0');

                case AutoFormatList.ZipCode:
                    // No form, or a form with no active control, counts as not editing and gives
                    // the display form.
                    if (this.FindForm() != null)
                    {
                        if (this.FindForm().ActiveControl == null)
                        {
                            return SharedFormat.ZipF(value);
                        }
                        else if (FindForm().ActiveControl.Name == this.Name)
                        {
                            return SharedFormat.ZipUnF(value);
                        }
                        else
                        {
                            return SharedFormat.ZipF(value);
                        }
                    }
                    return SharedFormat.ZipF(value);

                case AutoFormatList.DateYYYYMMDD:
                    if (this.FindForm() != null)
                    {
                        if (FindForm().ActiveControl == null)
                        {
                            return SharedFormat.DateYmdF(value);
                        }
                        else if (FindForm().ActiveControl.Name == this.Name)
                        {
                            return SharedFormat.DateYmdUnF(value);
                        }
                        else
                        {
                            return SharedFormat.DateYmdF(value);
                        }
                    }
                    return SharedFormat.DateYmdF(value);

                case AutoFormatList.DateYYYYMM:
                    if (this.FindForm() != null)
                    {
                        if (FindForm().ActiveControl == null)
                        {
                            return SharedFormat.DateYmF(value);
                        }
                        else if (FindForm().ActiveControl.Name == this.Name)
                        {
                            return SharedFormat.DateYmUnF(value);
                        }
                        else
                        {
                            return SharedFormat.DateYmF(value);
                        }
                    }
                    return SharedFormat.DateYmF(value);

                case AutoFormatList.DateYYMMDD:
                    if (this.FindForm() != null)
                    {
                        if (FindForm().ActiveControl == null)
                        {
                            return SharedFormat.OriginalF(value, "@@/@@/@@");
                        }
                        else if (FindForm().ActiveControl.Name == this.Name)
                        {
                            // While editing, slashes are removed, the same result
                            // GetAutoFormatEnterValue gives on entry.
                            return value.Replace("/", "");
                        }
                        else
                        {
                            return SharedFormat.OriginalF(value, "@@/@@/@@");
                        }
                    }
                    return SharedFormat.OriginalF(value, "@@/@@/@@");

                case AutoFormatList.DateMMDD:
                    if (this.FindForm() != null)
                    {
                        if (FindForm().ActiveControl == null)
                        {
                            return SharedFormat.OriginalF(value, "@@/@@");
                        }
                        else if (FindForm().ActiveControl.Name == this.Name)
                        {
                            return value.Replace("/", "");
                        }
                        else
                        {
                            return SharedFormat.OriginalF(value, "@@/@@");
                        }
                    }
                    return SharedFormat.OriginalF(value, "@@/@@");

                // Two handlers run in turn: UserFormatEnter or UserFormatLeave converts the value
                // according to focus, then UserFormatSetText sees that result together with
                // whether this control was active, and its TextValue is what gets stored.
                case AutoFormatList.UserFormat:
                    string sTextBuf = "";
                    bool isActiveControl = false;

                    if (this.FindForm() != null)
                    {
                        if (FindForm().ActiveControl == null)
                        {
                            UserFormatLeaveEventArgs UserFormatLeaveEventArgs = new UserFormatLeaveEventArgs(value);

                            if (this.UserFormatLeave != null)
                                this.UserFormatLeave(this, UserFormatLeaveEventArgs);

                            sTextBuf = UserFormatLeaveEventArgs.TextValue;
                            isActiveControl = false;
                        }
                        else if (FindForm().ActiveControl.Name == this.Name)
                        {
                            UserFormatEnterEventArgs UserFormatEnterEventArgs = new UserFormatEnterEventArgs(value);

                            if (this.UserFormatEnter != null)
                                this.UserFormatEnter(this, UserFormatEnterEventArgs);

                            sTextBuf = UserFormatEnterEventArgs.TextValue;
                            isActiveControl = true;
                        }
                        else
                        {
                            UserFormatLeaveEventArgs UserFormatLeaveEventArgs = new UserFormatLeaveEventArgs(value);

                            if (this.UserFormatLeave != null)
                                this.UserFormatLeave(this, UserFormatLeaveEventArgs);

                            sTextBuf = UserFormatLeaveEventArgs.TextValue;
                            isActiveControl = false;
                        }
                    }
                    else
                    {
                        UserFormatLeaveEventArgs UserFormatLeaveEventArgs = new UserFormatLeaveEventArgs(value);

                        if (this.UserFormatLeave != null)
                            this.UserFormatLeave(this, UserFormatLeaveEventArgs);

                        sTextBuf = UserFormatLeaveEventArgs.TextValue;
                        isActiveControl = false;
                    }

                    UserFormatSetTextEventArgs UserFormatSetTextEventArgs = new UserFormatSetTextEventArgs(sTextBuf, isActiveControl);

                    if (this.UserFormatSetText != null)
                        this.UserFormatSetText(this, UserFormatSetTextEventArgs);

                    return UserFormatSetTextEventArgs.TextValue;

                default:
                    return value;
            }
        }

        /// <summary>
        /// Puts the shown text in edit form, writing base.Text only when it differs, then sets
        /// base.MaxLength to the edit length so typing is limited to the unformatted width. The
        /// limit goes through base, so _baseMaxLength keeps the configured value.
        /// </summary>
        private void AutoFormatEnter()
        {
            var str = this.GetAutoFormatEnterValue();
            if (base.Text != str)
            {
                base.Text = str;
            }
            var maxLen = this.GetEditMaxLength();

            if (maxLen != this.MaxLength)
            {
                base.MaxLength = maxLen;
            }
        }

        /// <summary>
        /// Turns the edit text into display form on focus loss and widens base.MaxLength to fit
        /// separators, for example 10 for yyyy/MM/dd and 8 for the zip format. Text that fails the
        /// Numeric or PadZero digit test keeps the limit set here or on entry and is left as typed.
        /// </summary>
        private void AutoFormatLeave()
        {
            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return;
            }

            switch (this.IsAutoFormat)
            {
                case AutoFormatList.Numeric:
                    // The limit is raised before the formatted text with separators is written
                    // back.
                    base.MaxLength = 1000;
                    int maxSeisu = this.MaxLength;
                    if (this.MaxNumericSeisu != 0)
                    {
                        maxSeisu = this.MaxNumericSeisu;
                    }
                    if (SharedCheck.IsNumeric(base.Text, true, maxSeisu, this.MaxNumericSyosu) == false)
                    {
                        return;
                    }
                    string format = "#,##0";
                    if (this.MaxNumericSyosu > 0)
                    {
                        format = format + "." + "".PadLeft(this.MaxNumericSyosu, '0');
                    }
                    // Assigns through Text, so AutoFormatSetText sees the already formatted string
                    // and either stores it unchanged or reformats it to the same result.
                    this.Text = Convert.ToDecimal(base.Text).ToString(format);
                    return;

                case AutoFormatList.PadZero:
                    if (SharedCheck.IsNumber(base.Text) == false)
                    {
                        return;
                    }
                    // Pads to base.MaxLength, which AutoFormatEnter set to MaxLength for PadZero;
                    // for example, "7" with a limit of 3 becomes "007".
                    base.Text = base.Text.PadLeft(base.MaxLength, '0');
                    return;

                case AutoFormatList.ZipCode:
                    base.MaxLength = 8;
                    base.Text = SharedFormat.ZipF(base.Text);
                    return;

                case AutoFormatList.DateYYYYMMDD:
                    base.MaxLength = 10;
                    var str = base.Text;
                    if (str.Length == 2 || str.Length == 4)
                    {
                        if (this.IsShortCutInput)
                        {
                            // The same date shortcut as in AutoFormatGetText, applied to the shown
                            // text so the completed date becomes visible on leave.
                            str = (DateAndTime.Now.ToString("yyyyMMdd").Substring(0, 8 - str.Length)) + str;
                        }
                    }
                    base.Text = SharedFormat.DateYmdF(str);
                    return;

                case AutoFormatList.DateYYYYMM:
                    base.MaxLength = 7;
                    var str1 = base.Text;

                    if (str1.Length == 2 && this.IsShortCutInput)
                    {
                        str1 = DateAndTime.Now.ToString("yyyy") + str1;
                    }
                    base.Text = SharedFormat.DateYmF(str1);
                    return;

                case AutoFormatList.DateYYMMDD:
                    {
                        base.MaxLength = 8;
                        var str2 = base.Text;
                        if (str2.Length == 2 || str2.Length == 4)
                        {
                            if (this.IsShortCutInput)
                            {
                                str2 = DateAndTime.Now.ToString("yyMMdd").Substring(0, 6 - str2.Length) + str2;
                            }
                        }
                        base.Text = SharedFormat.OriginalF(str2, "@@/@@/@@");
                        return;
                    }

                case AutoFormatList.DateMMDD:
                    {
                        base.MaxLength = 5;
                        var str3 = base.Text;

                        if (str3.Length == 2 && this.IsShortCutInput)
                        {
                            str3 = DateAndTime.Now.ToString("MM") + str3;
                        }
                        base.Text = SharedFormat.OriginalF(str3, "@@/@@");
                        return;
                    }

                case AutoFormatList.UserFormat:
                    // UserFormat gets the TextBox default limit of 32767 so any display form fits;
                    // UserFormatLeave's TextValue becomes the shown text.
                    base.MaxLength = 32767;
                    UserFormatLeaveEventArgs UserFormatLeaveEventArgs = new UserFormatLeaveEventArgs(base.Text);

                    if (this.UserFormatLeave != null)
                        this.UserFormatLeave(this, UserFormatLeaveEventArgs);

                    base.Text = UserFormatLeaveEventArgs.TextValue;
                    return;
            }
        }

        /// <summary>
        /// Produces the text to edit on entry: separators are removed, PadZero leading zeros are
        /// stripped, and UserFormat asks UserFormatEnter.
        /// </summary>
        private string GetAutoFormatEnterValue()
        {
            if (this.IsAutoFormat == AutoFormatList.None)
            {
                return base.Text;
            }

            switch (this.IsAutoFormat)
            {
                case AutoFormatList.Numeric:
                    return base.Text.Replace(",", "");

                case AutoFormatList.PadZero:
                    if (SharedCheck.IsNumber(base.Text) == false)
                    {
                        return base.Text;
                    }
                    if (base.Text.Length <= 1)
                    {
                        return base.Text;
                    }
                    // Zeros are trimmed from all but the last character, so an all-zero value
                    // keeps one digit. For example, "00420" becomes "420" and "000" becomes "0".
                    return base.Text.Substring(0,base.Text.Length - 1).TrimStart(new char [] {'0'}) + base.Text.Substring(base.Text.Length - 1);

                case AutoFormatList.ZipCode:
                    return SharedFormat.ZipUnF(base.Text);

                case AutoFormatList.DateYYYYMMDD:
                    return SharedFormat.DateYmdUnF(base.Text);

                case AutoFormatList.DateYYYYMM:
                    return SharedFormat.DateYmUnF(base.Text);

                case AutoFormatList.DateYYMMDD:
                    return base.Text.Replace("/", "");

                case AutoFormatList.DateMMDD:
                    return base.Text.Replace("/", "");

                case AutoFormatList.UserFormat:
                    // Handlers get the shown text in TextValue and return the edit form there.
                    UserFormatEnterEventArgs UserFormatEnterEventArgs = new UserFormatEnterEventArgs(base.Text);

                    if (this.UserFormatEnter != null)
                        this.UserFormatEnter(this, UserFormatEnterEventArgs);

                    return UserFormatEnterEventArgs.TextValue;

                default:
                    return base.Text;
            }
        }

        //最大桁数の調整処理(AutoFormatによって転換処理を行っている文字列が桁数が足りなくなる場合があるので調整を行う
        private int GetEditMaxLength()
        {
            // Returns the unformatted width each format allows while editing: 7 digits for the zip
            // format, 8, 6, 6 and 4 for the date formats, and MaxLength for PadZero and when no
            // format is set.
            switch (IsAutoFormat)
            {
                case AutoFormatList.Numeric:
                    // The edit length for Numeric counts the integer digits, the fraction digits,
                    // one character for "." when there are decimals, and one for "-" when
                    // negatives are allowed. For example, MaxNumericSeisu 5, MaxNumericSyosu 2 and
                    // IsNumericMinus give 5 + 2 + 1 + 1 = 9, which fits "-12345.67". Thousands
                    // separators are not counted because they are stripped on entry.
                    // When MaxNumericSeisu is 0, the current MaxLength stands for the integer digits,
                    // as in the format checks.
                    int maxLength = MaxNumericSeisu;
                    if (maxLength == 0)
                    {
                        maxLength = this.MaxLength;
                    }
                    maxLength = maxLength + MaxNumericSyosu;
                    if (this.MaxNumericSyosu >= 1)
                    {
                        maxLength = maxLength + 1;
                    }
                    if (IsNumericMinus)
                    {
                        maxLength = maxLength + 1;
                    }
                    return maxLength;
                case AutoFormatList.PadZero:
                    return this.MaxLength;
                case AutoFormatList.ZipCode:
                    return 7;
                case AutoFormatList.DateYYYYMMDD:
                    return 8;
                case AutoFormatList.DateYYYYMM:
                    return 6;
                case AutoFormatList.DateYYMMDD:
                    return 6;
                case AutoFormatList.DateMMDD:
                    return 4;
                case AutoFormatList.UserFormat:
                    // UserFormat uses the limit last set through this class, since AutoFormatLeave
                    // overwrites base.MaxLength with 32767; zero means none was set there and
                    // falls back to the current MaxLength.
                    int m = this._baseMaxLength;
                    if (m == 0)
                    {
                        m = this.MaxLength;
                    }
                    return m;
                default:
                    return this.MaxLength;
            }
        }
        #endregion
        #endregion
    }
}
