/*
 * Keeps error text on rows and on the whole grid, keeps linked text and combo columns in step,
 * finds checked rows, applies colours, removes empty rows, snapshots values for change detection,
 * writes visible rows to CSV and takes over Enter/Tab navigation. Row errors gather in per-row
 * InputErrorInfo objects held in _rowErrorInfoList, and grid errors gather in _gridErrorInfo,
 * which is shown through the owning form's error provider. The link methods copy a value from a
 * text column to its linked combo column or back, and the per-column and refresh versions run that
 * over every non-new row. CSV export first checks that there are rows, then asks a delegate for
 * the file name (a save dialog that remembers the last path in the form's settings file, or a
 * fixed name), then writes the header and rows. The key overrides validate the edited value before
 * moving to the next or previous cell, or leave the grid once the editable rows run out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Exceptions;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.IO;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms;

public partial class DataGridViewExBase : DataGridView, IControlClear, IUserModified
{
    /// <summary>
    /// グリッド行にエラー情報をセットする
    /// </summary>
    /// <param name="row">行</param>
    /// <param name="errMsgList">エラーメッセージリスト</param>
    public void SetRowErrorItem(DataGridViewRow row, List<string> errMsgList)
    {
        // The first error for a row creates its InputErrorInfo. Later calls reuse that same
        // object, so messages from earlier calls stay and the new ones are added after them.
        if (!_rowErrorInfoList.ContainsKey(row))
            _rowErrorInfoList.Add(row, new InputErrorInfo());
        InputErrorInfo errItem = _rowErrorInfoList[row];
        // Messages are added in list order. The collected text is then read with a CRLF argument,
        // and every literal backslash-n pair in it is turned into a real CRLF, so the row's error
        // text can span several lines.
        foreach (var errInfo in errMsgList)
        {
            errItem.AddError(errInfo);
        }

        // 改行文字列置換
        row.ErrorText = errItem["\r\n"].Replace(@"\n", "\r\n");
    }

    /// <summary>
    /// グリッドビュー全体へエラーアイテムを追加
    /// </summary>
    /// <param name="errMsg">エラーメッセージ</param>
    public void SetGridErrorItem(string errMsg)
    {
        // A single message is wrapped in a one-item list so that both overloads go through the
        // same accumulation path.
        var errList = new List<string>();
        errList.Add(errMsg);
        SetGridErrorItem(errList);
    }

    /// <summary>
    /// グリッドビュー全体へエラーアイテムを追加
    /// </summary>
    /// <param name="errMsgList">エラーメッセージリスト</param>
    public void SetGridErrorItem(List<string> errMsgList)
    {
        foreach (var errInfo in errMsgList)
        {
            _gridErrorInfo.AddError(errInfo);
        }

        // The whole accumulated text is pushed to the form's error provider on every call, not
        // only the new messages. After two calls with "A" and then "B", the provider shows both.
        MyForm().MyErrProvider.SetError(this, _gridErrorInfo["\r\n"], _errorProviderSetting);
    }

    /// <summary>
    /// 現在のセルが選択しているセルでリンクコンボとセル値連携執行
    /// </summary>
    /// <param name="isUserInput">ユーザー操作かどうか</param>
    /// <returns>適応アイテム有無</returns>
    public bool ExcuteCellLinkTextToCombo(bool isUserInput)
    {
        // CurrentCell must be set, because the cell overload reads its ColumnIndex straight away.
        return ExcuteCellLinkTextToCombo(CurrentCell, isUserInput);
    }

    /// <summary>
    /// 現在のセルが選択しているセルでリンクコンボとセル値連携執行
    /// </summary>
    /// <param name="cname">セル名</param>
    /// <param name="rindex">行インデックス</param>
    /// <param name="isUserInput">ユーザー操作かどうか</param>
    /// <returns>適応アイテム有無</returns>
    public bool ExcuteCellLinkTextToCombo(string cname, int rindex, bool isUserInput)
    {
        // The name and row index are resolved through the grid indexer, so both must refer to an
        // existing column and row.
        return ExcuteCellLinkTextToCombo(this[cname, rindex], isUserInput);
    }

    /// <summary>
    /// 現在のセルが選択しているセルでリンクコンボとセル値連携執行
    /// </summary>
    /// <param name="cindex">列インデックス</param>
    /// <param name="rindex">行インデックス</param>
    /// <param name="isUserInput">ユーザー操作かどうか</param>
    /// <returns>適応アイテム有無</returns>
    public bool ExcuteCellLinkTextToCombo(int cindex, int rindex, bool isUserInput)
    {
        return ExcuteCellLinkTextToCombo(this[cindex, rindex], isUserInput);
    }

    /// <summary>
    /// 現在のセルが選択しているセルでリンクコンボとセル値連携執行
    /// </summary>
    /// <param name="cell">セル</param>
    /// <param name="isUserInput">ユーザー操作かどうか</param>
    /// <returns>適応アイテム有無</returns>
    public bool ExcuteCellLinkTextToCombo(DataGridViewCell cell, bool isUserInput)
    {
        // Text-to-combo direction. Returns true when no link is configured, when the value was
        // copied or cleared, or when it already matched. Returns false when the combo has no data
        // source or the value is not a key in it. For example, text "A01" whose combo data source
        // has an item with ValueMember "A01" sets the combo to "A01" and returns true; text "Z99"
        // with no such item clears the combo and returns false.
        if (Columns[cell.ColumnIndex] is DataGridViewTextBoxColumnExBase)
        {
            var col = (DataGridViewTextBoxColumnExBase)Columns[cell.ColumnIndex];
            // An empty link name means there is nothing to keep in step, and that counts as
            // success.
            if (col.LinkComboColumnName.Length == 0)
                return true;
            // The linked column is cast to the extended combo type, so a link name that points at
            // any other column type throws InvalidCastException here.
            var targetComboCol = (DataGridViewComboBoxColumnExBase)Columns[col.LinkComboColumnName];
            // Without a data source there is no list to look the key up in, so the combo is left
            // as it is and the method reports failure.
            if (targetComboCol.DataSource is null)
                return false;
            // Clearing the text cell also clears the linked combo, so the pair never shows a stale
            // selection.
            if (cell.Value is null) // リンク先のテキストBoxも初期化
            {
                this[col.LinkComboColumnName, cell.RowIndex].Value = null;
                return true;
            }

            // When the combo already holds an equal value, no write is made.
            if (this[col.LinkComboColumnName, cell.RowIndex].Value is not null && cell.Value.Equals(this[col.LinkComboColumnName, cell.RowIndex].Value))
                return true; // リンク先のコンボで同じ値なら飛ばす
            // The key test is done by SharedReflection.IsListKey against the data source and the
            // combo's ValueMember, using the text cell's value.
            if (SharedReflection.IsListKey((System.Collections.IEnumerable)targetComboCol.DataSource, targetComboCol.ValueMember, cell.Value)) // ターゲットが入力値キーを持っていれば
            {
                this[col.LinkComboColumnName, cell.RowIndex].Value = cell.Value; // リンク先も入力値を設定
                // The combo cell's error is cleared only for user input. Calls from loading or
                // refreshing pass false and leave existing errors in place.
                if (isUserInput)
                    ClearCellErrorItem(this[col.LinkComboColumnName, cell.RowIndex]);
                return true;
            }
            else
            {
                // An unknown key empties the combo and returns false, telling the caller that no
                // item matched.
                this[col.LinkComboColumnName, cell.RowIndex].Value = null; // リンク先は初期化
                return false;
            }
        }
        else if (Columns[cell.ColumnIndex] is DataGridViewComboBoxColumnExBase)
        {
            // Combo-to-text direction: the combo cell's value is copied into the linked text
            // column.
            var col = (DataGridViewComboBoxColumnExBase)Columns[cell.ColumnIndex];
            if (col.LinkTextColumnName.Length == 0)
                return true;
            // As in the other branch, the linked column must be the extended text column type or
            // the cast throws.
            var targetTextCol = (DataGridViewTextBoxColumnExBase)Columns[col.LinkTextColumnName];
            if (cell.Value is null)
                return false;
            // The combo value is cast to string, so a non-string value throws
            // InvalidCastException. A null or empty value returns false and leaves the text cell
            // untouched.
            if (((string)cell.Value).Length == 0)
                return false;
            // Unlike the text branch, a null text cell is not tested first. Equals on null is
            // simply false, so the value is then written.
            if (cell.Value.Equals(this[col.LinkTextColumnName, cell.RowIndex].Value)) // リンク先のコンボで同じ値なら飛ばす
                return true;
            this[col.LinkTextColumnName, cell.RowIndex].Value = cell.Value; // リンク先も入力値を設定
            if (isUserInput)
                ClearCellErrorItem(this[col.LinkTextColumnName, cell.RowIndex]);
            return true;
        }

        // Columns of any other type have no link, and the result is false.
        return false;
    }

    /// <summary>
    /// 現在のグリッドビュー列をロード時に一度データを出す処理
    /// </summary>
    /// <param name="cname">セル名</param>
    public void ExcuteCellLinkTextToCombo(string cname)
    {
        // Runs the link over every data row of one column with isUserInput false, so no errors are
        // cleared. The per-row results are discarded.
        var loopTo = RowCount - 1;
        for (int i = 0; i <= loopTo; i++)
        {
            if (!Rows[i].IsNewRow)
            {
                ExcuteCellLinkTextToCombo(this[cname, i], false);
            }
        }
    }

    /// <summary>
    /// 現在のグリッドビュー列をロード時に一度データを出す処理
    /// </summary>
    /// <param name="cindex">セルインデックス</param>
    public void ExcuteCellLinkTextToCombo(int cindex)
    {
        // Same loop as the name-based overload, addressing the column by index.
        var loopTo = RowCount - 1;
        for (int i = 0; i <= loopTo; i++)
        {
            if (!Rows[i].IsNewRow)
            {
                ExcuteCellLinkTextToCombo(this[cindex, i], false);
            }
        }
    }

    /// <summary>
    /// 「グリッドビューが持ってるセルインタフェースプロパティ = TRUE」、「グリッドビューの行数 LOOP」、「LOOP中のTextBoxが持ってるセルインタフェースプロパティ = TRUE」
    /// この条件を満たしたら行った値連携を再描画互換性で行います
    /// </summary>
    public void ExcuteCellLinkTextToComboRefresh()
    {
        // A column is re-linked only when it implements IGridItemLink, has IsAutoLink set and
        // IsMustLinkExcute() returns true. Each column that qualifies is re-linked across all of
        // its data rows.
        var loopTo = Columns.Count - 1;
        for (int i = 0; i <= loopTo; i++)
        {
            var col = Columns[i];
            if (col is IGridItemLink)
            {
                var nCol = (IGridItemLink)col;
                if (nCol.IsAutoLink)
                {
                    if (nCol.IsMustLinkExcute())
                        ExcuteCellLinkTextToCombo(i);
                }
            }
        }
    }

    /// <summary>
    /// チェックボックスがチェックの状態の行を返します
    /// </summary>
    /// <param name="colIndex">対象チェックボックスのセルインデックス</param>
    public List<int> GetCheckedRowIndexs(int colIndex)
    {
        // The public Checked/UnChecked overloads differ only in the flag passed on. The name-based
        // ones turn the name into a column index first.
        return MyGetCheckedRowIndexs(true, colIndex);
    }

    /// <summary>
    /// チェックボックスがチェックの状態の行を返します
    /// </summary>
    /// <param name="colName">対象チェックボックスの列名</param>
    public List<int> GetCheckedRowIndexs(string colName)
    {
        return MyGetCheckedRowIndexs(true, Columns[colName].Index);
    }

    /// <summary>
    /// チェックボックスがチェックの状態ではない行を返します
    /// </summary>
    /// <param name="colIndex">対象チェックボックスのセルインデックス</param>
    public List<int> GetUnCheckedRowIndexs(int colIndex)
    {
        return MyGetCheckedRowIndexs(false, colIndex);
    }

    /// <summary>
    /// チェックボックスがチェックの状態ではない行を返します
    /// </summary>
    /// <param name="colName">対象チェックボックスの列名</param>
    public List<int> GetUnCheckedRowIndexs(string colName)
    {
        return MyGetCheckedRowIndexs(false, Columns[colName].Index);
    }

    /// <summary>
    /// GetCheckedRowIndexs処理メイン
    /// </summary>
    private List<int> MyGetCheckedRowIndexs(bool @checked, int colIndex)
    {
        var retValue = new List<int>();
        // An empty grid returns an empty list before the column type is checked, so a wrong column
        // type only throws when rows exist.
        if (RowCount <= 0)
            return retValue;
        if (Columns[colIndex] is not DataGridViewCheckBoxColumnExBase)
            throw new BaseException("チェック状態の行取得でセルタイプが拡張チェックボックス以外が引き渡されました。", false);
        var targetCol = (DataGridViewCheckBoxColumnExBase)Columns[colIndex];
        var loopTo = Rows.Count - 1;
        for (int i = 0; i <= loopTo; i++)
        {
            if (!Rows[i].IsNewRow)
            {
                // FormattedValue is cast to bool, so the column's formatted value must be a bool.
                // With row 0 checked, row 1 unchecked and row 2 the new row, the checked call
                // returns [0] and the unchecked call returns [1]. The new row is never returned.
                if (@checked == (bool)this[colIndex, i].FormattedValue)
                {
                    retValue.Add(i);
                }
            }
        }

        return retValue;
    }

    /// <summary>
    /// 列の色設定
    /// </summary>
    public void SetMyDefaultCellStyle()
    {
        // Applies the default style to every column in index order.
        var loopTo = Columns.Count - 1;
        for (int i = 0; i <= loopTo; i++)
            SetMyDefaultCellStyle(i);
    }

    /// <summary>
    /// 列の色設定
    /// </summary>
    public void SetMyDefaultCellStyle(string cname)
    {
        SetMyDefaultCellStyle(Columns[cname]);
    }

    /// <summary>
    /// 列の色設定
    /// </summary>
    public void SetMyDefaultCellStyle(int cindex)
    {
        SetMyDefaultCellStyle(Columns[cindex]);
    }

    /// <summary>
    /// 列の色設定
    /// </summary>
    /// <param name="column">対象列</param>
    public void SetMyDefaultCellStyle(System.Windows.Forms.DataGridViewColumn column)
    {
        // Nothing changes while _useMyDefaultCellStyle is false. Read-only columns take
        // _myDefaultCellStyleReadOnly and all others take _myDefaultCellStyleNormal.
        if (_useMyDefaultCellStyle)
        {
            DataGridViewCellStyleExBase def = _myDefaultCellStyleNormal;
            if (column.ReadOnly)
                def = _myDefaultCellStyleReadOnly;
            // The column's own DefaultCellStyle is changed in place. Only the five colour and font
            // properties below are copied, so alignment, format and other settings stay as they
            // were.
            var style = column.DefaultCellStyle;
            style.BackColor = def.BackColor;
            style.Font = def.Font;
            style.ForeColor = def.ForeColor;
            style.SelectionBackColor = def.SelectionBackColor;
            style.SelectionForeColor = def.SelectionForeColor;
        }
    }

    /// <summary>
    /// 行の背景色を既定色に戻す
    /// </summary>
    /// <param name="row">対象行</param>
    public void SetRowStyleDefaultBackColor(int row)
    {
        // A row index outside 0..Rows.Count-1 is ignored without an error. Each cell of the row is
        // passed to SetCellBackColor.
        if (row >= 0 && row < Rows.Count)
        {
            var loopTo = ColumnCount - 1;
            for (int i = 0; i <= loopTo; i++)
                SetCellBackColor(this[i, row]);
        }
    }

    /// <summary>
    /// 行の背景色を指定色に変更する
    /// </summary>
    /// <param name="row">対象行</param>
    /// <param name="bkColor">指定背景色</param>
    public void SetRowStyleBackColor(int row, Color bkColor)
    {
        // The colour is set on each cell's own Style, which takes precedence over row and column
        // default styles for those cells.
        if (row >= 0 && row < Rows.Count)
        {
            var loopTo = ColumnCount - 1;
            for (int i = 0; i <= loopTo; i++)
                this[i, row].Style.BackColor = bkColor;
        }
    }

    /// <summary>
    /// 行の背景色を指定値分変更する
    /// </summary>
    /// <param name="row">対象行</param>
    /// <param name="bkColor">指定背景色</param>
    /// <param name="value">値</param>
    public void SetRowStyleBackColor(int row, Color bkColor, int value)
    {
        if (row >= 0 && row < Rows.Count)
        {
            // Each channel is shifted by value and clamped to 0..255, and Color.FromArgb with
            // three arguments gives full alpha. For example, bkColor (250,200,100) with value 10
            // becomes (260,210,110), clamped to (255,210,110). A negative value darkens the colour
            // instead.
            int r = bkColor.R + value;
            int g = bkColor.G + value;
            int b = bkColor.B + value;
            if (r < 0)
                r = 0;
            if (r > 255)
                r = 255;
            if (g < 0)
                g = 0;
            if (g > 255)
                g = 255;
            if (b < 0)
                b = 0;
            if (b > 255)
                b = 255;
            var brightColor = Color.FromArgb(r, g, b);
            var loopTo = ColumnCount - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                var cell = this[i, row];
                // The test uses the column's inherited back colour and compares all four ARGB
                // channels with White. A cell in a pure white column gets bkColor unchanged, and
                // every other cell gets the shifted colour.
                var myColor = Columns[i].InheritedStyle.BackColor;
                if (myColor.A == Color.White.A & myColor.R == Color.White.R & myColor.G == Color.White.G & myColor.B == Color.White.B) // 色が白なら 濃さを変えない
                {
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    cell.Style.BackColor = brightColor; // そうでなければ 濃さを変える
                }
            }
        }
    }

    /// <summary>
    /// ExportToCsvメソッドを実行する前にダイアログで保存ファイル名を取得してからExportToCsvを実行
    /// </summary>
    /// <param name="isErrorEmptyRow">新規入力行にデータが有る場合はエラーにするかどうか</param>
    /// <returns>正常に導き出したかどうか</returns>
    public bool ExportDialogToCsv(bool isErrorEmptyRow)
    {
        // The dialog supplies the file name. Cancelling makes the delegate return null, which ends
        // the export with false.
        return ExportToCsv(isErrorEmptyRow, () => ShowSaveDialog(GridDataExportTypeList.Csv, ""));
    }

    /// <summary>
    /// Uses the given name directly. No dialog is shown and no path is stored in the settings file.
    /// </summary>
    public bool ExportDirectToCsv(bool isErrorEmptyRow, string fileName)
    {
        return ExportToCsv(isErrorEmptyRow, () => fileName);
    }

    /// <summary>
    /// グリッドビューの値をファイルに出力を行います。
    /// </summary>
    /// <param name="isErrorEmptyRow">新規入力行にデータが有る場合はエラーにするかどうか</param>
    /// <param name="getFileName">返却ファイル名格納デリゲートメソッド</param>
    /// <returns>正常に処理を終えたかどうか</returns>
    public bool ExportToCsv(bool isErrorEmptyRow, Func<string> getFileName)
    {
        // The emptiness check runs before the name is requested, so no dialog appears for a grid
        // with nothing to export.
        if (!ExportErrorEmptyRow(isErrorEmptyRow))
            return false;
        string fileName = getFileName();
        if (fileName is null) // ユーザーが保存キャンセル
            return false;
        // The using block disposes the writer even when writing throws. Every field is written
        // with IsEncircle on and a comma delimiter.
        using (var output = new ExportCsvWriter())
        {
            int resultRows = 0;
            output.Open(fileName, false);
            output.IsEncircle = true;
            output.Delimiter = ",";

            // ヘダー作成
            if (_isExportHeader)
            {
                var loopTo = ColumnCount - 1;
                for (int i = 0; i <= loopTo; i++)
                {
                    // Header cells come only from visible columns of the three base column types.
                    // That is the same filter used for the data fields, so the header and each row
                    // have the same field count.
                    if (Columns[i].Visible && (Columns[i] is DataGridViewTextBoxColumn || Columns[i] is DataGridViewComboBoxColumn || Columns[i] is DataGridViewCheckBoxColumn))
                    {
                        var exCol = Columns[i];
                        string e = exCol.HeaderText;
                        // The header text is passed by ref, and whatever the writer leaves in that
                        // argument is assigned back to the column's HeaderText.
                        output.WriteFieldAppend(ref e);
                        exCol.HeaderText = e;
                    }
                }

                output.WriteFieldEnd();
            }

            // 行データ作成
            var loopTo1 = Rows.Count - 1;
            // Rows are counted in resultRows only when written. The new row and hidden rows are
            // skipped.
            for (int i = 0; i <= loopTo1; i++)
            {
                var myRow = Rows[i];
                if (!myRow.IsNewRow)
                {
                    if (myRow.Visible)
                    {
                        var loopTo2 = ColumnCount - 1;
                        for (int n = 0; n <= loopTo2; n++)
                        {
                            var col = Columns[n];
                            if (col.Visible) // 表示アイテムのみ行う
                            {
                                // Only text, combo and checkbox columns give fields, in the header
                                // as in the data rows.
                                if (col is DataGridViewTextBoxColumn || col is DataGridViewComboBoxColumn || col is DataGridViewCheckBoxColumn)
                                {
                                    string retStr = "";
                                    var value = myRow.Cells[n].Value;
                                    // A combo cell exports its FormattedValue, meaning its display
                                    // text, and a null combo value exports an empty field. A check
                                    // box exports ON/OFF labels: its value is parsed with
                                    // bool.TryParse on ToString(), so "True" gives ON, while null,
                                    // an unparsable value or an int 1 ("1" fails to parse) all
                                    // give OFF.
                                    if (value is not null && col is DataGridViewComboBoxColumn)
                                        retStr = Convert.ToString(myRow.Cells[n].FormattedValue);
                                    else if (col is DataGridViewCheckBoxColumn)
                                    {
                                        retStr = "チェックＯＦＦ";
                                        bool b;
                                        if (value is not null && bool.TryParse(value.ToString(), out b)) // 型変換エラーが無ければ
                                        {
                                            if (b) // boolの状態で判定する
                                                retStr = "チェックＯＮ";
                                            else
                                                retStr = "チェックＯＦＦ";
                                        }
                                    }
                                    else if (value is not null)
                                        retStr = Convert.ToString(value);
                                    // Every kept column writes exactly one field, even when it is
                                    // empty, so the columns stay aligned.
                                    output.WriteFieldAppend(ref retStr);
                                }
                            }
                        }

                        output.WriteFieldEnd();
                        resultRows += 1;
                    }
                }
            }

            // The count is shown with thousands separators, so 1234 rows appear as "1,234". The
            // message is shown before the writer is disposed at the end of the using block.
            MessageBoxExBase.ShowInformation(MsgEnumInformation.ExcuteComp, string.Format("出力件数：{0}件", resultRows.ToString("#,##0")));
            return true;
        }
    }

    /// <summary>
    /// 新規入力行にデータが有る場合はエラーにするかどうか
    /// </summary>
    /// <param name="isErrorEmptyRow">エラーにするかどうか</param>
    private bool ExportErrorEmptyRow(bool isErrorEmptyRow)
    {
        // With AllowUserToAddRows on, the new row is included in Rows.Count, so one row means no
        // data. For example, true with Rows.Count 1 fails, and false with Rows.Count 0 fails. When
        // isErrorEmptyRow is false, the result is always true, and a header-only file can be
        // written.
        int checkRows = 0;
        if (AllowUserToAddRows)
            checkRows = 1;
        if (isErrorEmptyRow && Rows.Count <= checkRows)
        {
            MessageBoxExBase.ShowError("出力対象のデータ(行)が存在しません。");
            return false;
        }

        return true;
    }

    /// <summary>
    /// ユーザーが保存場所を指定する為ダイアログを表示し格納先情報を返します
    /// </summary>
    /// <param name="exportType">エキスポート区分</param>
    /// <param name="initDir">既定のフォルダ格納用</param>
    private string ShowSaveDialog(GridDataExportTypeList exportType, string initDir)
    {
        // The same dialog object from _exportFileDialog is reused, so any setting not overwritten
        // below carries over from the previous call.
        var dialogObj = _exportFileDialog.MySaveFileDialog;
        dialogObj.Title = "データ保存先を指定してください";
        string readFileName = null;
        // The last saved path is read from the form's settings file under the key from
        // GetSaveExportFilePathKey. When the file does not exist, readFileName stays null and the
        // fallback below is used.
        if (System.IO.File.Exists(MyForm().SharedInfo.ControlValueManagementPath)) // コントロール編集情報設定ファイルが存在していたら
        {
            readFileName = SharedIO.SimpleXmlDocumentRead(MyForm().SharedInfo.ControlValueManagementPath, GetSaveExportFilePathKey()); // 格納ファイル情報を確認
        }

        if (readFileName is null) // 格納ファイル情報を確認できなかったらキャッシュ情報から設定
        {
            try
            {
                // A null or empty initDir leaves InitialDirectory as it was. The only caller in
                // this file passes "".
                if ((initDir ?? "") != "")
                {
                    dialogObj.InitialDirectory = initDir;
                }
            }
            catch (Exception)
            {
                // 読み込みでエラーが生じても無視
            }

            // The suggested name is ViewItemName, and a fixed default name is used when that is
            // empty.
            dialogObj.FileName = ViewItemName;
            if ((dialogObj.FileName ?? "") == "")
            {
                dialogObj.FileName = "明細出力データ";
            }
        }
        else
        {
            try
            {
                // The stored path is split into folder and file name. An exception, such as one
                // caused by an invalid path, is ignored and the dialog opens with whatever was
                // already set.
                dialogObj.InitialDirectory = System.IO.Path.GetDirectoryName(readFileName);
                dialogObj.FileName = System.IO.Path.GetFileName(readFileName);
            }
            catch (Exception)
            {
                // 読み込みでエラーが生じても無視
            }
        }

        // Only Csv and Xls set an extension and filter. Any other value keeps the dialog's
        // previous ones.
        switch (exportType)
        {
            case GridDataExportTypeList.Csv:
                {
                    dialogObj.DefaultExt = "csv";
                    dialogObj.Filter = "ＣＳＶファイル|*.csv";
                    break;
                }

            case GridDataExportTypeList.Xls:
                {
                    dialogObj.DefaultExt = "xls";
                    dialogObj.Filter = "エクセルファイル|*.xls";
                    break;
                }
        }

        // A cancel returns null without touching the settings file. Otherwise the chosen name is
        // written back, so the next export from this grid opens in the same place.
        if (dialogObj.ShowDialog() != DialogResult.OK)
            return null;
        SharedIO.SimpleXmlDocumentWrite(MyForm().SharedInfo.ControlValueManagementPath, GetSaveExportFilePathKey(), dialogObj.FileName, true, true);
        return dialogObj.FileName;
    }

    /// <summary>
    /// コントロール編集情報設定ファイルに格納の際に使用する格納先ファイル利用キー情報
    /// </summary>
    private string GetSaveExportFilePathKey()
    {
        // Example: form "MainForm" and grid "dgvList" give "MainForm.dgvList.DataExport", so each
        // grid on each form remembers its own path.
        return string.Format("{0}.{1}.DataExport", MyForm().Name, Name);
    }

    protected internal void OnColumnControlSearching(ColumnControlSearchingEventArgs e)
    {
        // The delegate is copied to a local before the null check, so an unsubscribe between the
        // check and the call cannot make the call hit null. The raise methods below follow the
        // same pattern.
        var handler = ColumnControlSearchingEvent;
        if (handler is not null)
            handler(this, e);
    }

    protected internal void OnColumnControlSearched(ColumnControlSearchedEventArgs e)
    {
        var handler = ColumnControlSearchedEvent;
        if (handler is not null)
        {
            handler(this, e);
        }
    }

    protected internal void OnColumnUserControlSearch(ColumnUserControlSearchEventArgs e)
    {
        var handler = ColumnUserControlSearchEvent;
        if (handler is not null)
        {
            handler(this, e);
        }
    }

    protected internal void OnColumnSemiAutoSearch(ColumnSemiAutoSearchEventArgs e)
    {
        var handler = ColumnSemiAutoSearchEvent;
        if (handler is not null)
        {
            handler(this, e);
        }
    }

    /// <summary>
    /// グリッドのDefaultValuesNeededイベントを強制的に発生させるメソッド
    /// </summary>
    /// <param name="rowIndex">対象行</param>
    protected internal void OnDefaultValuesNeededForce(int rowIndex)
    {
        // Raises DefaultValuesNeeded for an existing row, which the grid normally does only for a
        // new row. rowIndex must be a valid index into Rows.
        OnDefaultValuesNeeded(new DataGridViewRowEventArgs(Rows[rowIndex]));
    }

    /// <summary>
    /// チェックボックスの背景を色を変える処理(全行)を行う
    /// </summary>
    public void DrawCheckBoxBackColor()
    {
        // Every column is visited. Columns that are not extended check box columns, or that have
        // IsChangeCheckColor off, are left alone by the inner overload.
        var loopTo = Columns.Count - 1;
        for (int colIndex = 0; colIndex <= loopTo; colIndex++)
            DrawCheckBoxBackColor(colIndex);
    }

    /// <summary>
    /// チェックボックスの背景を色を変える処理(全行)を行う
    /// </summary>
    /// <param name="colIndex">チェックボックスのインデックス</param>
    public void DrawCheckBoxBackColor(int colIndex)
    {
        var targetCol = Columns[colIndex]; // 追加したチェックボックス
        if (targetCol is DataGridViewCheckBoxColumnExBase)
        {
            var checkCol = (DataGridViewCheckBoxColumnExBase)targetCol;
            if (checkCol.IsChangeCheckColor)
            {
                // The new row is skipped, and only data rows are coloured.
                var loopTo = Rows.Count - 1;
                for (int rowIndex = 0; rowIndex <= loopTo; rowIndex++)
                {
                    if (!Rows[rowIndex].IsNewRow)
                    {
                        DrawCheckBoxBackColor(checkCol, rowIndex);
                    }
                }
            }
        }
    }

    /// <summary>
    /// チェックボックスの背景を色を変える処理(指定行)を行う
    /// </summary>
    /// <param name="colIndex">チェックボックスのインデックス</param>
    /// <param name="rowIndex">対象行</param>
    public void DrawCheckBoxBackColor(int colIndex, int rowIndex)
    {
        var targetCol = Columns[colIndex]; // 追加したチェックボックス
        if (targetCol is DataGridViewCheckBoxColumnExBase)
        {
            DrawCheckBoxBackColor((DataGridViewCheckBoxColumnExBase)targetCol, rowIndex);
        }
    }

    /// <summary>
    /// チェックボックスの背景を色を変える処理(指定行)を行う
    /// </summary>
    /// <param name="col">チェックボックスの拡張グリッドインタフェース</param>
    /// <param name="rowIndex">対象行</param>
    public void DrawCheckBoxBackColor(DataGridViewCheckBoxColumnExBase col, int rowIndex)
    {
        var checkCol = col; // 追加したチェックボックス
        if (checkCol.IsChangeCheckColor)
        {
            // The colour goes on the row's DefaultCellStyle, so the whole row changes colour. When
            // several check box columns have IsChangeCheckColor set, the one processed last
            // decides the row colour, although any cell-level Style.BackColor still overrides it.
            var dcs = Rows[rowIndex].DefaultCellStyle;
            string val = "";
            if (this[checkCol.Name, rowIndex].Value is not null)
                val = this[checkCol.Name, rowIndex].Value.ToString();
            // The cell value and TrueValue/FalseValue (true/false when not set) are compared as
            // strings. A value that matches neither leaves the row colour unchanged.
            if ((checkCol.TrueValue ?? true).ToString() == val)
            {
                dcs.BackColor = checkCol.CheckColorON;
            }
            else if ((checkCol.FalseValue ?? false).ToString() == val)
            {
                dcs.BackColor = checkCol.CheckColorOFF;
            }
        }
    }

    /// <summary>
    /// 「DataGridView.DeleteEmptyRows <> None」　なら空行削除実行する(null)と""空文字が対象
    /// </summary>
    public void ExcuteDeleteEmptyRows()
    {
        // The DeleteEmptyRows setting only switches deletion on or off here: any value other than
        // None behaves the same.
        if (DeleteEmptyRows == DeleteEmptyRowsType.None)
            return;
        if (RowCount == 0)
            return;
        // A grid holding only the new row has nothing to examine.
        if (RowCount == 1 && Rows[0].IsNewRow) // 新規行しかなかったら下の For-Loop を抜ける為
            return;
        // deleteList holds one flag per row index. A visible non-new row starts as deletable, and
        // any IDeleteEmptyRows column that reports a non-empty value clears its flag. Columns
        // without that interface are not examined, so a row with data only in plain columns is
        // still deleted.
        var deleteList = new List<bool>(); // 空行と入力オレンジ以外で入力がある行が削除可能な行
        var loopTo = RowCount - 1;
        int i;
        int n;
        for (i = 0; i <= loopTo; i++)
        {
            deleteList.Add(false);
            if (!Rows[i].IsNewRow) // 新規行は処理しない
            {
                if (Rows[i].Visible) // 表示行のみ対象
                {
                    deleteList[i] = true;
                    var loopTo1 = ColumnCount - 1;
                    for (n = 0; n <= loopTo1; n++)
                    {
                        if (Columns[n] is IDeleteEmptyRows) // 拡張GridViewのセルなら
                        {
                            if (!((IDeleteEmptyRows)Columns[n]).IsEmptyValue(this[n, i].Value)) // 空行チェック
                                deleteList[i] = false;
                        }
                    }
                }
            }
        }
        // 消去実行
        for (i = deleteList.Count - 1; i >= 0; i -= 1)
        {
            // Removal runs from the last index down, so removing a row never shifts the indexes of
            // rows still to be checked.
            if (deleteList[i])
                Rows.RemoveAt(i);
        }
    }

    /// <summary>
    /// ユーザー操作で初期表示値から変更があったかどうか判別格納情報をリセット
    /// </summary>
    public void UserModifiedReset()
    {
        // The snapshot is replaced on every call. It stays empty when the grid is disabled,
        // hidden, read-only or has no target columns. Otherwise it holds one dictionary per
        // non-new row in row order, keyed by column name.
        _modifiedValue = new List<Dictionary<string, object>>();

        // 有効かつ入力可能な場合
        if (Enabled && Visible && !ReadOnly)
        {
            var modifiedCols = GetModifiedTargetColumn();
            if (modifiedCols.Count > 0)
            {
                int rowCount = Rows.Count - 1;
                for (int rowIndex = 0; rowIndex <= rowCount; rowIndex++)
                {
                    if (!Rows[rowIndex].IsNewRow)
                    {
                        var temp = new Dictionary<string, object>();
                        foreach (var colName in modifiedCols)
                        {
                            temp.Add(colName, this[colName, rowIndex].Value);
                        }
                        _modifiedValue.Add(temp);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 編集キャンセルの状態でValidatingイベントが発生した時のメソッド
    /// </summary>
    /// <param name="e"></param>
    protected internal void OnCellUserEditError(CellUserEditErrorEventArgs e)
    {
        var handler = CellUserEditErrorEvent;
        if (handler is not null)
        {
            handler(this, e);
        }
    }

    /// <summary>
    /// キー押下イベント(行制御)
    /// </summary>
    /// <param name="keyData">キー値</param>
    protected override bool ProcessDialogKey(Keys keyData)
    {
        // The finally block restores the default cursor whenever Cursor.Current is null on the way
        // out, whichever branch returned.
        try
        {
            if (RowCount > 0)
            {
                // Enter/Tab handling applies only when rows exist and error checking is on.
                // Masking keyData with 0xFFFF drops the modifier bits, so Shift+Tab still matches
                // Tab, and the Shift state is read separately through SharedKeyboard.
                if (_runErrorCheck != ControlErrorCheckMode.NoCheck)
                {
                    // 入力項目Enterキー、入力項目Tabキー制御
                    if (IsMustEnterKeyProcess((int)keyData & 0xFFFF) || IsMustTabKeyProcess((int)keyData & 0xFFFF))
                    {
                        // 最終行でテキストが入っていなかったら処理終了
                        if (Rows[_editRowIndex].IsNewRow && EditingControl is not null && EditingControl.Text == "")
                        {
                            // ShiftKeyが押下されているかどうか
                            if (Norroto.ElriZa.Core.Utility.SharedKeyboard.ShiftKeyDown())
                            {
                                // This branch handles an empty editor on the new row: the edit is
                                // ended so the new row is not committed as data, and focus moves
                                // back.
                                try
                                {
                                    // _escCellEndEditCheck is set only for the duration of
                                    // EndEdit, and the finally block resets it even if EndEdit
                                    // throws.
                                    _escCellEndEditCheck = true;
                                    EndEdit();
                                }
                                catch (InvalidOperationException)
                                {
                                    // 何もしない
                                }
                                finally
                                {
                                    _escCellEndEditCheck = false;
                                }

                                // Shift moves back to the previous cell. Without Shift, focus
                                // leaves the grid only when IsNewRowNextControl is set, and
                                // otherwise it stays on the empty new row.
                                SelectBackCell();
                            }
                            else if (IsNewRowNextControl)
                            {
                                try
                                {
                                    _escCellEndEditCheck = true;

                                    // 編集状態から抜けることでセル編集、編集コントロール初期化
                                    EndEdit();
                                }
                                catch (InvalidOperationException)
                                {
                                    // 何もしない
                                }
                                finally
                                {
                                    _escCellEndEditCheck = false;
                                }

                                // SelectNextControl is called with forward, tab-stop-only, nested
                                // and wrap all true, so focus moves to the form's next tab stop
                                // after the grid, wrapping to the first one.
                                try
                                {
                                    // For-GrigViewGroup moveFocus Code
                                    // 最終行だったら違うコントロールへ移動する
                                    FindForm().SelectNextControl(this, true, true, true, true);
                                }
                                catch (InvalidOperationException)
                                {
                                    // 何もしない
                                }
                            }

                            // The key is consumed in all of these cases, so the grid's own
                            // Enter/Tab handling never runs for an empty new row.
                            return true;
                        }
                        // 入力項目Enterキー、入力項目Tabキー制御でオレンジじゃないセルならチェック。オレンジセルはコレクションに通過しないので飛ばす。
                        else
                        {
                            // The value validated is the cell value. For a combo editor that is
                            // not DropDownList style, the typed text is used instead, because it
                            // may not yet be committed to the cell.
                            object cellValue = CurrentCell.Value;
                            if (EditingControl is not null && EditingControl is ComboBox)
                            {
                                var editComb = (ComboBox)EditingControl;
                                // 編集状態でコンボボックスのセルの場合
                                if (editComb.DropDownStyle != ComboBoxStyle.DropDownList)
                                    cellValue = editComb.Text; // 編集状態のテキストにしとくんだ
                            }

                            // ユーザー編集後の処理
                            if (!DoCheckUserEdit(cellValue))
                                return true;

                            // ShiftKeyが押下されているかどうか
                            if (Norroto.ElriZa.Core.Utility.SharedKeyboard.ShiftKeyDown())
                                SelectBackCell();
                            else
                                SelectNextCell();
                            // When DoCheckUserEdit rejects the value, focus stays on the cell.
                            // Otherwise it moves back with Shift, or forward without it. In both
                            // cases the key is consumed.
                            return true;
                        }
                    }
                }
            }

            // All other keys, and every key when checking is off or the grid is empty, go to the
            // standard handling.
            return base.ProcessDialogKey(keyData);
        }
        finally
        {
            if (Cursor.Current is null)
                Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// キー押下イベント(行制御)
    /// </summary>
    /// <param name="e">キーイベント</param>
    protected override bool ProcessDataGridViewKey(KeyEventArgs e)
    {
        // Enter first raises the row-select event for the current row, then goes on to the
        // navigation below. e.KeyCode already carries no modifier bits, so no mask is needed here.
        if (IsMustEnterKeyProcess((int)e.KeyCode))
        {
            if (CurrentRow is not null)
                RaiseUserRowSelectEvent(CurrentRow.Index);
        }

        // 入力項目Enterキー、入力項目Tabキー制御
        if (IsMustEnterKeyProcess((int)e.KeyCode) || IsMustTabKeyProcess((int)e.KeyCode))
        {
            var crtAdds = CurrentCellAddress;
            // MaxEditRows 0 means no limit. With MaxEditRows 3, row index 2 gives 3 > 3, which is
            // false, so navigation continues. Row index 3 gives 4 > 3, so focus moves back with
            // Shift or leaves the grid when IsNewRowNextControl is set.
            if (crtAdds.Y + 1 > MaxEditRows & MaxEditRows != 0)
            {
                // ShiftKeyが押下されているかどうか
                if (SharedKeyboard.ShiftKeyDown())
                {
                    SelectBackCell();
                }
                else if (IsNewRowNextControl)
                {
                    try
                    {
                        // For-GrigViewGroup moveFocus Code
                        // 最終行だったら違うコントロールへ移動する
                        FindForm().SelectNextControl(this, true, true, true, true);
                    }
                    catch (InvalidOperationException)
                    {
                        // 何もしない
                    }
                }
                return true;
            }
            // 行追加オプションが可能で、オプションの押下キーがEnterキー
            else if (e.KeyCode == Keys.Return && _isBeginEditKeyPressEnter && IsCellEdit() && (Columns[CurrentCellAddress.X] is DataGridViewColumn.DataGridViewTextBoxColumnExBase || Columns[CurrentCellAddress.X] is DataGridViewColumn.DataGridViewComboBoxColumnExBase))
            {
                // When the option is on and the current cell is an editable extended text or combo
                // cell, Enter opens the editor with its contents selected instead of moving on.
                base.BeginEdit(true);
                return true;
            }
            // ShiftKeyが押下されているかどうか
            else if (Norroto.ElriZa.Core.Utility.SharedKeyboard.ShiftKeyDown())
                SelectBackCell();
            else
                SelectNextCell();
            // Every Enter and Tab key that reaches this point is consumed after moving back or
            // forward.
            return true;
        }

        // Keys other than Enter and Tab are left to the standard grid handling.
        return base.ProcessDataGridViewKey(e);
    }
}
