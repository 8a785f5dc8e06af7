/*
 * Adds row editing, clearing and validation operations to the extended grid, which share state
 * kept in other fields of the class. Read-only cells are recoloured from two designer-set styles.
 * UserModified compares current values with a row snapshot in _modifiedValue. ControlClear and
 * RowRemoveAt set the flags _isNowControlClear, _escCellEndEditCheck and _cellEnterForceNoEdit
 * only around EndEdit, row removal or data-source changes, and reset them in finally blocks.
 * ErrorCheckAll clears old errors, then runs begin checks, every visible cell, rows without cell
 * errors and end checks, with cancellable events before and after each stage.
 */
#pragma warning disable CS0109
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using Norroto;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.Errors;

namespace Norroto.ElriZa.Core.Forms
{
    public partial class DataGridViewExBase : DataGridView, Intfs.IControlClear, Intfs.IUserModified
    {
        #region 自作コントロール用の追加プロパティ
        /// <summary>
        /// Get-only, so the style object is never replaced. Content serialization makes the
        /// designer write out its individual members instead. SetCellBackColor reads its BackColor
        /// for editable cells.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("編集可能セルのデフォルトスタイルを設定する情報を取得します。")]
        [Category("Extend - デザイン")]
        public virtual DataGridViewCellStyleExBase MyDefaultCellStyleNormal
        {
            get
            {
                return _myDefaultCellStyleNormal;
            }
        }

        /// <summary>
        /// SetCellBackColor reads this BackColor for any cell whose ReadOnly is true, including
        /// cells made read-only through their row.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("編集不可(ReadOnly)セルのデフォルトスタイルを設定する情報を取得します。")]
        [Category("Extend - デザイン")]
        public virtual DataGridViewCellStyleExBase MyDefaultCellStyleReadOnly
        {
            get
            {
                return _myDefaultCellStyleReadOnly;
            }
        }

        /// <summary>
        /// DefaultValue(true) only tells the designer which value needs no serialization; the
        /// backing field is initialized elsewhere.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        [Description("データ出力でヘッダ行を出力する場合はTrueを設定します。")]
        [Category("Extend - データ出力")]
        public virtual bool IsExportHeader
        {
            get
            {
                return _isExportHeader;
            }

            set
            {
                _isExportHeader = value;
            }
        }
        #endregion

        #region "コントロール個別設定"
        /// <summary>
        /// Resolves the column index to its Name and delegates, so the name-based overload does the
        /// change check and recolouring.
        /// </summary>
        public virtual void set_CellReadOnly(int columnIndex, int rowIndex, bool value)
        {
            set_CellReadOnly(this.Columns[columnIndex].Name, rowIndex, value);
        }

        public virtual void set_CellReadOnly(string columnName, int rowIndex, bool value)
        {
            // The indexer takes the column name, so the lookup throws if the name or row index
            // does not exist.
            var cell = this[columnName, rowIndex];

            // ReadOnly変更時のみ実施
            if (!(cell.ReadOnly == value))
            {
                // The style is recomputed only when ReadOnly really changes, which avoids
                // restyling unchanged cells.
                cell.ReadOnly = value;
                // Must run after ReadOnly is assigned, because SetCellBackColor chooses the colour
                // from the cell's new ReadOnly value.
                this.SetCellBackColor(cell);
            }
        }

        /// <summary>
        /// Marks a whole row read-only or editable and recolours each of its cells, but only when
        /// the row's ReadOnly value changes.
        /// </summary>
        public virtual void set_RowReadOnly(int rowIndex, bool value)
        {
            var row = this.Rows[rowIndex];

            // ReadOnly変更時のみ実施
            if (!(row.ReadOnly == value))
            {
                // A cell's ReadOnly reports true when its row is read-only, so the recolour loop
                // below sees the new state for every cell.
                row.ReadOnly = value;
                // Covers every column, hidden ones included, so their back colours stay consistent
                // if they are shown later.
                for (int colIndex = 0, loopTo = this.ColumnCount - 1; colIndex <= loopTo; colIndex++)
                    this.SetCellBackColor(row.Cells[colIndex]);
            }
        }

        /// <summary>
        /// Chooses a cell's explicit back colour from its ReadOnly state and the two designer
        /// styles.
        /// </summary>
        private void SetCellBackColor(DataGridViewCell cell)
        {
            // Cell.ReadOnly
            if (cell.ReadOnly)
            {
                // Read-only cells always take the read-only style colour, whatever the normal
                // style holds.
                cell.Style.BackColor = this.MyDefaultCellStyleReadOnly.BackColor;
            }
            else
            {
                // A fresh style object stands for the untouched default. If the normal style's
                // BackColor still equals it, the designer set no colour for editable cells.
                if (new DataGridViewCellStyleExBase().BackColor == this.MyDefaultCellStyleNormal.BackColor)
                {
                    // With no designer colour, the row's inherited colour is copied so the cell
                    // blends in with rows that were never made read-only.
                    cell.Style.BackColor = this.Rows[cell.RowIndex].InheritedStyle.BackColor;
                }
                else
                {
                    // A colour set in the designer wins over the row's inherited colour.
                    cell.Style.BackColor = this.MyDefaultCellStyleNormal.BackColor;
                }
            }
        }
        #endregion

        #region コントロールユーザー変更フラグ管理
        // ダウンロード時に判定するコントロールユーザー変更フラグの取得テスト
        [Browsable(false)]
        public bool UserModified
        {
            // Returns true when an editable, visible grid holds a value in a tracked column that
            // differs from the loaded snapshot, or when the row count changed.
            get
            {
                bool retValue;

                // 厳密にValueChangedイベントの判定を行うと非常に処理が重くなるため現状は以下の方法を採用する (コントロールの表示が揃っているか判定 ※厳密な判定ではない)

                // 非表示、読取専用の場合は「変更なし」を返す
                if (!(this.Enabled && this.Visible && !this.ReadOnly))
                {
                    return false;
                }

                // 変更対象ではない場合は変更しても大丈夫なのでスルー
                var modifiedTargetColumn = this.GetModifiedTargetColumn();
                // With no tracked columns, nothing can count as a change.
                if (modifiedTargetColumn.Count == 0)
                {
                    return false;
                }

                // 本来読み込んだ行と現在の行数判定を行う

                // End Rowの場合
                int isEndRow = 0;
                // The new-row placeholder is excluded from the comparison. For example, four grid
                // rows with AllowUserToAddRows give three compared rows, so _modifiedValue must
                // hold three entries.
                if (this.AllowUserToAddRows)
                {
                    isEndRow = 1;
                }

                // Bindakeの数が等しいことを確認する
                if (this._modifiedValue.Count != this.Rows.Count - isEndRow)
                {
                    retValue = true;
                }
                else
                {
                    // 対象の列を取り出したものを比較する
                    for (int rowIndex = 0, loopTo = this.Rows.Count - isEndRow - 1; rowIndex <= loopTo; rowIndex++)   // isEndRowの場合は最終1行分はぬかす
                    {
                        // Each snapshot entry is indexed by column name and matches the grid row
                        // at the same index, so rows are compared by position and not by key.
                        var beforeData = this._modifiedValue[rowIndex];
                        foreach (string colName in modifiedTargetColumn)
                        {
                            // The value is read through the column name, so each name from
                            // GetModifiedTargetColumn must exist in both the grid and the snapshot
                            // row.
                            object nowValue = this[colName, rowIndex].Value;
                            object readValue = beforeData[colName];

                            // どちらもnullならやり直し
                            if (nowValue is null && readValue is null)
                            {
                                continue;
                            }
                            else if (nowValue is null || readValue is null) // どちらかがnullなら、片方に入力されている場合は他処理に当たっているので無視しても問題ない
                            {
                                // A null on one side and an empty string on the other count as
                                // equal. A null against any other value counts as a change and
                                // ends the scan at once.
                                if (nowValue is string && string.IsNullOrEmpty(Conversions.ToString(nowValue)) || readValue is string && string.IsNullOrEmpty(Conversions.ToString(readValue)))
                                {
                                    continue;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else if (!nowValue.Equals(readValue))
                            {
                                // Equals uses the runtime types, so the same number boxed as two
                                // different types (for example int and long) counts as a change.
                                return true;
                            }
                        }
                    }

                    // 変更対象はすべて同値だった場合は false を返す
                    retValue = false;
                }

                // Only reached when the row counts differ (true) or every tracked value matched
                // (false). Any single difference returns early.
                return retValue;
            }
        }
        #endregion

        #region コントロールクリア拡張

        #region コントロールクリア
        /// <summary>
        /// コントロール配下の入力値をクリアします。
        /// </summary>
        /// <remarks>コントロールクリアコードが散らばると管理しきれず不具合につながるためルーチンで実行する。コントロールクリア用の各種メソッドを追加しておくこと。</remarks>
        public void ControlClear()
        {
            try
            {
                // Raised for the whole call, including the event handlers and the error clearing,
                // and reset in the outer finally even when the ControlClearing handler cancels.
                this._isNowControlClear = true;

                // イベント実行
                var args = new ControlClearingEventArgs();
                // The delegate is copied to a local before the null check, so a handler removed
                // between check and call cannot cause a null invocation.
                var controlClearing = this.ControlClearingEvent;
                if (controlClearing is object)
                {
                    controlClearing(this, args);
                }

                // イベントで拒否された場合は処理を行わない
                if (args.Cancel)
                {
                    // A cancel skips the data clear, the error clear and the ControlCleared event,
                    // so no error text is removed either.
                    return;
                }

                // コントロールクリアの実行
                if (this._isControlClear)
                {
                    // The data is cleared in one of three ways: a BindingSource is emptied, any
                    // other data source is detached, and an unbound grid has its rows removed.
                    if (this.DataSource is BindingSource)
                    {
                        try
                        {
                            // Pending edits are committed before the source is emptied. The flag
                            // is set only around EndEdit and is always reset.
                            this._escCellEndEditCheck = true;
                            this.EndEdit();
                        }
                        finally
                        {
                            this._escCellEndEditCheck = false;
                        }

                        // Bindingが通っているかで処理分け
                        this._cellEnterForceNoEdit = true;
                        // _cellEnterForceNoEdit stays set during Clear, so cell entry events
                        // raised while rows disappear do not start editing.
                        try
                        {
                            ((BindingSource)this.DataSource).Clear();
                        }
                        finally
                        {
                            this._cellEnterForceNoEdit = false;
                        }
                    }
                    else if (this.DataSource is object)
                    {
                        // Detaching a non-BindingSource source removes its rows from the grid but
                        // leaves the source's own data untouched.
                        this.DataSource = null;
                    }
                    else
                    {
                        // Starts at the last real row. With five rows and AllowUserToAddRows,
                        // count becomes 3, so indices 3 to 0 are removed and the new-row
                        // placeholder stays.
                        int count = this.Rows.Count - 1;
                        if (this.AllowUserToAddRows)
                        {
                            count -= 1;
                        }

                        // Removal runs from the end toward 0 so the indices still waiting to be
                        // removed do not shift.
                        for (int i = count; i >= 0; i -= 1)
                        {
                            this.Rows.RemoveAt(i);
                        }
                    }
                }

                // エラーもついでに全部クリア
                this.ErrorClearAll();

                // イベント処理
                var args2 = new ControlClearedEventArgs();
                // Raised only after both the data clear and ErrorClearAll have run, so handlers
                // see an empty grid with no errors.
                var controlCleared = this.ControlClearedEvent;
                if (controlCleared is object)
                {
                    controlCleared(this, args2);
                }
            }
            finally
            {
                // Reset here so that an exception from a handler or from Clear cannot leave the
                // grid marked as clearing.
                this._isNowControlClear = false;
            }
        }
        #endregion

        #region エラーコントロールを全てクリア
        /// <summary>
        /// エラーコントロールを全てクリアします。
        /// </summary>
        public void ErrorClearAll()
        {
            // Clears each cell's and row's error, then the grid's own error-provider entry and the
            // grid-level error list.
            for (int row = 0, loopTo = this.RowCount - 1; row <= loopTo; row++)
                this.ErrorClearRow(row);
            // Assumes the grid sits on a form that MyForm() can find. An empty string removes the
            // error icon shown for the grid control itself.
            this.MyForm().MyErrProvider.SetError(this, "");

            // イベント用のInputErrorInfoもクリア
            this._gridErrorInfo = new InputErrorInfo();
        }
        #endregion

        #region 行に設定した情報をクリア
        /// <summary>
        /// 行に設定した情報をクリア
        /// </summary>
        public void ErrorClearRow(int rowIndex)
        {
            // セルに設定した情報をクリア
            for (int col = 0, loopTo = this.ColumnCount - 1; col <= loopTo; col++)
                this.ErrorClearCell(col, rowIndex);

            // 行に設定した情報をクリア
            this.ClearRowErrorItem(this.Rows[rowIndex]);
        }

        /// <summary>
        /// 行に設定した情報をクリア
        /// </summary>
        public void ErrorClearRow(DataGridViewRow row)
        {
            // Delegates through row.Index. A row that is not in this grid has index -1, and the
            // indexed overload would then fail.
            this.ErrorClearRow(row.Index);
        }
        #endregion

        #region Cellに設定したエラー情報をクリア

        /// <summary>
        /// Cellに設定したエラー情報をクリア(セル指定)
        /// </summary>
        public void ErrorClearCell(DataGridViewCell cell)
        {
            // ErrorTextに情報が入っていた場合はクリアする
            if (cell.ErrorText.Length != 0)
            {
                // Cells with empty ErrorText are skipped, so clearing a large grid leaves most
                // cells untouched.
                this.ClearCellErrorItem(cell);
            }
        }

        /// <summary>
        /// Cellに設定したエラー情報をクリア(Index指定)
        /// </summary>
        public void ErrorClearCell(int colIndex, int rowIndex)
        {
            // The index and name overloads only resolve the cell, so both share the
            // empty-ErrorText check of the cell overload.
            this.ErrorClearCell(this[colIndex, rowIndex]);
        }

        /// <summary>
        /// Cellに設定したエラー情報をクリア(ColumnName指定)
        /// </summary>
        public void ErrorClearCell(string colName, int rowIndex)
        {
            // Looks the column up by name, so an unknown name throws before anything is cleared.
            this.ErrorClearCell(this[colName, rowIndex]);
        }
        #endregion
        #endregion

        #region グリッド操作拡張

        // Rowの削除
        public bool RowRemoveCurrent(bool isEvent)
        {
            // Deletes the current row with confirmation and events, then restores focus to a
            // nearby cell. Returns false whenever nothing was deleted.
            if (this.SelectedCells is object && this.SelectedCells.Count >= 1)
            {
                // The first selected cell decides: when it lies on the new-row placeholder,
                // nothing is deleted.
                var wkc = this.SelectedCells[0];
                // Only moves the current cell to the placeholder when the grid has focus. An
                // exception from that assignment is swallowed and still yields false.
                if (this.Rows[wkc.RowIndex].IsNewRow)
                {
                    try
                    {
                        if (this.ContainsFocus)
                        {
                            this.CurrentCell = wkc;
                        }
                    }
                    catch (Exception ex)
                    {
                        // ProjectData.SetProjectError followed by ClearProjectError records and
                        // discards the exception in the Visual Basic runtime, so the caller only
                        // sees false.
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                        return false;
                    }

                    return false;
                }
            }
            // With no current row there is nothing to delete. If the grid is focused, enabled and
            // visible, the first editable cell is selected instead.
            if (this.CurrentRow is null)
            {
                // The single & evaluates all three properties. The result is the same as &&.
                if (this.ContainsFocus & this.Enabled & this.Visible)
                {
                    this.SelectTopCell();
                }

                return false;
            }
            else if (this.CurrentRow.IsNewRow)
            {
                return false;
            }

            // The address is saved before removal because CurrentCellAddress changes once the row
            // is gone, and the cursor is then placed relative to it.
            var omCurrentCellAddress = this.CurrentCellAddress;
            int omCurrentRow = omCurrentCellAddress.Y;
            omCurrentCellAddress = this.CurrentCellAddress;
            int omCurrentCol = omCurrentCellAddress.X;
            // isEditEnd is passed as true, so an open edit is ended before deletion. Any cancel
            // from an event or the confirmation stops here.
            if (this.RowRemoveAt(this.CurrentRow.Index, true, isEvent) == false)
            {
                return false;
            }

            // Focus is only restored while the grid has focus and rows remain.
            if (this.ContainsFocus & this.RowCount >= 1)
            {
                if (this.RowCount == 1)
                {
                    // With a single row left, the cursor goes to row 0 in the original column.
                    this.CurrentCell = this[omCurrentCol, 0];
                    this.CurrentCell.Selected = true;
                }
                else if (this.RowCount == omCurrentRow && this.Rows[omCurrentRow - 1].IsNewRow)
                {
                    // Branch taken when the deleted index equals the new row count and the row
                    // above it is the placeholder: the cursor goes to the last data row, just
                    // above the placeholder.
                    this.CurrentCell = this[omCurrentCol, this.RowCount - 2];
                    this.CurrentCell.Selected = true;
                }
                else if (this.RowCount == omCurrentRow && !this.Rows[omCurrentRow - 1].IsNewRow)
                {
                    // When the deleted row was the last row of a grid without a placeholder, the
                    // cursor moves up to the new last row. For example, five rows with row 4
                    // deleted leave four rows, and the cursor goes to row 3.
                    this.CurrentCell = this[omCurrentCol, this.RowCount - 1];
                    this.CurrentCell.Selected = true;
                }
                else
                {
                    // Otherwise the row below slid up into the deleted index, so the cursor stays
                    // at the same address on that row.
                    this.CurrentCell = this[omCurrentCol, omCurrentRow];
                    this.CurrentCell.Selected = true;
                }
            }

            // EndEditした方がいい?(Cellの値は残す)
            this.EndEdit();
            return true;
        }

        /// <summary>
        /// 行の削除メソッド
        /// </summary>
        /// <param name="index">削除するインデックス</param>
        /// <param name="isEditEnd">編集中のセルをキャンセルする場合はTrue</param>
        /// <param name="isEvent">削除イベントを実行する場合はTrue</param>
        /// <returns></returns>
        public bool RowRemoveAt(int index, bool isEditEnd, bool isEvent)
        {
            // Deletes one data row after the confirmation and optional events. The three guards
            // reject an empty grid, an out-of-range index and the placeholder row without raising
            // any event.
            if (this.RowCount <= 0)
            {
                return false;
            }

            if (index < 0 || index >= this.RowCount)
            {
                return false;
            }

            if (this.Rows[index].IsNewRow)
            {
                return false;
            }

            try
            {
                if (isEditEnd)
                {
                    // Set whenever isEditEnd is true and reset in the finally block below, so cell
                    // entry events raised during the deletion do not open an editor.
                    this._cellEnterForceNoEdit = true;
                    // EndEdit runs only when a cell is actually being edited, and
                    // _escCellEndEditCheck is raised just for that call.
                    if (this.CurrentCell is object && this.CurrentCell.IsInEditMode)
                    {
                        try
                        {
                            this._escCellEndEditCheck = true;
                            this.EndEdit();
                        }
                        finally
                        {
                            this._escCellEndEditCheck = false;
                        }
                    }
                }

                // Deleteボタンの場合
                var omRow = this.Rows[index];
                // A single cancel flag passes through three stages in order: the custom pre-delete
                // event, the confirmation message, then the standard UserDeletingRow event.
                bool isCancel = false;

                // 自作イベント処理
                if (isEvent)
                {
                    // The custom event runs before the confirmation, so a handler can veto
                    // deletion without the user ever being asked.
                    var args = new UserPreDeletingRowEventArgs(omRow);
                    args.Cancel = isCancel;
                    if (this.UserPreDeletingRowEvent is object)
                    {
                        this.UserPreDeletingRowEvent(this, args);
                    }

                    // The handler's result replaces the flag, so a cancel from the custom event
                    // also skips the confirmation below.
                    isCancel = args.Cancel;
                }

                // フォーム上での確認メッセージ
                if (!isCancel)
                {
                    // RowDeleteMsg returns true to allow deletion. Its result is inverted to fit
                    // the cancel flag.
                    isCancel = !this.RowDeleteMsg();
                }

                // DataGridViewのイベント
                if (isEvent)
                {
                    // The standard event receives any earlier cancel already set. A handler may
                    // clear or set Cancel, and its final value alone decides.
                    var args = new DataGridViewRowCancelEventArgs(omRow);
                    args.Cancel = isCancel;
                    this.OnUserDeletingRow(args);
                    if (args.Cancel)
                    {
                        return false;
                    }
                }
                else if (isCancel)
                {
                    // Without events, only the custom-stage-free path applies: a refused
                    // confirmation stops the deletion.
                    return false;
                }
                // Errors are cleared while the index still points at the row being deleted.
                // Running this after RemoveAt would clear the next row instead.
                this.ErrorClearRow(index);
                // For a data-bound grid, removing the grid row also removes the matching item from
                // the data source.
                this.Rows.RemoveAt(index);
                if (isEvent)
                {
                    var args = new DataGridViewRowEventArgs(omRow);
                    // The event args carry the removed row object, which is no longer in the grid.
                    this.OnUserDeletedRow(args);
                }
            }
            finally
            {
                // Reset even after an early return or an exception. When isEditEnd was false the
                // flag is reset without having been set.
                this._cellEnterForceNoEdit = false;
            }

            // True only after the row was actually removed. Every rejection above returns false.
            return true;
        }

        /// <summary>
        ///   移動処理
        /// </summary>
        /// <param name="isDown"></param>
        public void RowMove(bool isDown)
        {
            // Shifts the current row, or the selected rows, by one position.
            this.RowMove(isDown, 1);
        }


        /// <summary>
        ///   行の一括移動を行う
        /// </summary>
        /// <param name="isDown"></param>
        /// <param name="moveNum"></param>
        public void RowMove(bool isDown, int moveNum)
        {
            // Nothing moves when the count is not positive, there is no current row, the current
            // row is the placeholder, or the grid has at most one row.
            if (moveNum <= 0)
                return;
            if (this.CurrentRow is null)
                return;
            if (this.CurrentRow.IsNewRow)
                return;
            if (this.Rows.Count <= 1)
                return;

            // 行ヘッダクリックなどの非表示行を考慮
            int firstVisibletRowIndex = this.FirstDisplayedScrollingRowIndex;

            // 対象の行を取得する
            List<int> targetRows = new List<int>();
            // Without a multi-cell selection only the current row moves. A selection replaces this
            // list with the distinct selected row indices in ascending order.
            targetRows.Add(this.CurrentRow.Index);
            if (this.SelectedCells is object && this.SelectedCells.Count > 1)
            {
                // Selected cells map to their rows, so two selected cells in one row count once
                // and the row moves once.
                targetRows = this.SelectedCells.OfType<DataGridViewCell>().Where(r => r.Selected).Select(r => r.RowIndex).Distinct().OrderBy(r => r).ToList();
            }

            // 移動数を対象にA現在の対象行の最大値または最小値を移動数を求めておく
            int maxRowIndex = this.Rows.Count - 1;
            // The placeholder row never moves and no row is placed after it, so the lowest allowed
            // index is one above it.
            if (this.Rows[this.Rows.Count - 1].IsNewRow) // 新規Rowなら最終行の一つ手前が対象
            {
                maxRowIndex -= 1;
            }

            // Moving up: when the targets are exactly rows 0 to Last, for example {0,1,2} with
            // Count 3 and Last 2, they are already packed at the top and nothing happens.
            if (!isDown) // 上移動の場合
            {
                // 処理対象が「最上位」なら処理をしない
                if (targetRows.Count == targetRows.Last() + 1)
                    return;

                // 移動数設定
                int endMoveNum = targetRows.Last() + 1 - targetRows.Count;
                // endMoveNum is the largest shift the lowest target can take before the block is
                // packed at the top. For {2,4}, 4+1-2 gives 3, which moves row 4 to row 1. A
                // larger moveNum is capped to it, which also keeps int.MaxValue from overflowing.
                if (endMoveNum < moveNum)
                {
                    moveNum = endMoveNum;
                }
            }
            else // 下移動の場合
            {
                // 処理対象が「最下位」なら処理をしない
                if (maxRowIndex == targetRows.First() + targetRows.Count - 1)
                    return;

                // 移動数設定
                int endMoveNum = maxRowIndex - targetRows.First() - (targetRows.Count - 1);
                // Mirror of the upward cap. With maxRowIndex 5 and targets {1,3}, 5-1-(2-1) gives
                // 3, so row 1 can reach row 4 and row 3 can reach row 5.
                if (endMoveNum < moveNum)
                {
                    moveNum = endMoveNum;
                }
            }

            // 編集中なら編集を抜ける
            if (this.CurrentCell is object && this.CurrentCell.IsInEditMode)
            {
                // An open edit is committed before rows are moved, with _escCellEndEditCheck
                // raised only for that call.
                try
                {
                    this._escCellEndEditCheck = true;
                    this.EndEdit();
                }
                finally
                {
                    this._escCellEndEditCheck = false;
                }
            }

            // 入力していない行を移動してしまうのを回避する
            try
            {
                // Set through the CellEnterForceNoEdit property, unlike the other operations that
                // use the field. It stops the cursor jumps below from opening editors and is reset
                // in finally.
                CellEnterForceNoEdit = true;

                // 実際に行を移動する
                var resultRowIndexList = new List<int>();
                // Rows are processed nearest to the moving edge first, ascending when moving up
                // and descending when moving down, so each move only shifts rows not yet
                // processed.
                for (int loop = 0, loopTo = targetRows.Count - 1; loop <= loopTo; loop++)
                {
                    bool isMove = true;
                    int rowIndex = 0;
                    // Moving up: a target at index loop is already packed at the top (for {0,1,5},
                    // rows 0 and 1 stay), so it is only recorded.
                    if (!isDown)
                    {
                        rowIndex = targetRows[loop];
                        if (loop == rowIndex)
                            isMove = false;
                    }
                    else
                    {
                        rowIndex = targetRows[targetRows.Count - 1 - loop];
                        // Moving down: a target at maxRowIndex - loop is already packed at the
                        // bottom and stays where it is.
                        if (maxRowIndex - loop == rowIndex)
                            isMove = false;
                    }

                    // Unmoved rows are still added to the result list, so they stay selected and
                    // act as the limit for the rows that follow.
                    if (!isMove) // 移動しない場合は処理をスルーして次の行から処理を行う (※この条件は上記で問題がない場合。)
                    {
                        resultRowIndexList.Add(rowIndex);
                    }
                    else if (isMove)
                    {
                        // For a BindingSource the item is moved in the source, and the grid
                        // follows it.
                        if (this.DataSource is BindingSource bindSource)
                        {
                            // Bindingの場合
                            if (!isDown)
                            {
                                // The target index is clamped to 0 for the first moved row. Later
                                // rows are placed just below the previous result. For {1,2,9} with
                                // moveNum 7: 1 goes to 0, 2 would go to -5 and becomes 1, 9 goes
                                // to 2.
                                int insertRowIndex = rowIndex - moveNum;
                                if (resultRowIndexList.Count == 0)
                                {
                                    if (insertRowIndex < 0) // 0(先頭行)以下になる場合は0行目に設定する
                                    {
                                        insertRowIndex = 0;
                                    }
                                }
                                else if (resultRowIndexList.Last() >= insertRowIndex)
                                {
                                    insertRowIndex = resultRowIndexList.Last() + 1;
                                }

                                // The item is read before RemoveAt, and Insert takes the index in
                                // the list shortened by the removal.
                                object omData = bindSource[rowIndex];
                                bindSource.RemoveAt(rowIndex);
                                bindSource.Insert(insertRowIndex, omData);
                                // Setting Position moves the grid's current row to the moved item.
                                // Its value becomes this row's entry in the result list.
                                bindSource.Position = insertRowIndex;
                            }
                            else
                            {
                                // Downward mirror: the first moved row is capped at maxRowIndex,
                                // and each later row goes just above the previous result.
                                int insertRowIndex = rowIndex + moveNum;
                                if (resultRowIndexList.Count == 0)
                                {
                                    if (insertRowIndex > maxRowIndex) // 最大行を超える場合は最大行に設定する
                                    {
                                        insertRowIndex = maxRowIndex;
                                    }
                                }
                                else if (resultRowIndexList.Last() <= insertRowIndex)
                                {
                                    // Keeps this row above the row moved just before it, so the
                                    // block keeps its order.
                                    insertRowIndex = resultRowIndexList.Last() - 1;
                                }

                                object omData = bindSource[rowIndex];
                                bindSource.RemoveAt(rowIndex);
                                bindSource.Insert(insertRowIndex, omData);
                                bindSource.Position = insertRowIndex;
                            }
                            // Taken from Position after the move, so the recorded index is where
                            // the binding actually put the item.
                            resultRowIndexList.Add(bindSource.Position);
                        }
                        else
                        {
                            if (!isDown)
                            {
                                int insertRowIndex = rowIndex - moveNum;
                                if (resultRowIndexList.Count == 0)
                                {
                                    if (insertRowIndex < 0) // 0(先頭行)以下になる場合は0行目に設定する
                                    {
                                        insertRowIndex = 0;
                                    }
                                }
                                else if (resultRowIndexList.Last() >= insertRowIndex)
                                {
                                    insertRowIndex = resultRowIndexList.Last() + 1;
                                }

                                // In an unbound grid the row object itself is detached and
                                // inserted again at the new index.
                                var omRow = this.Rows[rowIndex];
                                this.Rows.RemoveAt(rowIndex);
                                this.Rows.Insert(insertRowIndex, omRow);
                                // Moving the cursor to column 0 of the new row also gives the
                                // index recorded for the result list.
                                this.CurrentCell = this[0, insertRowIndex];
                            }
                            else
                            {
                                int insertRowIndex = rowIndex + moveNum;
                                if (resultRowIndexList.Count == 0)
                                {
                                    if (insertRowIndex > maxRowIndex) // 最大行を超える場合は最大行に設定する
                                    {
                                        insertRowIndex = maxRowIndex;
                                    }
                                }
                                else if (resultRowIndexList.Last() <= insertRowIndex)
                                {
                                    insertRowIndex = resultRowIndexList.Last() - 1;
                                }

                                var omRow = this.Rows[rowIndex];
                                this.Rows.RemoveAt(rowIndex);
                                this.Rows.Insert(insertRowIndex, omRow);
                                this.CurrentCell = this[0, insertRowIndex];
                            }
                            // The row index is read back from the current cell, so the selection
                            // after the loop uses the final positions.
                            resultRowIndexList.Add(this.CurrentCell.RowIndex);
                        }
                    }
                }

                // 非表示となった行のスクロール位置の補正処理
                if (!isDown && firstVisibletRowIndex < this.FirstDisplayedScrollingRowIndex)
                {
                    // After an upward move the grid may have scrolled down. The first visible row
                    // recorded before the move is restored so the view does not jump.
                    this.FirstDisplayedScrollingRowIndex = firstVisibletRowIndex;
                }

                // 移動した行を選択する
                this.ClearSelection();
                // Only rows that ended in the result list are selected, and moved and unmoved
                // targets are included alike.
                foreach (int rowIndex in resultRowIndexList)
                    this.Rows[rowIndex].Selected = true;
            }
            finally
            {
                CellEnterForceNoEdit = false;
            }
        }

        /// <summary>
        ///   行の一括移動を行う
        /// </summary>
        /// <param name="isDown"></param>
        public void RowMoveMost(bool isDown)
        {
            // int.MaxValue is capped to endMoveNum inside RowMove, so the targets move as far as
            // possible toward the top or bottom.
            this.RowMove(isDown, int.MaxValue);
        }

        /// <summary>
        /// チェックボックスセル選択
        /// </summary>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        public void CheckBoxCellSelect(string cName, bool value)
        {
            // The cast throws if the named column is not a DataGridViewCheckBoxColumn.
            this.CheckBoxCellSelect((DataGridViewCheckBoxColumn)this.Columns[cName], value);
        }

        /// <summary>
        /// チェックボックスセル選択
        /// </summary>
        /// <param name="cIndex"></param>
        /// <param name="value"></param>
        public void CheckBoxCellSelect(int cIndex, bool value)
        {
            // Same as the name overload, but the column is found by index.
            this.CheckBoxCellSelect((DataGridViewCheckBoxColumn)this.Columns[cIndex], value);
        }

        /// <summary>
        /// チェックボックスセル選択
        /// </summary>
        /// <param name="column"></param>
        /// <param name="value"></param>
        public void CheckBoxCellSelect(DataGridViewCheckBoxColumn column, bool value)
        {
            // Sets every row in the column to one checked or unchecked value.
            if (this.Rows.Count > 0)
            {
                object omValue = null;
                if (value)
                {
                    // The true/false values come from the checkbox cell in row 0 (true/false when not
                    // set), so every row in the column must use the same TrueValue and FalseValue.
                    // An empty grid does nothing.
                    omValue = ((DataGridViewCheckBoxCell)this[column.Index, 0]).TrueValue ?? true;
                }
                else
                {
                    // Same rule as above for the unchecked value: the FalseValue of the row 0
                    // cell, or false when it is not set.
                    omValue = ((DataGridViewCheckBoxCell)this[column.Index, 0]).FalseValue ?? false;
                }

                // The placeholder row is included, because the loop runs to Rows.Count - 1.
                for (int loop = 0, loopTo = this.Rows.Count - 1; loop <= loopTo; loop++)
                    this[column.Index, loop].Value = omValue;
                // Repaints at once so every changed checkbox is shown.
                this.Refresh();
            }
        }

        /// <summary>
        /// 現在セルが編集できるかチェックします。
        /// </summary>
        public bool IsCellEdit()
        {
            // Checks the current cell through its address. With no current cell the address is
            // (-1,-1), which the guard below turns into false.
            var omCurrentCellAddress = this.CurrentCellAddress;
            return this.IsCellEdit(omCurrentCellAddress.X, omCurrentCellAddress.Y);
        }

        /// <summary>
        /// 編集できるセルかチェックします。
        /// </summary>
        /// <remarks>TAB移動の判定等でも使っている。</remarks>
        /// <param name="colName">対象列名</param>
        public bool IsCellEdit(string colName, int rowIndex)
        {
            // Converts the column name to its index. An unknown name throws in the indexer.
            return this.IsCellEdit(this[colName, rowIndex].ColumnIndex, rowIndex);
        }

        /// <summary>
        /// 編集できるセルかチェックします。
        /// </summary>
        /// <remarks>TAB移動の判定等でも使っている。</remarks>
        /// <param name="colIndex">対象列番号</param>
        public bool IsCellEdit(int colIndex, int rowIndex)
        {
            // A cell is editable only when both indices are non-negative, the grid is not
            // read-only, and the cell is visible and not read-only. The first check that fails
            // returns false.
            if (colIndex < 0 || rowIndex < 0)
            {
                return false;
            }
            else if (this.ReadOnly)
            {
                return false;
            }
            else if (!this[colIndex, rowIndex].Visible)
            {
                // Visible on the cell reflects hidden rows and columns, so hidden cells are never
                // treated as editable.
                return false;
            }
            else if (this[colIndex, rowIndex].ReadOnly)
            {
                // Cell ReadOnly also reports true through a read-only row or column, which covers
                // set_RowReadOnly.
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// 次移動可能なセルを選択します。
        /// </summary>
        public bool SelectNextCell()
        {
            // Moves from the current cell, choosing the target according to _cellMoveMode.
            var omCurrentCellAddress = this.CurrentCellAddress;
            return this.SelectNextCell(omCurrentCellAddress.X, omCurrentCellAddress.Y);
        }

        /// <summary>
        /// 次移動可能なセルを選択
        /// </summary>
        /// <param name="colName">対象セルの列名</param>
        /// <param name="rowIndex">対象行番号</param>
        public bool SelectNextCell(string colName, int rowIndex)
        {
            // Converts the column name to its index for the index overload.
            return this.SelectNextCell(this[colName, rowIndex].ColumnIndex, rowIndex);
        }

        public bool SelectNextCell(int colIndex, int rowIndex)
        {
            // GridDefault moves one row down in the same column, NoMove never moves, and any other
            // mode goes to MySelectNextCell with that mode.
            switch (this._cellMoveMode)
            {
                case CellMoveModeType.GridDefault:
                    {
                        // GridDefualtの条件にあたる場合はグリッドのデフォルトメソッドを実行する
                        if (rowIndex >= this.RowCount - 1)
                        {
                            // No move from the last row, including the placeholder, because it
                            // sits at RowCount - 1.
                            return false;
                        }
                        else
                        {
                            // The CurrentCell setter can fire the grid's cell enter and leave
                            // events and can throw if the move is refused.
                            this.CurrentCell = this[colIndex, rowIndex + 1];
                        }

                        break;
                    }

                case CellMoveModeType.NoMove:
                    {
                        // NoMove always reports no movement, and the current cell is left as it
                        // is.
                        return false;
                    }

                default:
                    {
                        // Its return value is passed back unchanged.
                        return this.MySelectNextCell(colIndex, rowIndex, this._cellMoveMode);
                    }
            }

            // Reached only after a GridDefault move. default(bool) is false, so the caller
            // receives false even though the cell moved.
            return default;
        }

        /// <summary>
        /// 前に移動可能なセルを選択します。
        /// </summary>
        public bool SelectBackCell()
        {
            var omCurrentCellAddress = this.CurrentCellAddress;
            return this.SelectBackCell(omCurrentCellAddress.X, omCurrentCellAddress.Y);
        }

        /// <summary>
        /// 前に移動可能なセルを選択
        /// </summary>
        /// <param name="colName">対象セルの列名</param>
        /// <param name="rowIndex">対象行番号</param>
        public bool SelectBackCell(string colName, int rowIndex)
        {
            return this.SelectBackCell(this[colName, rowIndex].ColumnIndex, rowIndex);
        }

        public bool SelectBackCell(int colIndex, int rowIndex)
        {
            switch (this._cellMoveMode)
            {
                case CellMoveModeType.GridDefault:
                    {
                        if (rowIndex <= 0)
                        {
                            // No move from row 0.
                            return false;
                        }
                        else
                        {
                            // Moves one row up in the same column.
                            this.CurrentCell = this[colIndex, rowIndex - 1];
                        }

                        break;
                    }

                case CellMoveModeType.NoMove:
                    {
                        return false;
                    }

                default:
                    {
                        return this.MySelectBackCell(colIndex, rowIndex, this._cellMoveMode);
                    }
            }
            // Reached only after a GridDefault move, so false is returned here as in
            // SelectNextCell.
            return default;
        }

        public bool SelectTopCell()
        {
            // Selects the first editable cell without making it the current cell.
            return this.SelectTopCell(false);
        }

        public bool SelectTopCell(bool withCurrentCell)
        {
            try
            {
                // Scans rows top to bottom and columns left to right for the first cell that is
                // visible and passes IsCellEdit.
                if (this.Enabled && this.RowCount >= 1)
                {
                    for (int row = 0, loopTo = this.RowCount - 1; row <= loopTo; row++)
                    {
                        if (this.Rows[row].Visible)
                        {
                            for (int col = 0, loopTo1 = this.Columns.Count - 1; col <= loopTo1; col++)
                            {
                                if (this.Columns[col].Visible && this.IsCellEdit(col, row))
                                {
                                    // CurrentCell is set only when asked for and when row 0 is not
                                    // the placeholder. Otherwise the cell is only highlighted.
                                    if (withCurrentCell & this.RowCount >= 1 & !this.Rows[0].IsNewRow)
                                    {
                                        this.CurrentCell = this[col, row];
                                    }

                                    // The old selection is cleared so that only the found cell
                                    // stays selected.
                                    this.ClearSelection();
                                    this[col, row].Selected = true;
                                    return true;
                                }
                            }
                        }
                    }
                }
                // Also returns true when the grid is disabled, has no rows, or has no editable
                // cell, so true does not mean that a cell was selected.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, for example from the CurrentCell setter, is swallowed through the
                // Visual Basic runtime and only reported as false.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return false;
            }
        }
        #endregion

        #region エラーチェック拡張

        #region グリッド単体エラーチェック

        /// <summary>
        /// グリッド全体のエラーチェック
        /// </summary>
        /// <remarks></remarks>
        public bool ErrorCheckAll()
        {
            // 以前のエラーをクリア
            this.ClearAllErrorItem();

            // 自動削除チェック
            this.ExcuteDeleteEmptyRows(); // 空行を自動で削除していまう

            // エラーチェックは行わない
            if (this._runErrorCheck == EnumType.ControlErrorCheckMode.NoCheck)
            {
                // Previous errors are cleared and empty rows deleted before the mode check, so
                // both happen even when NoCheck returns at once.
                return true;
            }
            // 非表示の場合はチェック行為を行わない
            else if (!this.Visible && !this._isErrorCheckForHide)
            {
                // Hidden, disabled or read-only grids pass without checks unless the matching
                // _isErrorCheckFor flag asks for checking anyway.
                return true;
            }
            // 不可(Disable)の場合はチェック行為を行わない
            else if (!this.Enabled && !this._isErrorCheckForDisabled)
            {
                return true;
            }
            // 読取専用の場合はチェック行為を行わない
            else if (this.ReadOnly && !this._isErrorCheckForReadOnly)
            {
                return true;
            }

            // グリッド単位のエラーチェック関数開始前イベント処理とSCatCoreデフォルトのエラーチェック
            {
                // The begin stage runs a cancellable event, then MyErrorCheckGridBegin, then an
                // event that can return messages. A cancel counts as success and skips all later
                // checks.
                var withBlock = new GridBeginErrorCheckingEventArgs();
                var GridBeginErrorChecking = this.GridBeginErrorCheckingEvent;
                if (GridBeginErrorChecking is object)
                {
                    GridBeginErrorChecking(this, withBlock);
                }
                // Cancel in GridBeginErrorChecking returns true, so no cell, row or end checks
                // run.
                if (withBlock.Cancel)
                {
                    return true;
                }
            }
            // A failed base check ends the run before the GridBeginErrorChecked event.
            if (!this.MyErrorCheckGridBegin())
            {
                return false;
            }
            {
                var withBlock = new GridBeginErrorCheckedEventArgs();
                var GridBeginErrorChecked = this.GridBeginErrorCheckedEvent;
                if (GridBeginErrorChecked is object)
                {
                    GridBeginErrorChecked(this, withBlock);
                }
                // Messages from the handler are stored as grid-level errors, and the run ends
                // before any cell is checked.
                if (withBlock.ErrorMessage.Count > 0)
                {
                    this.SetGridErrorItem(withBlock.ErrorMessage);
                    return false;
                }
            }

            // 行のチェック
            long colErrCount = 0;
            // Counters are kept so that every visible cell is checked and each error can be shown,
            // instead of stopping at the first one.
            long rowErrCount = 0;
            for (int row = 0, loopTo = this.RowCount - 1; row <= loopTo; row++)
            {
                // The placeholder and hidden rows are skipped. Hidden columns are skipped in the
                // inner loop.
                if (!this.Rows[row].IsNewRow && this.Rows[row].Visible)
                {
                    bool isRowCellError = false;
                    for (int col = 0, loopTo1 = this.Columns.Count - 1; col <= loopTo1; col++)
                    {
                        if (this.Columns[col].Visible)
                        {
                            // Each call first clears that cell's old error. A false result means a
                            // new error was set on the cell.
                            if (!this.ErrorCheckCell(col, row))
                            {
                                colErrCount += 1;
                                isRowCellError = true;
                            }
                        }
                    }

                    // セルのエラーがなければ行単位のエラーチェックする
                    if (!isRowCellError)
                    {
                        // Row-level checks run only on rows whose cells all passed, so a row never
                        // shows cell and row errors together.
                        if (!this.ErrorCheckRow(row))
                        {
                            rowErrCount += 1;
                        }
                    }
                }
            }

            // 問題があった場合は終了する
            if (colErrCount + rowErrCount > 0)
            {
                // Any cell or row error stops the run before the end stage.
                return false;
            }

            // ElriZaBaseのエラーチェックをする前で処理
            {
                // The end stage mirrors the begin stage. Cancel in GridEndErrorChecking returns
                // true and skips the base end check and the last event.
                var withBlock = new GridEndErrorCheckingEventArgs();
                var GridEndErrorChecking = this.GridEndErrorCheckingEvent;
                if (GridEndErrorChecking is object)
                {
                    GridEndErrorChecking(this, withBlock);
                }
                if (withBlock.Cancel)
                {
                    return true;
                }
            }

            // A failed MyErrorCheckGridEnd returns false before GridEndErrorChecked is raised.
            if (!this.MyErrorCheckGridEnd())
            {
                return false;
            }

            {
                var withBlock = new GridEndErrorCheckedEventArgs();
                var GridEndErrorChecked = this.GridEndErrorCheckedEvent;
                if (GridEndErrorChecked is object)
                {
                    GridEndErrorChecked(this, withBlock);
                }
                // Unlike the begin stage, these messages do not return false here. They only cause
                // a failure through the IsErrorAll check below.
                if (withBlock.ErrorMessage.Count > 0)
                {
                    this.SetGridErrorItem(withBlock.ErrorMessage);
                }
            }

            // 全体エラーチェックに問題があったla終了する
            if (this.IsErrorAll)
            {
                // IsErrorAll decides the final result, so errors recorded by the end handlers or
                // by the base checks make the whole check fail.
                return false;
            }

            // True only when every stage ran without a cancel and no error was recorded.
            return true;
        }
        #endregion

        #region セル
        /// <summary>
        /// セル単体のエラーチェック
        /// </summary>
        /// <remarks>初期化時も使用するためシート単位でのチェック用処理(FormUtils.MyErrorCheckAll)は使用できない。業務用クラスで関数エラーチェックを行う</remarks>
        /// <param name="col">対象列インデックス</param>
        /// <param name="row">対象行インデックス</param>
        /// <returns>エラーが無ければTrueを返します。</returns>
        public bool ErrorCheckCell(int col, int row)
        {
            // Checks the value now stored in the cell, as a check outside user input.
            return this.ErrorCheckCell(col, row, this[col, row].Value, false);
        }

        /// <summary>
        /// セル単体のエラーチェック
        /// </summary>
        /// <remarks>初期化時も使用するためシート単位でのチェック用処理(FormUtils.MyErrorCheckAll)は使用できない。業務用クラスで関数エラーチェックを行う</remarks>
        /// <param name="col">対象列インデックス</param>
        /// <param name="row">対象行インデックス</param>
        /// <param name="isUserInput">入力確定後のイベントの場合はTrue</param>
        /// <returns>エラーが無ければTrueを返します。</returns>
        public bool ErrorCheckCell(int col, int row, bool isUserInput)
        {
            // Uses the stored value, and isUserInput passes through to the events and decides
            // whether combo text linking runs.
            return this.ErrorCheckCell(col, row, this[col, row].Value, isUserInput);
        }

        /// <summary>
        /// セル単体のエラーチェック
        /// </summary>
        /// <remarks>初期化時も使用するためシート単位でのチェック用処理(FormUtils.MyErrorCheckAll)は使用できない。業務用クラスで関数エラーチェックを行う</remarks>
        /// <param name="col">対象列インデックス</param>
        /// <param name="row">対象行インデックス</param>
        /// <param name="editValue">CurrentCellのValueプロパティの値が編集中と異なる場合はセットして渡せるようにしておく。。</param>
        /// <returns>エラーが無ければTrueを返します。</returns>
        public bool ErrorCheckCell(int col, int row, object editValue)
        {
            // editValue lets the caller check the text being typed instead of the committed Value.
            return this.ErrorCheckCell(col, row, editValue, false);
        }

        /// <summary>
        /// セル単体のエラーチェック
        /// </summary>
        /// <remarks>初期化時も使用するためシート単位でのチェック用処理(FormUtils.MyErrorCheckAll)は使用できない。業務用クラスで関数エラーチェックを行う</remarks>
        /// <param name="col">対象列インデックス</param>
        /// <param name="row">対象行インデックス</param>
        /// <param name="editValue">CurrentCellのValueプロパティの値が編集中と異なる場合はセットして渡せるようにしておく。。</param>
        /// <returns>エラーが無ければTrueを返します。</returns>
        public bool ErrorCheckCell(int col, int row, object editValue, bool isUserInput)
        {
            // 以前のエラーをクリア
            this.ClearCellErrorItem(this[col, row]);

            // 非活性エラーチェック判定
            if (!this.IsCellEdit(col, row) && !this._isErrorCheckForCellEdit)
            {
                // A cell that is not editable passes without checks unless
                // _isErrorCheckForCellEdit is set. The old error is already cleared at this point.
                return true;
            }

            // セル単位のエラーチェック関数開始前イベント処理とSCatCoreデフォルトのエラーチェック
            {
                // Handlers receive the cell, the grid and the input flag.
                var withBlock = new CellErrorCheckingEventArgs(this[col, row], this, isUserInput);
                var CellErrorChecking = this.CellErrorCheckingEvent;
                if (CellErrorChecking is object)
                {
                    CellErrorChecking(this, withBlock);
                }
                // A cancel counts as a pass, and the base check and the CellErrorChecked event are
                // skipped.
                if (withBlock.Cancel)
                {
                    return true;
                }
            }
            // A failure in MyErrorCheckCell returns false before CellErrorChecked is raised.
            if (!this.MyErrorCheckCell(col, row, editValue, isUserInput))
            {
                return false;
            }
            {
                var withBlock = new CellErrorCheckedEventArgs(this[col, row], this, isUserInput);
                var CellErrorChecked = this.CellErrorCheckedEvent;
                if (CellErrorChecked is object)
                {
                    CellErrorChecked(this, withBlock);
                }
                // Messages added by the handler are attached to the cell and make it fail.
                if (withBlock.ErrorMessage.Count > 0)
                {
                    // エラー情報が存在する場合はセル単位のエラー処理を走らせる
                    this.SetCellErrorItem(this[col, row], withBlock.ErrorMessage);
                    return false;
                }
            }

            // 別の考え方で入力確定後の場合は結合値が存在するコンボボックスを設定する
            if (!isUserInput)
            {
                // Runs only when the check did not come from user input and the cell passed, so a
                // cell with errors keeps its text unchanged.
                this.ExcuteCellLinkTextToCombo(this[col, row], isUserInput);
            }

            // エラーを設定していない場合は有効
            return true;
        }

        #endregion

        #region 行全体
        /// <summary>
        /// 行単位のエラーチェック
        /// </summary>
        /// <param name="row">対象行</param>
        public bool ErrorCheckRow(int row)
        {
            // The row's old error is cleared first, then handlers may return messages through
            // RowErrorChecked.
            var cRow = this.Rows[row];
            // Clearing first keeps errors from earlier runs from adding up on the row.
            this.ClearRowErrorItem(cRow);
            {
                // Raised only to notify handlers. Cancel is not read afterwards, so
                // RowErrorChecked is raised in every case.
                var withBlock = new RowErrorCheckingEventArgs(cRow, this);
                var RowErrorChecking = this.RowErrorCheckingEvent;
                if (RowErrorChecking is object)
                {
                    RowErrorChecking(this, withBlock);
                }
            }
            {
                // Row validation in this class comes only from these events. There is no base row
                // check such as MyErrorCheckCell.
                var withBlock = new RowErrorCheckedEventArgs(cRow, this);
                var RowErrorChecked = this.RowErrorCheckedEvent;
                if (RowErrorChecked is object)
                {
                    RowErrorChecked(this, withBlock);
                }
                // Any message marks the row with an error and makes it fail. With none the row
                // passes.
                if (withBlock.ErrorMessage.Count > 0)
                {
                    // エラー情報が存在する場合は行単位のエラー処理を走らせる
                    this.SetRowErrorItem(cRow, withBlock.ErrorMessage);
                    return false;
                }
            }

            // エラーを設定していない場合は有効
            return true;
        }
        #endregion

        #region SCatコード

        #region セル単体
        /// <summary>
        /// セル単体のエラー情報を設定
        /// </summary>
        /// <param name="cell">設定するセル</param>
        /// <param name="errMsg">エラー情報</param>
        public void SetCellErrorItem(DataGridViewCell cell, string errMsg)
        {
            // Wraps a single message in a list for the list overload.
            var errList = new List<string>();
            errList.Add(errMsg);
            this.SetCellErrorItem(cell, errList);
        }

        /// <summary>
        /// セル単体のエラー情報を設定
        /// </summary>
        /// <param name="cell">設定するセル</param>
        /// <param name="errMsgList">エラー情報リスト</param>
        public void SetCellErrorItem(DataGridViewCell cell, List<string> errMsgList)
        {
            // 初回実行
            if (!this._cellErrorInfoList.ContainsKey(cell))
            {
                // Each cell gets its own error entry the first time, and later calls add messages
                // to the same entry instead of replacing it.
                this._cellErrorInfoList.Add(cell, new InputErrorInfo());
            }

            // エラー情報を設定
            var inputInfo = this._cellErrorInfoList[cell];
            // Messages add up until ClearCellErrorItem runs. ErrorCheckCell calls it first so that
            // messages from earlier runs are not kept.
            foreach (string errMsg in errMsgList)
                inputInfo.AddError(errMsg);

            // 改行コードへ変換してエラー情報を設定する
            cell.ErrorText = inputInfo["\r\n"].Replace(@"\n", "\r\n");
        }
        #endregion

        #region 行単体

        /// <summary>
        /// 行のエラー情報を設定
        /// </summary>
        /// <param name="row">設定する行</param>
        /// <param name="errMsg">エラー情報</param>
        public void SetRowErrorItem(DataGridViewRow row, string errMsg)
        {
            // Wraps a single message in a list and passes it to the SetRowErrorItem overload that
            // takes a list.
            var errList = new List<string>();
            errList.Add(errMsg);
            this.SetRowErrorItem(row, errList);
        }
        #endregion
        #endregion

        #endregion

    }
}
