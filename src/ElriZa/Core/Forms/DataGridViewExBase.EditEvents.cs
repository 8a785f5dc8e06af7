/*
 * Ties the grid's edit lifecycle to the extended column types. On begin edit, the cell position is
 * saved and, for extended text columns, the length and auto-format steps run. On end edit, their
 * counterparts run in reverse order, and the cell may then be error-checked. When the editing
 * control is shown, its old handlers are removed and text or combo handlers are attached according
 * to the current column's type. Those handlers look up the column from CurrentCellAddress on every
 * event rather than keeping it.
 */
using System;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;

namespace Norroto.ElriZa.Core.Forms
{
    public partial class DataGridViewExBase
    {
        // ***********************************************************
        // 編集開始・終了と編集コントロールへの入力制御の接続
        // ***********************************************************
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // 編集位置を退避(ProcessDialogKeyで参照)
            _editRowIndex = e.RowIndex;
            _editColIndex = e.ColumnIndex;
            // Only extended text columns get the length and format steps; other columns go
            // straight to the base call.
            if (Columns[e.ColumnIndex] is DataGridViewTextBoxColumnExBase colText)
            {
                SetMaxLengthBeginEdit(colText, e.ColumnIndex, e.RowIndex);
                AutoFormatEnter(colText, e.ColumnIndex, e.RowIndex);
            }
            // The base call comes last, so CellBeginEdit subscribers see the cell after its length
            // and format were set.
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            // The base call runs first here, so CellEndEdit subscribers run before AutoFormatLeave
            // and SetMaxLengthEndEdit.
            base.OnCellEndEdit(e);
            if (Columns[e.ColumnIndex] is DataGridViewTextBoxColumnExBase colText)
            {
                // Format then length is the mirror of the begin-edit order.
                AutoFormatLeave(colText, e.ColumnIndex, e.RowIndex);
                SetMaxLengthEndEdit(colText, e.ColumnIndex, e.RowIndex);
            }
            // Enterキー押下に加え、CellEndEditのタイミングでもエラーチェックを実行する
            if (_isDoCheckCellEndEdit && !_escCellEndEditCheck && _runErrorCheck == ControlErrorCheckMode.AllCheck && !ErrorCheckCell(e.ColumnIndex, e.RowIndex, true))
            {
                // The condition short-circuits: ErrorCheckCell runs only when end-edit checking is
                // on, _escCellEndEditCheck is not set and the mode is AllCheck, and the event
                // fires only when that check returns false.
                OnCellUserEditError(new CellUserEditErrorEventArgs(this[e.ColumnIndex, e.RowIndex]));
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            // BindingSourceのデータソースが入れ替わった時の再描画を接続する
            if (DataSource is BindingSource bs)
            {
                // Removing before adding leaves a single subscription when the same BindingSource
                // is assigned again.
                bs.DataSourceChanged -= BindingSourceDataSourceChanged;
                bs.DataSourceChanged += BindingSourceDataSourceChanged;
            }
            base.OnDataSourceChanged(e);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            // 編集コントロールは使い回されるので一度外してから接続する
            e.Control.KeyPress -= EditingControlKeyPressForTextBox;
            e.Control.TextChanged -= EditingControlTextChangedForTextBox;
            e.Control.KeyDown -= EditingControlKeyDownForComboBox;
            e.Control.KeyPress -= EditingControlKeyPressForComboBox;
            e.Control.TextChanged -= EditingControlTextChangedForComboBox;
            // DrawItem exists only on ComboBox, hence the type test before detaching it.
            if (e.Control is ComboBox cmb) cmb.DrawItem -= EditingControlDrawItemForComboBox;
            // Both the control type and the column type must match, so editors of plain columns
            // get no handlers.
            if (e.Control is TextBox && Columns[CurrentCellAddress.X] is DataGridViewTextBoxColumnExBase)
            {
                e.Control.KeyPress += EditingControlKeyPressForTextBox;
                e.Control.TextChanged += EditingControlTextChangedForTextBox;
            }
            else if (e.Control is ComboBox && Columns[CurrentCellAddress.X] is DataGridViewComboBoxColumnExBase)
            {
                e.Control.KeyDown += EditingControlKeyDownForComboBox;
                e.Control.KeyPress += EditingControlKeyPressForComboBox;
                e.Control.TextChanged += EditingControlTextChangedForComboBox;
                ((ComboBox)e.Control).DrawItem += EditingControlDrawItemForComboBox;
            }
        }

        private void EditingControlKeyPressForTextBox(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the keystroke whenever ErrorCheckKeyPressForTextBox returns
            // true.
            if (Columns[CurrentCellAddress.X] is DataGridViewTextBoxColumnExBase col && ErrorCheckKeyPressForTextBox(e, col))
            {
                e.Handled = true;
            }
        }

        private void EditingControlTextChangedForTextBox(object sender, EventArgs e)
        {
            if (Columns[CurrentCellAddress.X] is DataGridViewTextBoxColumnExBase col)
            {
                // Casting sender to TextBox holds because this handler is attached only when the
                // editing control is a TextBox.
                AutoCastTextChangedForTextBox(col, (TextBox)sender);
                MaxLengthTextChangedForTextBox(col, (TextBox)sender);
            }
        }
    }
}
