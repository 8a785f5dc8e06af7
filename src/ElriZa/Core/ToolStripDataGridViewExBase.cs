/*
 * A toolbar user control that drives a linked DataGridViewExBase, offering CSV export, moving the
 * current cell between rows, moving rows up or down, and deleting the current row. Each click
 * handler first calls EndEdit on the linked grid, then hands the work to a grid method or to
 * MoveCurrentRow. The handlers use _linkDataGridView without a null check, so LinkDataGridView
 * must be assigned before any button is clicked. The link setter and the
 * AllowUserToDeleteRowsChanged handler together keep the delete button's Enabled state equal to
 * the grid's AllowUserToDeleteRows. The Show* properties toggle button visibility and keep a
 * stored flag for design mode, while the Enabled* properties read and write the buttons directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core
{

    public partial class ToolStripDataGridViewExBase : UserControl
    {

        /// <summary>
        /// Builds the toolbar and marks the control as not selectable.
        /// </summary>
        public ToolStripDataGridViewExBase() : base()
        {

            // InitializeComponent assigns each button through its property, and those setters
            // attach the click handlers, so this call must run before anything touches tsbDelete
            // or the other buttons.
            InitializeComponent();

            // With Selectable off, the user control itself cannot receive focus.
            SetStyle(ControlStyles.Selectable, false);

        }

        #region フィールド

        /// <summary>
        /// Backing field for the linked grid; it is written only through _linkDataGridView so the
        /// event subscription always follows the current grid.
        /// </summary>
        [AccessedThroughProperty("_linkDataGridView")]
        private DataGridViewExBase __linkDataGridView;

        private bool _useCustomRenderer;
        private bool _roundedEdges = true;
        /// <summary>
        /// The single renderer instance exposed by MyRenderer, which is reapplied to tstMain in
        /// design mode when UseCustomRenderer or RoundedEdges changes.
        /// </summary>
        private CustomProfessionalRenderer _myRenderer = new CustomProfessionalRenderer();
        /// <summary>
        /// These flags are returned by the Show* getters only in design mode; at runtime the
        /// getters read the button's Visible, which reports whether the item is actually displayed.
        /// </summary>
        private bool _showSaveCsvButton = true;
        private bool _showRecordMoveButtons = true;
        private bool _showUpDonwButtons = true;
        private bool _showDeleteButton = true;

        #endregion

        #region プロパティ

        /// <summary>
        /// Moves the AllowUserToDeleteRowsChanged subscription from the old grid to the new one, so
        /// only the currently linked grid can change the delete button. Assigning null just
        /// detaches the old grid.
        /// </summary>
        protected internal virtual DataGridViewExBase _linkDataGridView
        {
            get
            {
                return __linkDataGridView;
            }

            // Synchronized makes concurrent calls to this setter on the same instance run one
            // after another.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate is created on each call, and removal still works because
                // delegates with the same target and method compare equal.
                EventHandler handler = LinkDataGridView_AllowUserToDeleteRowsChanged;
                var linkDataGridView = __linkDataGridView;
                if (linkDataGridView != null)
                {
                    linkDataGridView.AllowUserToDeleteRowsChanged -= handler;
                }

                __linkDataGridView = value;
                linkDataGridView = __linkDataGridView;
                if (linkDataGridView != null)
                {
                    linkDataGridView.AllowUserToDeleteRowsChanged += handler;
                }
            }
        }

        /// <summary>
        /// 連動するDataGridViewExBaseコントロールを取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(DataGridViewExBase), "Nothing")]
        [System.ComponentModel.Description("連動するDataGridViewExBaseコントロールを取得／設定します")]
        [System.ComponentModel.Category("Extend - 連動")]
        public DataGridViewExBase LinkDataGridView
        {
            get
            {
                return _linkDataGridView;
            }
            // The change event only reports later changes, so the delete button's state is copied
            // from the grid right away. When the value is null, the button keeps its current
            // state.
            set
            {
                _linkDataGridView = value;
                if (_linkDataGridView != null)
                {
                    tsbDelete.Enabled = _linkDataGridView.AllowUserToDeleteRows;
                }
            }
        }

        /// <summary>
        /// カスタムレンダリングを使用する場合はTrueを設定します。
        /// また、実行時のフォームロード中にデザインを変更した場合は明示的にSetMyRendererメソッドを呼び出さないとデザインは反映されません。
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("カスタムレンダリングを使用する場合はTrueを設定します。また、実行時のフォームロード中にデザインを変更した場合は明示的にSetMyRendererメソッドを呼び出さないとデザインは反映されません。")]
        [System.ComponentModel.Category("Extend - 表示")]
        public bool UseCustomRenderer
        {
            get
            {
                return _useCustomRenderer;
            }
            // Forwards the flag to tstMain. The renderer is reapplied only in design mode so the
            // designer surface updates; at runtime this setter does not reapply it.
            set
            {
                _useCustomRenderer = value;
                tstMain.UseCustomRenderer = value;
                if(DesignMode)tstMain.SetMyRenderer(_myRenderer);
            }
        }

        /// <summary>
        /// コントロールの角を丸めて表示する場合はTrueを設定します。
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("コントロールの角を丸めて表示する場合はTrueを設定します。")]
        [System.ComponentModel.Category("Extend - 表示")]
        public bool RoundedEdges
        {
            get
            {
                return _roundedEdges;
            }
            // Same pattern as UseCustomRenderer: forwards the flag to tstMain and reapplies the
            // renderer only in design mode.
            set
            {
                _roundedEdges = value;
                tstMain.RoundedEdges = value;
                if(DesignMode)tstMain.SetMyRenderer(_myRenderer);
            }
        }

        /// <summary>
        /// Read-only; DesignerSerializationVisibility.Content makes the designer serialize the
        /// renderer's own properties into the instance created in the field, instead of replacing
        /// the object.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("toolStrip関連のデザイン情報を設定します")]
        [System.ComponentModel.Category("Extend - 表示")]
        public CustomProfessionalRenderer MyRenderer
        {
            get
            {
                return _myRenderer;
            }
        }

        /// <summary>
        /// ＣＳＶ出力ボタンの表示設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("ＣＳＶ出力ボタンの表示設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool ShowSaveCsvButton
        {
            // In design mode the stored flag is returned, so the designer sees the configured
            // value even if the button is not currently displayed.
            get
            {
                if (DesignMode)
                {
                    return _showSaveCsvButton;
                }
                else
                {
                    return tsbSaveCsv.Visible;
                }
            }
            set
            {
                _showSaveCsvButton = value;
                tsbSaveCsv.Visible = value;
            }
        }

        /// <summary>
        /// 選択レコード移動ボタンの表示設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("選択レコード移動ボタンの表示設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool ShowRecordMoveButtons
        {
            get
            {
                if (DesignMode)
                {
                    return _showRecordMoveButtons;
                }
                else
                {
                    return tsbFirst.Visible;
                }
            }
            // Hides or shows the four navigation buttons and tssSeparatorMove; the getter reports
            // only tsbFirst, so it assumes the four are toggled together.
            set
            {
                _showRecordMoveButtons = value;
                tsbFirst.Visible = value;
                tsbPrevious.Visible = value;
                tsbNext.Visible = value;
                tsbLast.Visible = value;
                tssSeparatorMove.Visible = value;
            }
        }

        /// <summary>
        /// 行移動ボタンの表示設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("行移動ボタンの表示設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool ShowUpDonwButtons
        {
            get
            {
                if (DesignMode)
                {
                    return _showUpDonwButtons;
                }
                else
                {
                    return tsbUp.Visible;
                }
            }
            // Toggles tsbUp, tsbDown, tsbMostUp, tsbMostDown, tssSeparatorUpDown and
            // tssSeparatorMostUpDown; the getter reports only tsbUp.
            set
            {
                _showUpDonwButtons = value;
                tsbUp.Visible = value;
                tsbDown.Visible = value;
                tssSeparatorUpDown.Visible = value;
                tsbMostUp.Visible = value;
                tsbMostDown.Visible = value;
                tssSeparatorMostUpDown.Visible = value;
            }
        }

        /// <summary>
        /// 行削除ボタンの表示設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("行削除ボタンの表示設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool ShowDeleteButton
        {
            get
            {
                if (DesignMode)
                {
                    return _showDeleteButton;
                }
                else
                {
                    return tsbDelete.Visible;
                }
            }
            // Only tsbDelete is toggled; tssSeparatorDelete keeps its visibility.
            set
            {
                _showDeleteButton = value;
                tsbDelete.Visible = value;
            }
        }

        /// <summary>
        /// ＣＳＶ出力ボタンの操作設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("ＣＳＶ出力ボタンの操作設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool EnabledSaveCsvButton
        {
            // No stored flag here: both getter and setter go straight to the button, in design
            // mode too.
            get
            {
                return tsbSaveCsv.Enabled;
            }
            set
            {
                tsbSaveCsv.Enabled = value;
            }
        }

        /// <summary>
        /// 選択レコード移動ボタンの操作設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("選択レコード移動ボタンの操作設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool EnabledRecordMoveButtons
        {
            // Sets all four navigation buttons but reads back only tsbFirst; separators are not
            // affected.
            get
            {
                return tsbFirst.Enabled;
            }
            set
            {
                tsbFirst.Enabled = value;
                tsbPrevious.Enabled = value;
                tsbNext.Enabled = value;
                tsbLast.Enabled = value;
            }
        }

        /// <summary>
        /// 行移動ボタンの操作設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("行移動ボタンの操作設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool EnabledUpDownButtons
        {
            // The default of false matches the designer, which creates all four row-move buttons
            // disabled.
            get
            {
                return tsbUp.Enabled;
            }
            set
            {
                tsbUp.Enabled = value;
                tsbDown.Enabled = value;
                tsbMostUp.Enabled = value;
                tsbMostDown.Enabled = value;
            }
        }

        /// <summary>
        /// 行削除ボタンの操作設定を取得／設定します
        /// </summary>
        /// <remarks>追加プロパティ</remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("行削除ボタンの操作設定を取得／設定します")]
        [System.ComponentModel.Category("Extend - ボタン属性")]
        public bool EnabledDeleteButton
        {
            // Hidden from the property grid; whatever is set here is overwritten whenever
            // LinkDataGridView is assigned or the grid's AllowUserToDeleteRows changes.
            get
            {
                return tsbDelete.Enabled;
            }
            set
            {
                tsbDelete.Enabled = value;
            }
        }

        #endregion

        /// <summary>
        /// EndEdit commits any pending cell edit first, so the export sees the edited value.
        /// </summary>
        private void tsbSaveCsv_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            _linkDataGridView.ExportDialogToCsv(true);

        }

        /// <summary>
        /// Each navigation handler ends editing, then delegates the bounds check and the move to
        /// MoveCurrentRow.
        /// </summary>
        private void tsbFirst_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            MoveCurrentRow(RecordMoveType.MvFirst);

        }

        private void tsbPrevious_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            MoveCurrentRow(RecordMoveType.MvPrevious);

        }

        private void tsbNext_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            MoveCurrentRow(RecordMoveType.MvNext);

        }

        private void tsbLast_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            MoveCurrentRow(RecordMoveType.MvLast);

        }

        /// <summary>
        /// Ends editing before removing, then asks the grid to remove its current row.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            _linkDataGridView.RowRemoveCurrent(true);

        }

        /// <summary>
        /// Up passes isDown = false and Down passes true; the step size is chosen in GridRowMove.
        /// </summary>
        private void tsbUp_Click(object sender, EventArgs e)
        {
            GridRowMove(false);
        }

        private void tsbDown_Click(object sender, EventArgs e)
        {
            GridRowMove(true);
        }

        /// <summary>
        /// Reads the modifier keys at the moment the handler runs. Ctrl alone moves 10 rows, Shift
        /// alone 50, and Ctrl+Shift 100; with neither key, the one-argument RowMove overload is
        /// used. For example, Shift-clicking Down calls RowMove(true, 50).
        /// </summary>
        private void GridRowMove(bool isDown)
        {

            _linkDataGridView.EndEdit();
            Microsoft.VisualBasic.Devices.Keyboard kb = My.MyProject.Computer.Keyboard;
            if (kb.CtrlKeyDown && !kb.ShiftKeyDown)
            {
                _linkDataGridView.RowMove(isDown, 10);
            }
            else if (!kb.CtrlKeyDown && kb.ShiftKeyDown)
            {
                _linkDataGridView.RowMove(isDown, 50);
            }
            else if (kb.CtrlKeyDown && kb.ShiftKeyDown)
            {
                _linkDataGridView.RowMove(isDown, 100);
            }
            else
            {
                _linkDataGridView.RowMove(isDown);
            }

        }

        /// <summary>
        /// RowMoveMost(false) sends the row to the top and RowMoveMost(true) to the bottom, each
        /// after committing any edit.
        /// </summary>
        private void tsbMostUp_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            _linkDataGridView.RowMoveMost(false);

        }

        private void tsbMostDown_Click(object sender, EventArgs e)
        {

            _linkDataGridView.EndEdit();
            _linkDataGridView.RowMoveMost(true);

        }

        /// <summary>
        /// The sender is ignored: the state is read from the currently linked grid, which is the
        /// only grid subscribed.
        /// </summary>
        private void LinkDataGridView_AllowUserToDeleteRowsChanged(object sender, EventArgs e)
        {

            tsbDelete.Enabled = _linkDataGridView.AllowUserToDeleteRows;

        }

        #region 列挙型

        /// <summary>
        /// Used only to tell MoveCurrentRow which target row to choose; the numeric values
        /// themselves are never used.
        /// </summary>
        private enum RecordMoveType
        {
            MvFirst = 0,
            MvPrevious = 1,
            MvNext = 2,
            MvLast = 3,
        }
        #endregion

        /// <summary>
        /// Moves the current cell to another row while keeping the same column. It does nothing
        /// when there is no current cell or fewer than two rows. For example, with 5 rows and the
        /// current row at 2, MvNext goes to row 3; at row 4 it returns with no change.
        /// </summary>
        private void MoveCurrentRow(RecordMoveType move)
        {
            DataGridViewExBase dataGridView = _linkDataGridView;

            if (dataGridView.CurrentCell is object && dataGridView.Rows.Count > 1)
            {
                // Boundary check: First and Previous are no-ops on row 0, and Next and Last are
                // no-ops on the last row, so the indexes computed below never leave 0..Count-1.
                switch (move)
                {
                    case RecordMoveType.MvFirst:
                    case RecordMoveType.MvPrevious:
                        {
                            if (dataGridView.CurrentCell.RowIndex <= 0)
                                return;
                            break;
                        }

                    case RecordMoveType.MvNext:
                    case RecordMoveType.MvLast:
                        {
                            if (dataGridView.CurrentCell.RowIndex >= checked(dataGridView.Rows.Count - 1))
                                return;
                            break;
                        }
                }

                // The handlers have already called EndEdit; this second check makes sure the cell
                // is not still editing before the current cell is replaced.
                if (dataGridView.CurrentCell.IsInEditMode)
                {
                    dataGridView.EndEdit();
                }

                try
                {
                    // The flag is raised only for the duration of the move, and the finally block
                    // lowers it again even if assigning CurrentCell throws.
                    dataGridView.CellEnterForceNoEdit = true;
                    // Captured before the move so the new current cell stays in the same column.
                    int curColIndex = dataGridView.CurrentCell.ColumnIndex;
                    switch (move)
                    {
                        case RecordMoveType.MvFirst:
                            {
                                dataGridView.CurrentCell = dataGridView[curColIndex, 0];
                                break;
                            }

                        case RecordMoveType.MvPrevious:
                            {
                                dataGridView.CurrentCell = dataGridView[curColIndex, checked(dataGridView.CurrentCell.RowIndex - 1)];
                                break;
                            }

                        case RecordMoveType.MvNext:
                            {
                                dataGridView.CurrentCell = dataGridView[curColIndex, checked(dataGridView.CurrentCell.RowIndex + 1)];
                                break;
                            }

                        case RecordMoveType.MvLast:
                            {
                                dataGridView.CurrentCell = dataGridView[curColIndex, checked(dataGridView.Rows.Count - 1)];
                                break;
                            }
                    }

                    // After the move, CurrentRow and CurrentCell refer to the new position. In
                    // MultiSelect mode the whole row is selected; otherwise only the cell is.
                    dataGridView.ClearSelection();
                    if (dataGridView.MultiSelect)
                    {
                        dataGridView.CurrentRow.Selected = true;
                    }
                    else
                    {
                        dataGridView.CurrentCell.Selected = true;
                    }
                }
                finally
                {
                    dataGridView.CellEnterForceNoEdit = false;
                }
            }
        }
    }
}
