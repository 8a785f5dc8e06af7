/*
 * Defines a DataGridView text-box column that carries extra per-column settings for input,
 * checking, layout and lookup, and that runs a lookup on request. The many properties only store
 * values: Clone copies them onto a new column, and the owning grid and form, cast to
 * DataGridViewExBase and FormExBase, read them elsewhere. ControlSearchExcute picks its path by
 * ControlSearchMode: a simple lookup window, a calendar, or a grid event that lets the host supply
 * the value. Each path writes the chosen value into the current row's bound property through the
 * BindingSource. It then re-runs the cell's error check and reopens the cell for editing.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Exceptions;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// The toolbox shows the stock text-box column image for this type.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridViewTextBoxColumn))]
    public class DataGridViewTextBoxColumnExBase : DataGridViewTextBoxColumn, IInputGridColumn, IGridItemLink, IDeleteEmptyRows, IControlSearch
    {
        /// <summary>
        /// Backing delegate for the explicit ControlSearching event below; it is private, so
        /// subscribers can attach only through an IControlSearch reference.
        /// </summary>
        private event IControlSearch.ControlSearchingEventHandler ControlSearchingEvent;

        /// <summary>
        /// Explicit interface event: it is reachable only when the column is typed as
        /// IControlSearch. Its add and remove accessors update the backing delegate without taking
        /// a lock.
        /// </summary>
        event IControlSearch.ControlSearchingEventHandler IControlSearch.ControlSearching
        {
            add
            {
                // Lock-free subscribe: read the current list, build a combined list, and store it
                // only if the field still holds what was read. If CompareExchange returns a
                // different list, another thread changed it first, so the loop retries from that
                // newer list and no concurrent subscription is lost.
                IControlSearch.ControlSearchingEventHandler controlSearchingEventHandler = this.ControlSearchingEvent;
                IControlSearch.ControlSearchingEventHandler controlSearchingEventHandler2;
                do
                {
                    controlSearchingEventHandler2 = controlSearchingEventHandler;
                    IControlSearch.ControlSearchingEventHandler value2 = (IControlSearch.ControlSearchingEventHandler)Delegate.Combine(controlSearchingEventHandler2, value);
                    controlSearchingEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.ControlSearchingEventHandler>(ref this.ControlSearchingEvent, value2, controlSearchingEventHandler2);
                }
                while (controlSearchingEventHandler != controlSearchingEventHandler2);
            }
            remove
            {
                // Same compare-and-swap retry as add, but with Delegate.Remove. Removing a handler
                // that is not subscribed leaves the list unchanged, and removing the last handler
                // leaves the field null.
                IControlSearch.ControlSearchingEventHandler controlSearchingEventHandler = this.ControlSearchingEvent;
                IControlSearch.ControlSearchingEventHandler controlSearchingEventHandler2;
                do
                {
                    controlSearchingEventHandler2 = controlSearchingEventHandler;
                    IControlSearch.ControlSearchingEventHandler value2 = (IControlSearch.ControlSearchingEventHandler)Delegate.Remove(controlSearchingEventHandler2, value);
                    controlSearchingEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.ControlSearchingEventHandler>(ref this.ControlSearchingEvent, value2, controlSearchingEventHandler2);
                }
                while (controlSearchingEventHandler != controlSearchingEventHandler2);
            }
        }

        /// <summary>
        /// Backing delegate for the explicit ControlSearched event; like the others, it is private
        /// and reachable only through IControlSearch.
        /// </summary>
        private event IControlSearch.ControlSearchedEventHandler ControlSearchedEvent;

        /// <summary>
        /// Subscription uses the same compare-and-swap retry loop as ControlSearching, so
        /// concurrent add and remove calls do not overwrite each other.
        /// </summary>
        event IControlSearch.ControlSearchedEventHandler IControlSearch.ControlSearched
        {
            add
            {
                IControlSearch.ControlSearchedEventHandler controlSearchedEventHandler = this.ControlSearchedEvent;
                IControlSearch.ControlSearchedEventHandler controlSearchedEventHandler2;
                do
                {
                    controlSearchedEventHandler2 = controlSearchedEventHandler;
                    IControlSearch.ControlSearchedEventHandler value2 = (IControlSearch.ControlSearchedEventHandler)Delegate.Combine(controlSearchedEventHandler2, value);
                    controlSearchedEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.ControlSearchedEventHandler>(ref this.ControlSearchedEvent, value2, controlSearchedEventHandler2);
                }
                while (controlSearchedEventHandler != controlSearchedEventHandler2);
            }
            remove
            {
                IControlSearch.ControlSearchedEventHandler controlSearchedEventHandler = this.ControlSearchedEvent;
                IControlSearch.ControlSearchedEventHandler controlSearchedEventHandler2;
                do
                {
                    controlSearchedEventHandler2 = controlSearchedEventHandler;
                    IControlSearch.ControlSearchedEventHandler value2 = (IControlSearch.ControlSearchedEventHandler)Delegate.Remove(controlSearchedEventHandler2, value);
                    controlSearchedEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.ControlSearchedEventHandler>(ref this.ControlSearchedEvent, value2, controlSearchedEventHandler2);
                }
                while (controlSearchedEventHandler != controlSearchedEventHandler2);
            }
        }

        /// <summary>
        /// Backing delegate for the explicit UserControlSearch event.
        /// </summary>
        private event IControlSearch.UserControlSearchEventHandler UserControlSearchEvent;

        /// <summary>
        /// Accessors follow the same lock-free retry pattern as the two events above.
        /// </summary>
        event IControlSearch.UserControlSearchEventHandler IControlSearch.UserControlSearch
        {
            add
            {
                IControlSearch.UserControlSearchEventHandler userControlSearchEventHandler = this.UserControlSearchEvent;
                IControlSearch.UserControlSearchEventHandler userControlSearchEventHandler2;
                do
                {
                    userControlSearchEventHandler2 = userControlSearchEventHandler;
                    IControlSearch.UserControlSearchEventHandler value2 = (IControlSearch.UserControlSearchEventHandler)Delegate.Combine(userControlSearchEventHandler2, value);
                    userControlSearchEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.UserControlSearchEventHandler>(ref this.UserControlSearchEvent, value2, userControlSearchEventHandler2);
                }
                while (userControlSearchEventHandler != userControlSearchEventHandler2);
            }
            remove
            {
                IControlSearch.UserControlSearchEventHandler userControlSearchEventHandler = this.UserControlSearchEvent;
                IControlSearch.UserControlSearchEventHandler userControlSearchEventHandler2;
                do
                {
                    userControlSearchEventHandler2 = userControlSearchEventHandler;
                    IControlSearch.UserControlSearchEventHandler value2 = (IControlSearch.UserControlSearchEventHandler)Delegate.Remove(userControlSearchEventHandler2, value);
                    userControlSearchEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.UserControlSearchEventHandler>(ref this.UserControlSearchEvent, value2, userControlSearchEventHandler2);
                }
                while (userControlSearchEventHandler != userControlSearchEventHandler2);
            }
        }

        /// <summary>
        /// Backing delegate for the explicit SemiAutoSearch event.
        /// </summary>
        private event IControlSearch.SemiAutoSearchEventHandler SemiAutoSearchEvent;

        /// <summary>
        /// Accessors follow the same lock-free retry pattern as the other three IControlSearch
        /// events.
        /// </summary>
        event IControlSearch.SemiAutoSearchEventHandler IControlSearch.SemiAutoSearch
        {
            add
            {
                IControlSearch.SemiAutoSearchEventHandler semiAutoSearchEventHandler = this.SemiAutoSearchEvent;
                IControlSearch.SemiAutoSearchEventHandler semiAutoSearchEventHandler2;
                do
                {
                    semiAutoSearchEventHandler2 = semiAutoSearchEventHandler;
                    IControlSearch.SemiAutoSearchEventHandler value2 = (IControlSearch.SemiAutoSearchEventHandler)Delegate.Combine(semiAutoSearchEventHandler2, value);
                    semiAutoSearchEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.SemiAutoSearchEventHandler>(ref this.SemiAutoSearchEvent, value2, semiAutoSearchEventHandler2);
                }
                while (semiAutoSearchEventHandler != semiAutoSearchEventHandler2);
            }
            remove
            {
                IControlSearch.SemiAutoSearchEventHandler semiAutoSearchEventHandler = this.SemiAutoSearchEvent;
                IControlSearch.SemiAutoSearchEventHandler semiAutoSearchEventHandler2;
                do
                {
                    semiAutoSearchEventHandler2 = semiAutoSearchEventHandler;
                    IControlSearch.SemiAutoSearchEventHandler value2 = (IControlSearch.SemiAutoSearchEventHandler)Delegate.Remove(semiAutoSearchEventHandler2, value);
                    semiAutoSearchEventHandler = System.Threading.Interlocked.CompareExchange<IControlSearch.SemiAutoSearchEventHandler>(ref this.SemiAutoSearchEvent, value2, semiAutoSearchEventHandler2);
                }
                while (semiAutoSearchEventHandler != semiAutoSearchEventHandler2);
            }
        }

        /// <summary>
        /// For most fields below, the constructor value equals the DefaultValue attribute on the
        /// matching property. The designer writes a property into generated code only when its
        /// value differs from that attribute, so keep the two in step when a default changes.
        /// </summary>
        private bool _isMaxLengthSJis;

        private bool _isAutoCast;

        /// <summary>
        /// Not assigned in the constructor, so it starts at enum value zero. That is
        /// ImeMode.NoControl, which matches the property's DefaultValue.
        /// </summary>
        private ImeMode _imeMode;

        private DataGridViewTextBoxColumnExBase.AutoFormatList _isAutoFormat;

        /// <summary>
        /// An empty string means no linked combo column; IsMustLinkExcute tests exactly that.
        /// </summary>
        private string _linkComboColumnName;

        private bool _cellTabStop;

        private bool _isAutoLink;

        /// <summary>
        /// Works with _isJudgeDeleteEmptyValue to decide what IsEmptyValue reports for this column.
        /// </summary>
        private bool _isJudgeDeleteEmptyRows;

        private string _isJudgeDeleteEmptyValue;

        private int _minInputLength;

        private bool _isMaxLengthAutoMove;

        private bool _isShortCutInput;

        private DataGridViewTextBoxColumnExBase.ErrorCheckTypeList _errorCheckType;

        private bool _isNumericMinus;

        private int _maxNumericSeisu;

        private int _maxNumericSyosu;

        private bool _isMustInput;

        private string _rangeMinValue;

        private string _rangeMaxValue;

        private DataGridViewTextBoxColumnExBase.RangeCheckTypeList _rangeCheckType;

        private bool _isUniqueInput;

        private DataGridViewContentAlignment _alignmentHead;

        private DataGridViewContentAlignment _alignmentRows;

        private DataGridViewColumnShowSearchIcon _showSearchIcon;

        /// <summary>
        /// Chooses the branch ControlSearchExcute takes. The constructor sets None, and with None
        /// ControlSearchExcute throws until a mode is set.
        /// </summary>
        private ControlSearchModeList _controlSearchMode;

        /// <summary>
        /// Created in the constructor and handed by reference to clones. EasySearchWindow receives
        /// this same object, and the search result is read back from it.
        /// </summary>
        private EasySearchWindowParams _easySearchParams;

        [Browsable(true)]
        [DefaultValue(true)]
        [Description("MaxLengthの制御をShift_JISとする場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsMaxLengthSJis
        {
            get
            {
                return this._isMaxLengthSJis;
            }
            set
            {
                this._isMaxLengthSJis = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("エラーチェックの動作種別で[ 半角、大／小文字 ]の制約があれば自動変換を行う場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsAutoCast
        {
            get
            {
                return this._isAutoCast;
            }
            set
            {
                this._isAutoCast = value;
            }
        }

        /// <summary>
        /// Declared on this column and backed by its own field; nothing in this class reads the
        /// value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(ImeMode), "NoControl")]
        [Description("IMEモードを設定してください。")]
        [Category("Extend - 動作")]
        public ImeMode ImeMode
        {
            get
            {
                return this._imeMode;
            }
            set
            {
                this._imeMode = value;
            }
        }

        /// <summary>
        /// Only stored here. Clone copies it, and AutoFormatList lists the choices.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(DataGridViewTextBoxColumnExBase.AutoFormatList), "None")]
        [Description("設定した内容で自動的に書式を変換して表示内容を取得／設定します。")]
        [Category("Extend - 動作")]
        public DataGridViewTextBoxColumnExBase.AutoFormatList IsAutoFormat
        {
            get
            {
                return this._isAutoFormat;
            }
            set
            {
                this._isAutoFormat = value;
            }
        }

        /// <summary>
        /// Any non-empty text makes IsMustLinkExcute return true, even a name that matches no
        /// column; this class never looks the column up.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("このセルに入力された内容に連動するコンボスタイルが設定されている列の名前を取得／設定します。")]
        [Category("Extend - 動作")]
        public string LinkComboColumnName
        {
            get
            {
                return this._linkComboColumnName;
            }
            set
            {
                this._linkComboColumnName = value;
            }
        }

        /// <summary>
        /// Plain stored flag. The setter is declared before the getter, which has no effect on
        /// behaviour.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Enterキー押下時のセルTabStop情報を設定します。")]
        [Category("Extend - 動作")]
        public bool CellTabStop
        {
            set
            {
                this._cellTabStop = value;
            }
            get
            {
                return this._cellTabStop;
            }
        }

        /// <summary>
        /// Stored flag; nothing in this class acts on it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("データソースの変更時なども自動的に連動処理を実行するかを取得／設定します。")]
        [Category("Extend - 動作")]
        public bool IsAutoLink
        {
            get
            {
                return this._isAutoLink;
            }
            set
            {
                this._isAutoLink = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [Description("自動行削除の判定値とする場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsJudgeDeleteEmptyRows
        {
            get
            {
                return this._isJudgeDeleteEmptyRows;
            }
            set
            {
                this._isJudgeDeleteEmptyRows = value;
            }
        }

        /// <summary>
        /// IsEmptyValue compares this ordinally against value.ToString(). So "0" and "0.0" are
        /// different values, and letter case matters.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("自動行削除で未入力と判断される値を設定してください。")]
        [Category("Extend - 動作")]
        public string IsJudgeDeleteEmptyValue
        {
            get
            {
                return this._isJudgeDeleteEmptyValue;
            }
            set
            {
                this._isJudgeDeleteEmptyValue = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        [Description("最小入力桁数を設定します。")]
        [Category("Extend - 動作")]
        public int MinInputLength
        {
            get
            {
                return this._minInputLength;
            }
            set
            {
                this._minInputLength = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("最大桁数が入力された場合に自動的に移動する場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsMaxLengthAutoMove
        {
            get
            {
                return this._isMaxLengthAutoMove;
            }
            set
            {
                this._isMaxLengthAutoMove = value;
            }
        }

        /// <summary>
        /// Stored only; this class applies no shortcut input itself.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("IsAutoFormatプロパティが指定されている場合にショートカット入力をサポートする場合はTrueを設定してください。現在は、日付のショートカット入力のみ対応しており、ローカル日付を使用して01や0201と入力すると20090201などと入力可能になります。")]
        [Category("Extend - 動作")]
        public bool IsShortCutInput
        {
            get
            {
                return this._isShortCutInput;
            }
            set
            {
                this._isShortCutInput = value;
            }
        }

        /// <summary>
        /// Selects one of the ErrorCheckTypeList kinds. The check is carried out by the grid's
        /// ErrorCheckCell, which ControlSearchExcute calls after writing a lookup result.
        /// </summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(typeof(DataGridViewTextBoxColumnExBase.ErrorCheckTypeList), "None")]
        [Description("エラーチェックの動作を設定します。設定値の詳しい内容は、[ Norroto.ElriZa.Core.Forms.DataGridViewColumn.DataGridViewTextBoxColumnExBase.ErrorCheckTypeList ]を参照してください。")]
        [Browsable(true)]
        public DataGridViewTextBoxColumnExBase.ErrorCheckTypeList ErrorCheckType
        {
            get
            {
                return this._errorCheckType;
            }
            set
            {
                this._errorCheckType = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("エラーチェックでNumericが選択されている場合にマイナスを許可する場合はTrueを設定します。")]
        [Category("Extend - エラーチェック")]
        public bool IsNumericMinus
        {
            get
            {
                return this._isNumericMinus;
            }
            set
            {
                this._isNumericMinus = value;
            }
        }

        [Description("エラーチェックでNumericが選択されている場合の許容される整数部の桁数を設定します。")]
        [Browsable(true)]
        [Category("Extend - エラーチェック")]
        [DefaultValue(0)]
        public int MaxNumericSeisu
        {
            get
            {
                return this._maxNumericSeisu;
            }
            set
            {
                this._maxNumericSeisu = value;
            }
        }

        [Description("エラーチェックでNumericが選択されている場合の許容される小数部の桁数を設定します。")]
        [DefaultValue(0)]
        [Category("Extend - エラーチェック")]
        [Browsable(true)]
        public int MaxNumericSyosu
        {
            get
            {
                return this._maxNumericSyosu;
            }
            set
            {
                this._maxNumericSyosu = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("必須入力チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。")]
        [Category("Extend - エラーチェック")]
        public bool IsMustInput
        {
            get
            {
                return this._isMustInput;
            }
            set
            {
                this._isMustInput = value;
            }
        }

        /// <summary>
        /// Kept as text whatever ErrorCheckType is set to; the constructor sets an empty string.
        /// </summary>
        [Description("入力可能な最小値を設定します。未入力の場合は最小値なしとみなします。また、[ ErrorCheckType = Numeric ]とされている場合は数値として比較を行います。")]
        [Category("Extend - エラーチェック")]
        [Browsable(true)]
        [DefaultValue("")]
        public string RangeMinValue
        {
            get
            {
                return this._rangeMinValue;
            }
            set
            {
                this._rangeMinValue = value;
            }
        }

        [DefaultValue("")]
        [Description("入力可能な最大値を設定します。未入力の場合は最大値なしとみなします。また、[ ErrorCheckType = Numeric ]とされている場合は数値として比較を行います。")]
        [Category("Extend - エラーチェック")]
        [Browsable(true)]
        public string RangeMaxValue
        {
            get
            {
                return this._rangeMaxValue;
            }
            set
            {
                this._rangeMaxValue = value;
            }
        }

        [Description("範囲チェックの種別を設定します(以上、以下など)。")]
        [Category("Extend - エラーチェック")]
        [DefaultValue(typeof(DataGridViewTextBoxColumnExBase.RangeCheckTypeList), "OverToUnder")]
        [Browsable(true)]
        public DataGridViewTextBoxColumnExBase.RangeCheckTypeList RangeCheckType
        {
            get
            {
                return this._rangeCheckType;
            }
            set
            {
                this._rangeCheckType = value;
            }
        }

        /// <summary>
        /// Stored only; the uniqueness comparison is not made in this class.
        /// </summary>
        [Category("Extend - エラーチェック")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("ユニークな値の入力を行うか設定します。Trueを設定するとこの列で何か入力があり、その入力が他の行で入力された値と同じならエラーとします。また、このエラーチェックはユーザーが入力したタイミングだけでチェックを行うので[ DataGrivView.IsDupeInput ]プロパティで同様のチェックを設定する必要があります。")]
        public bool IsUniqueInput
        {
            get
            {
                return this._isUniqueInput;
            }
            set
            {
                this._isUniqueInput = value;
            }
        }

        /// <summary>
        /// NotSet is the constructor value; this class does not apply the alignment itself.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(DataGridViewContentAlignment), "NotSet")]
        [Description("ヘッダの表示位置を設定します。")]
        [Category("Extend - 表示")]
        public DataGridViewContentAlignment AlignmentHead
        {
            get
            {
                return this._alignmentHead;
            }
            set
            {
                this._alignmentHead = value;
            }
        }

        [Browsable(true)]
        [Category("Extend - 表示")]
        [DefaultValue(typeof(DataGridViewContentAlignment), "NotSet")]
        [Description("ヘッダ以外の表示位置を設定します。")]
        public DataGridViewContentAlignment AlignmentRows
        {
            get
            {
                return this._alignmentRows;
            }
            set
            {
                this._alignmentRows = value;
            }
        }

        /// <summary>
        /// Stored only; the constructor sets Auto.
        /// </summary>
        [Category("Extend - 表示")]
        [Browsable(true)]
        [Description("検索アイコンの表示方法を設定します。")]
        [DefaultValue(typeof(DataGridViewColumnShowSearchIcon), "Auto")]
        public DataGridViewColumnShowSearchIcon ShowSearchIcon
        {
            get
            {
                return this._showSearchIcon;
            }
            set
            {
                this._showSearchIcon = value;
            }
        }

        /// <summary>
        /// Read on every ControlSearchExcute call, so a change takes effect on the next lookup. Any
        /// value other than EasySearch, CalendarSearch or UserSearch makes that call throw.
        /// </summary>
        [DefaultValue(typeof(ControlSearchModeList), "None")]
        [Category("Extend - 検索")]
        [Description("検索動作モードを取得／設定します。")]
        [Browsable(true)]
        public ControlSearchModeList ControlSearchMode
        {
            get
            {
                return this._controlSearchMode;
            }
            set
            {
                this._controlSearchMode = value;
            }
        }

        /// <summary>
        /// Get-only: callers change settings inside the object rather than replace it. Content
        /// serialization makes the designer write those inner settings into form code instead of
        /// assigning a new instance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Extend - 検索")]
        [Browsable(true)]
        [Description("検索画面とのやり取りに使用するパラメータを設定してください。")]
        public EasySearchWindowParams EasySearchParams
        {
            get
            {
                return this._easySearchParams;
            }
        }

        /// <summary>
        /// Write-only, protected and hidden from the property grid. Apart from the constructor, it
        /// is the only way to swap the parameter object, and Clone uses it to give the clone the
        /// same instance.
        /// </summary>
        [Browsable(false)]
        protected EasySearchWindowParams SetEasySearchParams
        {
            set
            {
                this._easySearchParams = value;
            }
        }

        /// <summary>
        /// Sets every default explicitly and creates a fresh EasySearchWindowParams, so columns
        /// built separately start with their own search state.
        /// </summary>
        public DataGridViewTextBoxColumnExBase()
        {
            this._isMaxLengthSJis = true;
            this._isAutoCast = false;
            this._isAutoFormat = DataGridViewTextBoxColumnExBase.AutoFormatList.None;
            this._linkComboColumnName = "";
            this._cellTabStop = true;
            this._isAutoLink = false;
            this._isJudgeDeleteEmptyRows = true;
            this._isJudgeDeleteEmptyValue = "";
            this._minInputLength = 0;
            this._isMaxLengthAutoMove = false;
            this._isShortCutInput = true;
            this._errorCheckType = DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.None;
            this._isNumericMinus = false;
            this._maxNumericSeisu = 0;
            this._maxNumericSyosu = 0;
            this._isMustInput = false;
            this._rangeMinValue = "";
            this._rangeMaxValue = "";
            this._rangeCheckType = DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder;
            this._isUniqueInput = false;
            this._alignmentHead = DataGridViewContentAlignment.NotSet;
            this._alignmentRows = DataGridViewContentAlignment.NotSet;
            this._showSearchIcon = DataGridViewColumnShowSearchIcon.Auto;
            this._controlSearchMode = ControlSearchModeList.None;
            this._easySearchParams = new EasySearchWindowParams();
        }

        /// <summary>
        /// Empty hook that derived columns can override to attach behaviour to the search icon
        /// label; the base ignores the label.
        /// </summary>
        protected internal virtual void SearchIconClickAddHandler(LabelExBase ctl)
        {
        }

        /// <summary>
        /// The explicit interface member forwards to the virtual hook, so an override in a derived
        /// column runs even when called through IControlSearch.
        /// </summary>
        void IControlSearch.SearchIconClickAddHandler(LabelExBase ctl)
        {
            this.SearchIconClickAddHandler(ctl);
        }

        /// <summary>
        /// True when a linked combo column name is set. Operators.CompareString with binary
        /// comparison treats null as an empty string, so null and "" both give false, while " "
        /// gives true.
        /// </summary>
        public bool IsMustLinkExcute()
        {
            return Operators.CompareString(this._linkComboColumnName, "", false) != 0;
        }

        /// <summary>
        /// Reports whether a cell value counts as empty for automatic row deletion. When
        /// IsJudgeDeleteEmptyRows is false it answers true, so this column does not count against
        /// the row being empty. Otherwise it compares the value's text ordinally with
        /// IsJudgeDeleteEmptyValue.
        /// </summary>
        public bool IsEmptyValue(object value)
        {
            bool result;
            if (!this.IsJudgeDeleteEmptyRows)
            {
                result = true;
            }
            else
            {
                // null becomes "". With the default empty value "", a null or blank cell is empty.
                // A cell holding 0 gives "0" and is not empty, unless IsJudgeDeleteEmptyValue is
                // "0".
                string text = "";
                if (value != null)
                {
                    text = value.ToString();
                }
                result = (Operators.CompareString(text, this.IsJudgeDeleteEmptyValue, false) == 0);
            }
            return result;
        }

        /// <summary>
        /// Runs the lookup chosen by ControlSearchMode on the grid's current cell. It requires the
        /// column to sit in a DataGridViewExBase hosted on a FormExBase; either cast throws
        /// otherwise. The settings made before the switch are undone in the outer finally, even
        /// when a branch returns early or throws.
        /// </summary>
        public void ControlSearchExcute()
        {
            DataGridViewExBase dataGridViewExBase = (DataGridViewExBase)this.DataGridView;
            FormExBase formExBase = (FormExBase)dataGridViewExBase.FindForm();
            // Commits any edit in progress before a dialog opens, so the cell's editor is closed
            // while values are written through the data source.
            if (dataGridViewExBase.CurrentCell != null && dataGridViewExBase.CurrentCell.IsInEditMode)
            {
                dataGridViewExBase.EndEdit();
            }
            try
            {
                // The wait cursor and the two grid and form flags stay set for the whole lookup.
                // They are reset in the outer finally, whichever branch runs.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                dataGridViewExBase.CellEnterForceNoEdit = true;
                formExBase.SuspendEnterErrorToolTip = true;
                switch (this._controlSearchMode)
                {
                    case ControlSearchModeList.EasySearch:
                        {
                            // ColumnControlSearching handlers run before the window is built. They
                            // receive this column, so they can still adjust its EasySearchParams.
                            ColumnControlSearchingEventArgs e = new ColumnControlSearchingEventArgs(this);
                            dataGridViewExBase.OnColumnControlSearching(e);
                            EasySearchWindow easySearchWindow = new EasySearchWindow();
                            try
                            {
                                // The window gets the shared parameter object, whose
                                // IsSearchCancel and ResultSelectValue are read after it closes.
                                // It also gets the semi-auto callback, which routes its row
                                // requests to the grid's ColumnSemiAutoSearch handlers.
                                easySearchWindow.EsParams = this._easySearchParams;
                                easySearchWindow.SemiAutoSearchExcute = new System.Func<object ,System.Collections.IList >(this.SemiAutoSearchExcute);
                                formExBase.ErrorPopupHide();
                                // Modal call owned by the grid's form: execution waits here until
                                // the window closes.
                                easySearchWindow.ShowDialog(this.DataGridView.FindForm());
                                // A cancelled lookup writes nothing and still passes through both
                                // finally blocks on the way out.
                                if (!this._easySearchParams.IsSearchCancel)
                                {
                                    // The target property comes from the column at the current
                                    // cell's index, through its DataPropertyName, and not from
                                    // this column object.
                                    System.Drawing.Point currentCellAddress = dataGridViewExBase.CurrentCellAddress;
                                    System.Windows.Forms.DataGridViewColumn dataGridViewColumn = dataGridViewExBase.Columns[currentCellAddress.X];
                                    if (!(dataGridViewExBase.DataSource is System.Windows.Forms.BindingSource))
                                    {
                                        throw new BaseException("簡易検索ではDataGridView.DataSourceにBindingSourceを設定する必要があります", false);
                                    }
                                    System.Windows.Forms.BindingSource bindingSource = (System.Windows.Forms.BindingSource)dataGridViewExBase.DataSource;
                                    // The current row is the grid's new-input placeholder. The
                                    // last binding-source item is removed, then a fresh item is
                                    // added with the value set and committed. The finally turns
                                    // AllowUserToAddRows back on, which is correct because this
                                    // branch runs only when it was on.
                                    if (dataGridViewExBase.CurrentRow.IsNewRow && dataGridViewExBase.AllowUserToAddRows)
                                    {
                                        try
                                        {
                                            dataGridViewExBase.AllowUserToAddRows = false;
                                            bindingSource.RemoveAt(bindingSource.Count - 1);
                                            SharedReflection.SetProperty(bindingSource.AddNew(), dataGridViewColumn.DataPropertyName, this._easySearchParams.ResultSelectValue);
                                            bindingSource.EndEdit();
                                            dataGridViewExBase.EndEdit();
                                            // Runs the grid's default-value step for the row
                                            // index, then makes the same address current again.
                                            // For example, cell (2, 5) is current again before
                                            // errors are checked.
                                            dataGridViewExBase.OnDefaultValuesNeededForce(currentCellAddress.Y);
                                            dataGridViewExBase.CurrentCell = dataGridViewExBase[currentCellAddress.X, currentCellAddress.Y];
                                        }
                                        finally
                                        {
                                            dataGridViewExBase.AllowUserToAddRows = true;
                                            formExBase.SuspendEnterErrorToolTip = false;
                                        }
                                    }
                                    else
                                    {
                                        // Existing row: the value goes straight onto the binding
                                        // source's current item and is committed through the
                                        // source and then the grid.
                                        SharedReflection.SetProperty(bindingSource.Current, dataGridViewColumn.DataPropertyName, this._easySearchParams.ResultSelectValue);
                                        bindingSource.EndEdit();
                                        dataGridViewExBase.EndEdit();
                                    }
                                    // The same steps follow every successful lookup. The error
                                    // popup and the cell's old error are cleared, the cell is
                                    // re-checked with its new value, and CellUserEditError is
                                    // raised if the check fails.
                                    formExBase.SuspendEnterErrorToolTip = false;
                                    formExBase.ErrorPopupHide();
                                    dataGridViewExBase.ErrorClearCell(dataGridViewExBase.CurrentCell);
                                    if (!dataGridViewExBase.ErrorCheckCell(dataGridViewExBase.CurrentCellAddress.X, dataGridViewExBase.CurrentCellAddress.Y, true))
                                    {
                                        CellUserEditErrorEventArgs e2 = new CellUserEditErrorEventArgs(dataGridViewExBase.CurrentCell);
                                        dataGridViewExBase.OnCellUserEditError(e2);
                                    }
                                    // ColumnControlSearched handlers get this column and the
                                    // params holding the chosen value. BeginEdit(true) then
                                    // reopens the cell with its text selected.
                                    ColumnControlSearchedEventArgs e3 = new ColumnControlSearchedEventArgs(this, this._easySearchParams);
                                    dataGridViewExBase.OnColumnControlSearched(e3);
                                    dataGridViewExBase.BeginEdit(true);
                                }
                                // Returning inside the try skips the UserSearch steps after the
                                // switch. The inner finally disposes the window, and the outer
                                // finally restores the cursor and flags.
                                return;
                            }
                            finally
                            {
                                if (easySearchWindow != null)
                                {
                                    easySearchWindow.Dispose();
                                }
                            }
                        }
                    case ControlSearchModeList.CalendarSearch:
                        {
                            // Same ColumnControlSearching notice as the EasySearch branch, raised
                            // before the calendar is created.
                            ColumnControlSearchingEventArgs e4 = new ColumnControlSearchingEventArgs(this);
                            dataGridViewExBase.OnColumnControlSearching(e4);
                            CalendarWindow calendarWindow = new CalendarWindow();
                            try
                            {
                                // Address, column and data source are read before the dialog
                                // opens, and the write-back after it uses them.
                                System.Drawing.Point currentCellAddress2 = dataGridViewExBase.CurrentCellAddress;
                                System.Windows.Forms.DataGridViewColumn dataGridViewColumn2 = dataGridViewExBase.Columns[currentCellAddress2.X];
                                System.Windows.Forms.BindingSource bindingSource2 = (System.Windows.Forms.BindingSource)dataGridViewExBase.DataSource;
                                // Only an existing row seeds the calendar; for the placeholder
                                // row, InitDateToDate is not set. Slashes are stripped first, so
                                // "2009/02/01" reaches SharedFormat.DateYmdF as "20090201". If its
                                // result does not parse as a date, InitDateToDate is left alone.
                                if (!dataGridViewExBase.CurrentRow.IsNewRow || !dataGridViewExBase.AllowUserToAddRows)
                                {
                                    if (dataGridViewExBase.CurrentCell.Value != null)
                                    {
                                        string s = SharedFormat.DateYmdF(dataGridViewExBase.CurrentCell.Value.ToString().Replace("/", ""));
                                        DateTime dateTime;
                                        if (DateTime.TryParse(s, out dateTime))
                                        {
                                            calendarWindow.InitDateToDate = dateTime;
                                        }
                                    }
                                }
                                formExBase.ErrorPopupHide();
                                calendarWindow.ShowDialog(this.DataGridView.FindForm());
                                // IsDateSelect false means the calendar closed without a pick, so
                                // nothing is written.
                                if (calendarWindow.IsDateSelect)
                                {
                                    // The same replace-the-placeholder steps as EasySearch.
                                    if (dataGridViewExBase.CurrentRow.IsNewRow && dataGridViewExBase.AllowUserToAddRows)
                                    {
                                        try
                                        {
                                            dataGridViewExBase.AllowUserToAddRows = false;
                                            bindingSource2.RemoveAt(bindingSource2.Count - 1);
                                            // The row receives the calendar's text form of the
                                            // date, SelectDateToString, not a DateTime.
                                            SharedReflection.SetProperty(bindingSource2.AddNew(), dataGridViewColumn2.DataPropertyName, calendarWindow.SelectDateToString);
                                            bindingSource2.EndEdit();
                                            dataGridViewExBase.EndEdit();
                                            dataGridViewExBase.OnDefaultValuesNeededForce(currentCellAddress2.Y);
                                            dataGridViewExBase.CurrentCell = dataGridViewExBase[currentCellAddress2.X, currentCellAddress2.Y];
                                        }
                                        finally
                                        {
                                            // Unlike the other two branches, this finally does not
                                            // reset SuspendEnterErrorToolTip; it is reset just
                                            // below and again in the outer finally.
                                            dataGridViewExBase.AllowUserToAddRows = true;
                                        }
                                    }
                                    else
                                    {
                                        SharedReflection.SetProperty(bindingSource2.Current, dataGridViewColumn2.DataPropertyName, calendarWindow.SelectDateToString);
                                        bindingSource2.EndEdit();
                                        dataGridViewExBase.EndEdit();
                                    }
                                    formExBase.SuspendEnterErrorToolTip = false;
                                    formExBase.ErrorPopupHide();
                                    dataGridViewExBase.ErrorClearCell(dataGridViewExBase.CurrentCell);
                                    if (!dataGridViewExBase.ErrorCheckCell(dataGridViewExBase.CurrentCellAddress.X, dataGridViewExBase.CurrentCellAddress.Y, true))
                                    {
                                        CellUserEditErrorEventArgs e5 = new CellUserEditErrorEventArgs(dataGridViewExBase.CurrentCell);
                                        dataGridViewExBase.OnCellUserEditError(e5);
                                    }
                                    // The params passed here do not carry the picked date; the
                                    // date is found in the cell.
                                    ColumnControlSearchedEventArgs e6 = new ColumnControlSearchedEventArgs(this, this._easySearchParams);
                                    dataGridViewExBase.OnColumnControlSearched(e6);
                                    dataGridViewExBase.BeginEdit(true);
                                }
                                return;
                            }
                            finally
                            {
                                if (calendarWindow != null)
                                {
                                    calendarWindow.Dispose();
                                }
                            }
                        }
                    // UserSearch leaves the switch and continues below. None and any other value
                    // reach the default and throw inside the try, with the mode's name in the
                    // message, so the outer finally still resets the cursor and flags.
                    case ControlSearchModeList.UserSearch:
                        break;
                    default:
                        throw new BaseException("DataGridViewTextBoxColumnExBase.ControlSearchModeには[ " + this._controlSearchMode.ToString() + "] は使用できません。", false);
                }
                // UserSearch path: the host performs the lookup in its ColumnUserControlSearch
                // handler, which can set Cancel or provide SearchValue. Neither
                // ColumnControlSearching nor ColumnControlSearched is raised on this path.
                formExBase.ErrorPopupHide();
                ColumnUserControlSearchEventArgs e7 = new ColumnUserControlSearchEventArgs(this);
                dataGridViewExBase.OnColumnUserControlSearch(e7);
                // When not cancelled, whatever SearchValue holds is written, whether or not a
                // handler set it.
                if (!e7.Cancel)
                {
                    System.Drawing.Point currentCellAddress3 = dataGridViewExBase.CurrentCellAddress;
                    System.Windows.Forms.DataGridViewColumn dataGridViewColumn3 = dataGridViewExBase.Columns[currentCellAddress3.X];
                    // This check runs after the handler, so with a non-BindingSource grid the
                    // handler's own search has already happened when the exception is thrown.
                    if (!(dataGridViewExBase.DataSource is System.Windows.Forms.BindingSource))
                    {
                        throw new BaseException("プロジェクト独自の検索ではDataGridView.DataSourceにBindingSourceを設定する必要があります", false);
                    }
                    System.Windows.Forms.BindingSource bindingSource3 = (System.Windows.Forms.BindingSource)dataGridViewExBase.DataSource;
                    // Same placeholder replacement as the EasySearch branch, using the handler's
                    // SearchValue.
                    if (dataGridViewExBase.CurrentRow.IsNewRow && dataGridViewExBase.AllowUserToAddRows)
                    {
                        try
                        {
                            dataGridViewExBase.AllowUserToAddRows = false;
                            bindingSource3.RemoveAt(bindingSource3.Count - 1);
                            SharedReflection.SetProperty(bindingSource3.AddNew(), dataGridViewColumn3.DataPropertyName, e7.SearchValue);
                            bindingSource3.EndEdit();
                            dataGridViewExBase.EndEdit();
                            dataGridViewExBase.OnDefaultValuesNeededForce(currentCellAddress3.Y);
                            dataGridViewExBase.CurrentCell = dataGridViewExBase[currentCellAddress3.X, currentCellAddress3.Y];
                        }
                        finally
                        {
                            dataGridViewExBase.AllowUserToAddRows = true;
                            formExBase.SuspendEnterErrorToolTip = false;
                        }
                    }
                    else
                    {
                        SharedReflection.SetProperty(bindingSource3.Current, dataGridViewColumn3.DataPropertyName, e7.SearchValue);
                        bindingSource3.EndEdit();
                        dataGridViewExBase.EndEdit();
                    }
                    // Same clear, re-check and error-event sequence as the other modes.
                    formExBase.SuspendEnterErrorToolTip = false;
                    formExBase.ErrorPopupHide();
                    dataGridViewExBase.ErrorClearCell(dataGridViewExBase.CurrentCell);
                    if (!dataGridViewExBase.ErrorCheckCell(dataGridViewExBase.CurrentCellAddress.X, dataGridViewExBase.CurrentCellAddress.Y, true))
                    {
                        CellUserEditErrorEventArgs e8 = new CellUserEditErrorEventArgs(dataGridViewExBase.CurrentCell);
                        dataGridViewExBase.OnCellUserEditError(e8);
                    }
                    // Reopens the cell with its text selected, as the other modes do.
                    dataGridViewExBase.BeginEdit(true);
                }
            }
            finally
            {
                // Always runs, including after the early returns and after thrown exceptions, so
                // the grid, the form and the cursor go back to normal.
                dataGridViewExBase.CellEnterForceNoEdit = false;
                formExBase.SuspendEnterErrorToolTip = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies every extension setting onto the base clone. Any property left out here keeps
        /// whatever value the new instance starts with, not this column's value.
        /// </summary>
        public override object Clone()
        {
            // base.Clone builds an object of this column's runtime type and copies the standard
            // column settings, so the cast also holds for derived columns.
            DataGridViewTextBoxColumnExBase dataGridViewTextBoxColumnExBase = (DataGridViewTextBoxColumnExBase)base.Clone();
            dataGridViewTextBoxColumnExBase.IsMaxLengthSJis = this.IsMaxLengthSJis;
            dataGridViewTextBoxColumnExBase.IsAutoCast = this.IsAutoCast;
            dataGridViewTextBoxColumnExBase.ImeMode = this.ImeMode;
            dataGridViewTextBoxColumnExBase.IsAutoFormat = this.IsAutoFormat;
            dataGridViewTextBoxColumnExBase.LinkComboColumnName = this.LinkComboColumnName;
            dataGridViewTextBoxColumnExBase.CellTabStop = this.CellTabStop;
            dataGridViewTextBoxColumnExBase.IsAutoLink = this.IsAutoLink;
            dataGridViewTextBoxColumnExBase.IsJudgeDeleteEmptyRows = this.IsJudgeDeleteEmptyRows;
            dataGridViewTextBoxColumnExBase.IsJudgeDeleteEmptyValue = this.IsJudgeDeleteEmptyValue;
            // These three read the fields directly and the rest read the properties. Both give the
            // same values, because every getter returns its field unchanged.
            dataGridViewTextBoxColumnExBase.MinInputLength = this._minInputLength;
            dataGridViewTextBoxColumnExBase.IsMaxLengthAutoMove = this._isMaxLengthAutoMove;
            dataGridViewTextBoxColumnExBase.IsShortCutInput = this._isShortCutInput;
            dataGridViewTextBoxColumnExBase.ErrorCheckType = this.ErrorCheckType;
            dataGridViewTextBoxColumnExBase.IsNumericMinus = this.IsNumericMinus;
            dataGridViewTextBoxColumnExBase.MaxNumericSeisu = this.MaxNumericSeisu;
            dataGridViewTextBoxColumnExBase.MaxNumericSyosu = this.MaxNumericSyosu;
            dataGridViewTextBoxColumnExBase.IsMustInput = this.IsMustInput;
            dataGridViewTextBoxColumnExBase.RangeMinValue = this.RangeMinValue;
            dataGridViewTextBoxColumnExBase.RangeMaxValue = this.RangeMaxValue;
            dataGridViewTextBoxColumnExBase.RangeCheckType = this.RangeCheckType;
            dataGridViewTextBoxColumnExBase.IsUniqueInput = this.IsUniqueInput;
            dataGridViewTextBoxColumnExBase.AlignmentHead = this.AlignmentHead;
            dataGridViewTextBoxColumnExBase.AlignmentRows = this.AlignmentRows;
            dataGridViewTextBoxColumnExBase.ShowSearchIcon = this.ShowSearchIcon;
            dataGridViewTextBoxColumnExBase.ControlSearchMode = this.ControlSearchMode;
            // The EasySearchParams reference is shared, not copied, so a clone and its source read
            // and change the same search settings and results.
            dataGridViewTextBoxColumnExBase.SetEasySearchParams = this.EasySearchParams;
            return dataGridViewTextBoxColumnExBase;
        }

        /// <summary>
        /// Callback handed to EasySearchWindow. It wraps the window's parameter entity and this
        /// column in event args, lets the grid's ColumnSemiAutoSearch handlers fill Result, and
        /// returns that list to the window.
        /// </summary>
        private System.Collections.IList SemiAutoSearchExcute(object paramEntity)
        {
            ColumnSemiAutoSearchEventArgs columnSemiAutoSearchEventArgs = new ColumnSemiAutoSearchEventArgs(paramEntity, this);
            ((DataGridViewExBase)this.DataGridView).OnColumnSemiAutoSearch(columnSemiAutoSearchEventArgs);
            return columnSemiAutoSearchEventArgs.Result;
        }

        /// <summary>
        /// Choices held by IsAutoFormat; nothing in this class applies them. The property's
        /// DefaultValue names None, so renaming None breaks that designer default.
        /// </summary>
        public enum AutoFormatList
        {
            None,
            Numeric,
            PadZero,
            DateYYYYMMDD,
            DateYYYYMM,
            DateYYMMDD,
            DateMMDD,
            PadRightSpace,
            TrimStartPadRightSpace,
            UserFormat
        }

        /// <summary>
        /// Kinds held by ErrorCheckType, with values numbered from zero. The property's
        /// DefaultValue names None, so renaming None breaks that designer default.
        /// </summary>
        public enum ErrorCheckTypeList
        {
            None,
            Number,
            Numeric,
            NarrowChar,
            LowerNarrowChar,
            UpperNarrowChar,
            DateYYYYMMDD,
            DateYYYYMM,
            DateYYMMDD,
            DateMMDD
        }

        /// <summary>
        /// Modes held by RangeCheckType. OverToUnder is the first value (zero), the constructor
        /// default and the value the DefaultValue attribute names.
        /// </summary>
        public enum RangeCheckTypeList
        {
            OverToUnder,
            OverToDown,
            UpToUnder,
            UpToDown
        }
    }
}
