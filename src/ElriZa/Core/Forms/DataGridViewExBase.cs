/*
 * Extends the WinForms DataGridView with behaviour switches, error-check bookkeeping and custom
 * events, and sets their starting values. The constructor hooks the grid's own column-header click
 * so that a cell edit in progress is committed when a header is clicked. It then assigns a default
 * to every protected field declared at the bottom. Each custom event keeps its handlers in a
 * private delegate field through explicit add and remove accessors. Code inside the class raises
 * an event by reading that field, which stays null until a handler is added. The class also
 * implements IControlClear and IUserModified, and the clearing events declared here use delegate
 * types nested in IControlClear.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Intfs;

namespace Norroto.ElriZa.Core.Forms
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.DataGridView))]
    public partial class DataGridViewExBase : DataGridView, IControlClear, IUserModified
    {
        /// <summary>
        /// The base DataGridView constructor has already run, so subscribing to the grid's own
        /// event is valid here. Collections and helper objects are created now, so code using them
        /// later needs no null checks. The handler delegate fields are not touched and stay null.
        /// </summary>
        public DataGridViewExBase()
        {
            // Subscribing before the settings below are assigned causes no problem. The handler
            // reads _isColumnHeaderMsClickEndEdit only when a click arrives, and the constructor
            // has finished by then.
            this.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.DataGridViewExBase_ColumnHeaderMouseClick);
            _cellMoveMode = CellMoveModeType.EnterRight;
            _isNewRowNextControl = true;
            _isBeginEditKeyPressEnter = true;
            _isBeginEditOnEnter = true;
            _isMaxLengthSJis = true;
            // Starts as an empty list rather than null, so settings can be added through the
            // reference straight away.
            _changeItemLinkSetting = new List<ComboChangeItemLinkSetting>();
            _maxEditRows = 0;
            // DeleteEmptyRowsType is a type nested in this class, which is why it is qualified
            // here but written bare in the field declaration below.
            _deleteEmptyRows = DataGridViewExBase.DeleteEmptyRowsType.None;
            _isResetComboSelectIndex = true;
            _isAutomaticTabKey = true;
            _isSetBlankDataSourceNullValue = false;
            _cellEnterForceNoEdit = false;
            _isNowControlClear = false;
            _isRowDeleteMsg = true;
            _isRowDeleteMsgBtnYes = true;
            _isEnterComboDropDown = true;
            _isDoCheckCellEndEdit = true;
            _isColumnHeaderMsClickEndEdit = true;
            _isControlClear = true;
            // Keys are the cell and row objects themselves, so an entry belongs to that exact
            // instance. An entry stays in the dictionary until it is removed from it, even if its
            // row leaves the grid.
            _cellErrorInfoList = new Dictionary<DataGridViewCell,InputErrorInfo>();
            _rowErrorInfoList = new Dictionary<DataGridViewRow, InputErrorInfo>();
            // The grid-wide error record is a single object kept apart from the per-cell and
            // per-row records in the two dictionaries above.
            _gridErrorInfo = new InputErrorInfo();
            _runErrorCheck = ControlErrorCheckMode.AllCheck;
            _isErrorCheckForHide = false;
            _isErrorCheckForDisabled = false;
            _isErrorCheckForReadOnly = false;
            _errorProviderSetting = new InputErrorProviderSetting();
            _isErrorCheckForCellEdit = false;
            _isMustLineInput = false;
            _isDupeInput = "";
            _isDupeInputNullError = false;
            _drawHeaderSeq = DrawHeaderSeqList.None;
            _drawHeaderSeqFormatString = "( {0} )";
            _viewItemName = "";
            _drawMustInputHeader = true;
            _drawMustInputHeaderColor = Color.DodgerBlue;
            _drawFocusLine = true;
            _useMyDefaultCellStyle = false;
            // The normal and read-only styles are two separate instances, so changing one does not
            // affect the other.
            _myDefaultCellStyleNormal = new DataGridViewCellStyleExBase();
            _myDefaultCellStyleReadOnly = new DataGridViewCellStyleExBase();
            // Each element is a string-keyed map of values. The list starts empty, so a count of
            // zero is the starting state.
            _modifiedValue = new List<Dictionary<string, object>>();
            _isExportHeader = true;
            // The dialog is created once per grid, so the same instance, with whatever settings it
            // has been given, stays in this field for the life of the control.
            _exportFileDialog = new SaveFileDialogExBase();
            // Both index fields start at 0, which is also a valid row and column index, so a 0
            // here cannot by itself mean that no position has been recorded.
            _editRowIndex = 0;
            _editColIndex = 0;
            _editTextKeyDownChar = Keys.A;
            _editComboKeyDownChar = Keys.A;
            _escCellEndEditCheck = false;
            _isDoCheckAction = false;
        }

        /// <summary>
        /// カラムヘッダクリック時：IsColumnHeaderMsClickEndEdit が True ならセルの編集状態を解除する
        /// </summary>
        private void DataGridViewExBase_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // IsCurrentCellInEditMode is checked first, so EndEdit is not called when no cell is
            // being edited. The flag is read at click time, so changing it takes effect at the
            // next header click.
            if (_isColumnHeaderMsClickEndEdit && IsCurrentCellInEditMode)
            {
                // EndEdit commits the current cell's value and raises the grid's validation
                // events. If validation cancels, the cell stays in edit mode and EndEdit returns
                // false; that result is not used here.
                EndEdit();
            }
        }

        /// <summary>
        /// Holds the handler chain for GridBeginErrorChecking. It is null until the first handler
        /// is added and becomes null again after the last one is removed, so code that raises the
        /// event must check for null. The event fields below follow the same pattern.
        /// </summary>
        private GridBeginErrorCheckingEventHandler GridBeginErrorCheckingEvent;
        public event GridBeginErrorCheckingEventHandler GridBeginErrorChecking
        {
            add
            {
                // Delegate.Combine returns a new delegate, or value itself when the field is still
                // null, so the field is replaced rather than changed in place. The cast is needed
                // because Combine is typed as Delegate.
                System.Delegate d = System.Delegate.Combine(GridBeginErrorCheckingEvent, value);
                GridBeginErrorCheckingEvent = (GridBeginErrorCheckingEventHandler)d;
            }
            remove
            {
                // Delegate.Remove drops the last occurrence of value's invocation list from the
                // chain. Removing a handler that was never added leaves the chain unchanged, and
                // removing the only handler returns null.
                System.Delegate d = System.Delegate.Remove(GridBeginErrorCheckingEvent, value);
                GridBeginErrorCheckingEvent = (GridBeginErrorCheckingEventHandler)d;
            }
        }

        private GridBeginErrorCheckedEventHandler GridBeginErrorCheckedEvent;
        public event GridBeginErrorCheckedEventHandler GridBeginErrorChecked
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(GridBeginErrorCheckedEvent, value);
                GridBeginErrorCheckedEvent = (GridBeginErrorCheckedEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(GridBeginErrorCheckedEvent, value);
                GridBeginErrorCheckedEvent = (GridBeginErrorCheckedEventHandler)d;
            }
        }

        private CellErrorCheckingEventHandler CellErrorCheckingEvent;
        public event CellErrorCheckingEventHandler CellErrorChecking
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(CellErrorCheckingEvent, value);
                CellErrorCheckingEvent = (CellErrorCheckingEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(CellErrorCheckingEvent, value);
                CellErrorCheckingEvent = (CellErrorCheckingEventHandler)d;
            }
        }

        private CellErrorCheckedEventHandler CellErrorCheckedEvent;
        public event CellErrorCheckedEventHandler CellErrorChecked
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(CellErrorCheckedEvent, value);
                CellErrorCheckedEvent = (CellErrorCheckedEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(CellErrorCheckedEvent, value);
                CellErrorCheckedEvent = (CellErrorCheckedEventHandler)d;
            }
        }

        private RowErrorCheckingEventHandler RowErrorCheckingEvent;
        public event RowErrorCheckingEventHandler RowErrorChecking
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(RowErrorCheckingEvent, value);
                RowErrorCheckingEvent = (RowErrorCheckingEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(RowErrorCheckingEvent, value);
                RowErrorCheckingEvent = (RowErrorCheckingEventHandler)d;
            }
        }

        private RowErrorCheckedEventHandler RowErrorCheckedEvent;
        public event RowErrorCheckedEventHandler RowErrorChecked
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(RowErrorCheckedEvent, value);
                RowErrorCheckedEvent = (RowErrorCheckedEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(RowErrorCheckedEvent, value);
                RowErrorCheckedEvent = (RowErrorCheckedEventHandler)d;
            }
        }

        private GridEndErrorCheckingEventHandler GridEndErrorCheckingEvent;
        public event GridEndErrorCheckingEventHandler GridEndErrorChecking
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(GridEndErrorCheckingEvent, value);
                GridEndErrorCheckingEvent = (GridEndErrorCheckingEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(GridEndErrorCheckingEvent, value);
                GridEndErrorCheckingEvent = (GridEndErrorCheckingEventHandler)d;
            }
        }

        private GridEndErrorCheckedEventHandler GridEndErrorCheckedEvent;
        public event GridEndErrorCheckedEventHandler GridEndErrorChecked
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(GridEndErrorCheckedEvent, value);
                GridEndErrorCheckedEvent = (GridEndErrorCheckedEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(GridEndErrorCheckedEvent, value);
                GridEndErrorCheckedEvent = (GridEndErrorCheckedEventHandler)d;
            }
        }

        /// <summary>
        /// The delegate type is declared inside the IControlClear interface that this class
        /// implements. The add and remove accessors work exactly as they do for the grid's own
        /// events above.
        /// </summary>
        private IControlClear.ControlClearingEventHandler ControlClearingEvent;
        public event IControlClear.ControlClearingEventHandler ControlClearing
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(ControlClearingEvent, value);
                ControlClearingEvent = (IControlClear.ControlClearingEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(ControlClearingEvent, value);
                ControlClearingEvent = (IControlClear.ControlClearingEventHandler)d;
            }
        }

        /// <summary>
        /// This event pairs with ControlClearing and uses the same field-replacement pattern, so
        /// adding the same handler twice means it runs twice.
        /// </summary>
        private IControlClear.ControlClearedEventHandler ControlClearedEvent;
        public event IControlClear.ControlClearedEventHandler ControlCleared
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(ControlClearedEvent, value);
                ControlClearedEvent = (IControlClear.ControlClearedEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(ControlClearedEvent, value);
                ControlClearedEvent = (IControlClear.ControlClearedEventHandler)d;
            }
        }

        private CellUserEditErrorEventHandler CellUserEditErrorEvent;
        public event CellUserEditErrorEventHandler CellUserEditError
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(CellUserEditErrorEvent, value);
                CellUserEditErrorEvent = (CellUserEditErrorEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(CellUserEditErrorEvent, value);
                CellUserEditErrorEvent = (CellUserEditErrorEventHandler)d;
            }
        }

        private UserRowSelectEventHandler UserRowSelectEvent;
        public event UserRowSelectEventHandler UserRowSelect
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(UserRowSelectEvent, value);
                UserRowSelectEvent = (UserRowSelectEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(UserRowSelectEvent, value);
                UserRowSelectEvent = (UserRowSelectEventHandler)d;
            }
        }

        private ColumnControlSearchingEventHandler ColumnControlSearchingEvent;
        public event ColumnControlSearchingEventHandler ColumnControlSearching
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(ColumnControlSearchingEvent, value);
                ColumnControlSearchingEvent = (ColumnControlSearchingEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(ColumnControlSearchingEvent, value);
                ColumnControlSearchingEvent = (ColumnControlSearchingEventHandler)d;
            }
        }

        private ColumnControlSearchedEventHandler ColumnControlSearchedEvent;
        public event ColumnControlSearchedEventHandler ColumnControlSearched
        {
            add
            {
                System.Delegate d = System.Delegate.Combine(ColumnControlSearchedEvent, value);
                ColumnControlSearchedEvent = (ColumnControlSearchedEventHandler)d;
            }
            remove
            {
                System.Delegate d = System.Delegate.Remove(ColumnControlSearchedEvent, value);
                ColumnControlSearchedEvent = (ColumnControlSearchedEventHandler)d;
            }
        }

        /// <summary>
        /// These backing fields hold the handlers added through the events in DataGridViewExBase.Properties.cs.
        /// </summary>
        private ColumnUserControlSearchEventHandler ColumnUserControlSearchEvent;
        private ColumnSemiAutoSearchEventHandler ColumnSemiAutoSearchEvent;
        private UserPreDeletingRowEventHandler UserPreDeletingRowEvent;
        private UserFormatCellBeginEditEventHandler UserFormatCellBeginEditEvent;
        private UserFormatCellEndEditEventHandler UserFormatCellEndEditEvent;
        /// <summary>
        /// These fields are protected, so derived classes can read and change the settings
        /// directly. Their starting values come from the constructor above, not from initializers
        /// here.
        /// </summary>
        protected CellMoveModeType _cellMoveMode;
        protected bool _isNewRowNextControl;
        protected bool _isBeginEditKeyPressEnter;
        protected bool _isBeginEditOnEnter;
        protected bool _isMaxLengthSJis;
        /// <summary>
        /// Each grid gets its own list instance from the constructor, so settings added to one grid
        /// do not appear on another.
        /// </summary>
        protected List<ComboChangeItemLinkSetting> _changeItemLinkSetting;
        protected int _maxEditRows;
        protected DeleteEmptyRowsType _deleteEmptyRows;
        protected bool _isResetComboSelectIndex;
        protected bool _isAutomaticTabKey;
        protected bool _isSetBlankDataSourceNullValue;
        protected bool _cellEnterForceNoEdit;
        protected bool _isNowControlClear;
        protected bool _isRowDeleteMsg;
        protected bool _isRowDeleteMsgBtnYes;
        protected bool _isEnterComboDropDown;
        protected bool _isDoCheckCellEndEdit;
        protected bool _isColumnHeaderMsClickEndEdit;
        protected bool _isControlClear;
        /// <summary>
        /// Looking up a cell that has no entry through the indexer throws KeyNotFoundException, so
        /// code reading this dictionary should use TryGetValue or ContainsKey.
        /// </summary>
        protected Dictionary<System.Windows.Forms.DataGridViewCell, InputErrorInfo> _cellErrorInfoList;
        protected Dictionary<System.Windows.Forms.DataGridViewRow, InputErrorInfo> _rowErrorInfoList;
        protected InputErrorInfo _gridErrorInfo;
        protected ControlErrorCheckMode _runErrorCheck;
        protected bool _isErrorCheckForHide;
        protected bool _isErrorCheckForDisabled;
        protected bool _isErrorCheckForReadOnly;
        protected InputErrorProviderSetting _errorProviderSetting;
        protected bool _isErrorCheckForCellEdit;
        protected bool _isMustLineInput;
        protected string _isDupeInput;
        protected bool _isDupeInputNullError;
        protected DrawHeaderSeqList _drawHeaderSeq;
        protected string _drawHeaderSeqFormatString;
        protected string _viewItemName;
        protected bool _drawMustInputHeader;
        /// <summary>
        /// Color is a value type, so assigning this field copies the colour, and later changes
        /// elsewhere do not reach it.
        /// </summary>
        protected Color _drawMustInputHeaderColor;
        protected bool _drawFocusLine;
        protected bool _useMyDefaultCellStyle;
        /// <summary>
        /// Both style fields start as fresh, unshared instances. _useMyDefaultCellStyle starts
        /// false.
        /// </summary>
        protected DataGridViewCellStyleExBase _myDefaultCellStyleNormal;
        protected DataGridViewCellStyleExBase _myDefaultCellStyleReadOnly;
        protected List<Dictionary<string, object>> _modifiedValue;
        protected bool _isExportHeader;
        protected SaveFileDialogExBase _exportFileDialog;
        protected int _editRowIndex;
        protected int _editColIndex;
        /// <summary>
        /// Keys is a flags enum, so each of these fields can hold one key code combined with
        /// modifier flags. Both start with the same value.
        /// </summary>
        protected Keys _editTextKeyDownChar;
        protected Keys _editComboKeyDownChar;
        protected bool _escCellEndEditCheck;
        /// <summary>
        /// Like every other field in this list, this flag gets its starting value, false, in the
        /// constructor.
        /// </summary>
        protected bool _isDoCheckAction;
    }
}
