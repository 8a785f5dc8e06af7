/*
 * Validates and normalises what users type into the grid's editing controls, and checks committed
 * cell values against per-column rules. In a text cell, ErrorCheckKeyPressForTextBox rejects or
 * rewrites each key before it is typed, and the text-changed helpers trim the text to its byte
 * limit and convert the whole text to narrow or cased form. Combo editing controls save the key
 * code on KeyDown so that KeyPress can decide whether to start the column's search. Multi-column
 * combos paint each item from up to four column settings. MyErrorCheckCell sends a cell to the
 * text or combo check, and each check reports the first failed rule through SetCellErrorItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Norroto.ElriZa.Core.Utility;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace Norroto.ElriZa.Core.Forms
{
    public partial class DataGridViewExBase : DataGridView, Intfs.IControlClear, Intfs.IUserModified
    {

        #region 入力文字チェック制御

        ///<summary>テキストのキー入力制限・ユーザー入力文字の自動キャストを行う</summary>
        ///<returns>返却：ハンドルフラグ。True=処理を跳ね返す、False=キー入力を処理する。</returns>
        private bool ErrorCheckKeyPressForTextBox(KeyPressEventArgs e, DataGridViewTextBoxColumnExBase col)
        {

            // キー入力の制限しない場合
            if (col.ErrorCheckType == DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.None)
                return false;

            //押されたキーが特殊キーの場合は
            if (Utility.SharedControl.IsKeyPressSystemKey(e))
            {
                // Columns with ErrorCheckType None and keys that SharedControl counts as system
                // keys return false before any type test, so the restriction never blocks them.
                return false;
            }

            // Each case looks only at this one character as a string, and true means the key
            // should be discarded. Rules about the whole value are applied later by
            // MyErrorCheckForTextBox.
            char cc = e.KeyChar;
            string str = cc.ToString();

            // 型
            switch (col.ErrorCheckType)
            {
                // Number accepts a key only when SharedCheck.IsNumeric approves the single
                // character.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Number:

                    // 数値のみ
                    if (!(SharedCheck.IsNumeric(str)))
                    {
                        return true;
                    }
                    break;
                // Numeric accepts one ASCII digit 0-9, a minus sign only when IsNumericMinus is
                // set, and a decimal point only when MaxNumericSyosu is above zero. With
                // MaxNumericSyosu at 0, pressing '.' is rejected.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:

                    // 数値のみまたは小数のみまたはマイナス付き

                    if (Regex.IsMatch(str, "^[0-9]$"))
                    {
                        // 数値のみ
                    }
                    else if (col.IsNumericMinus && str == "-")
                    {
                        // マイナス入力を許可する
                    }
                    else if (col.MaxNumericSyosu > 0 && str == ".")
                    {
                        // 小数入力を許可する
                    }
                    else
                    {
                        // Any other character, such as '+' or ',', falls through to here and is
                        // rejected.
                        return true;
                    }
                    break;
                // When IsAutoCast is on, NarrowChar converts the key first and then validates the
                // converted text. A full-width 'Ａ' is therefore checked as 'A' and accepted.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowChar:

                    // 全角文字を半角文字に変換
                    string hNarrow = str;
                    if (col.IsAutoCast == true)
                    {
                        // StrConv with VbStrConv.Narrow and locale 0 turns full-width characters
                        // into half-width ones. Without IsAutoCast the raw character is validated,
                        // so full-width input is rejected.
                        hNarrow = Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                    }

                    // 半角文字のみ
                    // ※半角カタカナを除く
                    if (!(SharedCheck.IsNarrowChar(hNarrow)))
                    {
                        // Rejection is decided on the converted value. When conversion changed the
                        // key and produced exactly one character, KeyChar is replaced so the edit
                        // box receives the narrow character. The Length == 1 test keeps char.Parse
                        // from throwing on a result of any other length; in that case the original
                        // key goes through unchanged.
                        return true;
                    }
                    // 半角に自動変換する場合
                    if (str != hNarrow && hNarrow.Length == 1)
                    {
                        // 半角へ変換しStrConvで変換できないである日本語文字置き換える
                        e.KeyChar = char.Parse(hNarrow);
                    }
                    break;
                // LowerNarrowChar applies Narrow and then Lowercase, so a full-width 'Ａ' becomes
                // 'a' before the checks.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.LowerNarrowChar:

                    // 全角文字を半角文字に変換
                    string hLower = str;
                    if (col.IsAutoCast == true)
                    {
                        hLower = Strings.StrConv(Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Narrow, 0), Microsoft.VisualBasic.VbStrConv.Lowercase, 0);
                    }
                    // 半角文字のみかつ小文字のみ
                    // ※半角カタカナを除く
                    if (!(SharedCheck.IsNarrowChar(hLower)) | !(SharedCheck.IsLowerChar(hLower)))
                    {
                        // The non-short-circuit | runs both IsNarrowChar and IsLowerChar, and
                        // failing either one rejects the key. An accepted converted character
                        // replaces KeyChar below, exactly as in the NarrowChar case.
                        return true;
                    }
                    // 半角小文字に自動変換する場合
                    if (str != hLower && hLower.Length == 1)
                    {
                        // 半角へ変換しStrConvで変換できないである日本語文字置き換える
                        e.KeyChar = char.Parse(hLower);
                    }
                    break;
                // UpperNarrowChar mirrors the lowercase case but applies Uppercase, so a
                // full-width 'ａ' is delivered as 'A'.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.UpperNarrowChar:

                    // 全角文字を半角文字に変換
                    string hUpper = str;
                    if (col.IsAutoCast == true)
                    {
                        hUpper = Strings.StrConv(Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Narrow, 0), Microsoft.VisualBasic.VbStrConv.Uppercase, 0);
                    }
                    // 半角文字のみかつ大文字のみ
                    // ※半角カタカナを除く
                    if (!(SharedCheck.IsNarrowChar(hUpper)) | !(SharedCheck.IsUpperChar(hUpper)))
                    {
                        // As in the lowercase case, the converted character must pass both
                        // IsNarrowChar and IsUpperChar, or the key is discarded.
                        return true;
                    }
                    // 半角大文字に自動変換する場合
                    if (str != hUpper && hUpper.Length == 1)
                    {
                        // 半角へ変換しStrConvで変換できないである日本語文字置き換える
                        e.KeyChar = char.Parse(hUpper);
                    }
                    break;
                // All four date formats accept only keys that SharedCheck.IsNumeric approves. The
                // format itself is checked when the cell is validated.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateYYYYMMDD:
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateYYYYMM:
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateMMDD:
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateYYMMDD:
                    if (!(SharedCheck.IsNumeric(str)))
                    {
                        // 数値のみ
                        return true;
                    }
                    break;
            }
            // Reaching here means the key passed its type's rule, or its type has no case in the
            // switch, so it is processed normally.
            return false;
        }

        #endregion 入力文字チェック制御

        #region テキストの文字数制限

        ///<summary>テキストの最大文字数ルールに則り制御する</summary>
        ///<param name="col">対象のカラム情報</param>
        ///<example>切替てきた状態にある場合</example>
        ///<return>True：入力文字列をトリミングした場合</return>
        private bool MaxLengthTextChangedForTextBox(DataGridViewTextBoxColumnExBase col, TextBox src)
        {
            // 文字数カウントの制限を設けない場合
            if (col.IsMaxLengthSJis == false)
            {
                // With IsMaxLengthSJis off no byte limit applies, and false reports that nothing
                // was trimmed.
                return false;
            }

            // 入力文字が入力文字数をオーバーした場合
            if (Utility.SharedString.GetByteCountUni(src.Text) > col.MaxInputLength)
            {
                // カーソルの位置を退避
                int cur = src.SelectionStart;
                // 入力禁止文字を最大長まで切り出す（SJIS単位でトリミングを行うので文字が分割されてしまうことあり）
                src.Text = Utility.SharedString.ByteSubStringUni(src.Text, col.MaxInputLength);
                // カーソル位置の再現
                if ((0 <= cur & cur <= col.MaxInputLength))
                {
                    // Assigning Text resets the caret, so the saved position is put back when it
                    // lies between 0 and MaxInputLength. Without this step the user would lose
                    // their place after a trim.
                    src.SelectionStart = cur;
                }
                else
                {
                    // A caret beyond the limit is placed at MaxInputLength. For example, with
                    // MaxInputLength 10 and the caret at 12 after a paste, the caret ends at 10.
                    src.SelectionStart = col.MaxInputLength;
                }
                // Text whose GetByteCountUni count exceeds MaxInputLength is cut to that length by
                // ByteSubStringUni, and true reports the trim.
                return true;
            }
            else
            {
                // 何もしない
                return false;
            }
        }

        #endregion テキストの文字数制限

        #region テキスト自動キャスト

        ///<summary>テキストのキー入力表示チェックでキャストされないを行うの処理を制御する</summary>
        ///<param name="col">対象のカラム情報</param>
        private void AutoCastTextChangedForTextBox(DataGridViewTextBoxColumnExBase col, TextBox src)
        {

            // With IsAutoCast off the text is left as typed. When it is on, the whole current text
            // is converted, which also covers characters that did not arrive as single KeyPress
            // events, such as pasted text.
            if (col.IsAutoCast == true)
            {
                // str starts as the current text, and only the three narrow types change it below.
                string str = src.Text;

                // 型
                switch (col.ErrorCheckType)
                {
                    // Number and Numeric have no conversion, so str stays equal to the text and
                    // nothing is reassigned.
                    case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Number:
                        break;
                    case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
                        break;
                    // NarrowChar converts every full-width character in the text, so "ＡＢ１" becomes
                    // "AB1".
                    case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowChar:
                        // 半角文字のみ
                        str = Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                        break;
                    // Applies Narrow and then Lowercase, so "ＡＢ" becomes "ab".
                    case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.LowerNarrowChar:
                        // 半角小文字のみ
                        str = Strings.StrConv(Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Narrow, 0), Microsoft.VisualBasic.VbStrConv.Lowercase, 0);
                        break;
                    // Applies Narrow and then Uppercase, so "ａｂ" becomes "AB".
                    case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.UpperNarrowChar:
                        // 半角大文字のみ
                        str = Strings.StrConv(Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Narrow, 0), Microsoft.VisualBasic.VbStrConv.Uppercase, 0);
                        break;

                }

                // 元と異なる場合
                if (src.Text != str)
                {
                    // カーソルの位置を退避
                    int cur = src.SelectionStart;
                    // 文字列格納
                    src.Text = str;
                    // カーソル位置の再現
                    if ((0 <= cur & cur <= col.MaxInputLength))
                    {
                        // Text is reassigned only when conversion changed it, so an unchanged
                        // value never causes a Text update. After a change, the caret is restored
                        // when it lies within 0 to MaxInputLength.
                        src.SelectionStart = cur;
                    }
                    else
                    {
                        // As in the length trim, a caret past MaxInputLength is clamped to it.
                        src.SelectionStart = col.MaxInputLength;
                    }
                }
            }
        }

        #endregion テキスト自動キャスト

        #region コンボリストキー入力

        ///<summary>キーダウンした際の処理通知</summary>
        ///<example>入力用コンボボックスがコードで値変更後に検索機能の復元を行う場合に使用</example> 
        private void EditingControlKeyDownForComboBox(object sender, KeyEventArgs e)
        {
            // ただの結果を退避しておく
            _editComboKeyDownChar = e.KeyCode;
        }

        ///<summary>押されたキーが入力用の場合は特殊処理を実施する\r\n対象：コントローラＩＤ、コンボボックスの検索</summary>
        private void EditingControlKeyPressForComboBox(object sender, KeyPressEventArgs e)
        {

            // KeyPressEventArgs carries only KeyChar, so the KeyCode comes from
            // _editComboKeyDownChar. KeyDown saved it for the same key just before this event.
            // Separately from the search, a character that IsMustEnterKeyProcess accepts by its
            // Strings.Asc code is turned into a Return through ProcessDialogKey, as if Enter had
            // been pressed.
            DataGridViewColumnCollection cs = Columns;
            Point curp = this.CurrentCellAddress;
            // The current cell's column index picks the column, and only columns implementing
            // IControlSearch can start a search.
            System.Windows.Forms.DataGridViewColumn src = cs[curp.X];
            if (src is Intfs.IControlSearch)
            {
                Intfs.IControlSearch isrc = (Intfs.IControlSearch)src;

                // 検索条件を満たしている場合
                if (IsMustControlSearch(isrc, _editComboKeyDownChar))
                {
                    // 検索前に編集中の値を確定する
                    try
                    {
                        // _escCellEndEditCheck is set while EndEdit commits the typed value before
                        // the search starts. The finally block clears it even if EndEdit throws,
                        // so the flag cannot stay set. After the search starts, e.Handled discards
                        // the key so it is not typed into the combo.
                        _escCellEndEditCheck = true;
                        // 入力値の一時退避を行う
                        EndEdit();
                    }
                    finally
                    {
                        _escCellEndEditCheck = false;
                    }

                    // セルの退避後に検索用コントローラを起動する
                    isrc.ControlSearchExcute();

                    // キー入力の初期化
                    e.Handled = true;

                }
            }

            // キー入力されたものが特定入力の場合はＥＮＴＥＲキーを押下したかのようにハンドルする
            if (IsMustEnterKeyProcess(Strings.Asc(e.KeyChar)))
            {
                // Ｅｎｔｅｒ
                ProcessDialogKey(Keys.Return);
            }
        }

        ///<summary>キー入力後に一致する文字列を探す</summary>
        ///<example>コンボボックスで入力文字列を自動的に選択状態にする。</example>
        private void EditingControlTextChangedForComboBox(object sender, EventArgs e)
        {
            // 入力しているコンボボックス
            var cmb = (ComboBox)sender;

            // ドロップダウンリスト以外の場合
            if (cmb.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                // 文字に一致するコンボボックスのインデックスを取得する
                int idx = cmb.FindStringExact(cmb.Text);

                //**** 検索結果有りかつ現在のインデックスと検索結果が異なる場合 ****
                if (idx != -1 && cmb.SelectedIndex != idx)
                {
                    // 入力済み文字の後方を選択状態にするのでカーソル位置を退避
                    int cur = cmb.SelectionStart;
                    // 検索結果で対象のインデックスを選択整形
                    cmb.SelectedIndex = idx;
                    // 選択状態からカーソル位置を戻す
                    cmb.SelectionStart = cur;
                }
            }
        }
        #endregion コンボリストキー入力

        #region コンボリスト描画制御

        ///<summary>マルチカラムコンボボックスの座標を更新し描画する</summary>
        private void EditingControlDrawItemForComboBox(object sender, DrawItemEventArgs e)
        {
            // The current column is cast directly to DataGridViewComboBoxColumnExBase, so a column
            // of another type would raise InvalidCastException here.
            DataGridViewColumnCollection cs = Columns;
            Point curp = this.CurrentCellAddress;
            DataGridViewComboBoxColumnExBase cmd = (DataGridViewComboBoxColumnExBase)cs[curp.X];
            // Only multi-column combos are painted by this handler. For other columns it returns
            // without drawing anything.
            var cmb = (ComboBox)sender;

            // マルチカラムの場合
            if (cmd.IsMultiColumn)
            {

                // コンボボックスのプロパティを格納
                var lcmg = GetMultiColumnSettingList(cmd);

                // 背景描画
                e.DrawBackground();

                // インデックスが選択されている場合かつ
                if ((e.Index != -1))
                {


                    //*************************************************
                    // 点線描画用のペン作成
                    var p2 = new Pen(Color.Gray);
                    // A dotted gray pen draws the separators between columns. The pen and the text
                    // brush are created for each item drawn and are disposed after the loop.
                    p2.DashStyle = DashStyle.Dot;

                    // １項目の矩形を退避
                    var rect = e.Bounds;

                    // 列のデフォルト表示幅を取得し総和をとる
                    int dislayWidth = 0;
                    int idx = 0;
                    for (idx = 0; idx <= lcmg.Count - 1; idx++)
                    {
                        dislayWidth = dislayWidth + lcmg[idx].DisplayWidth;
                    }

                    // 文字列描画用のブラシ
                    var drawBrush = new SolidBrush(e.ForeColor);

                    // dispostion is the running x coordinate. It starts at the item's left edge
                    // and advances by each setting's DisplayWidth.
                    int dispostion = rect.X;

                    // 描画用、定義された列分だけ繰り返し表示を行う
                    int i = 0;
                    // Settings are walked in order 1 to 4, and drawing stops at the first one with
                    // an empty DisplayMember, so a blank setting hides every later one. Each text
                    // is read by reflection from the item's public property named by DisplayMember
                    // and cast to string. That property must therefore exist on the item type and
                    // hold a string.
                    for (i = 0; i <= lcmg.Count - 1; i++)
                    {
                        // 1列
                        var cms = lcmg[i];

                        //*********************************
                        // 表示名が未入力の場合は抜ける

                        // 表示名の長さが0の場合
                        if (cms.DisplayMember.Length == 0)
                        {
                            // 抜ける
                            break;
                        }

                        //**********************
                        // 列毎の表示項目の描画

                        // 表示名からの文字列
                        string str = (string)cmb.Items[e.Index].GetType().GetProperty(cms.DisplayMember).GetValue(cmb.Items[e.Index], null);

                        //文字を描いて表示 
                        e.Graphics.DrawString(str, e.Font, drawBrush, dispostion, rect.Y);

                        //********************
                        // 表示座標を移動する

                        // 値
                        int v1 = cms.DisplayWidth;

                        // 現在の表示位置を計算
                        dispostion = dispostion + v1;

                        //****************
                        // 枠線を描画する

                        // 最後の列でなく 次の表示列が存在清する場合
                        if ((i < lcmg.Count - 1))
                        {
                            // A divider is drawn only when another setting follows with a
                            // non-empty DisplayMember, so no line trails the last visible column.
                            if (lcmg[i + 1].DisplayMember.Length > 0)
                            {
                                // The line sits 3 pixels left of where the next column starts.
                                // With widths 50 and 80 from rect.X 0, text lands at 0 and 50, and
                                // dividers at 47 and, when a third column shows, 127.
                                e.Graphics.DrawLine(p2, dispostion - 3, rect.Y, dispostion - 3, rect.Y + rect.Height);
                            }
                        }
                    }

                    //フォーカスを受け取っている場合は
                    //四角い枠線を描く
                    e.DrawFocusRectangle();

                    //ブラシとペンを解放する
                    drawBrush.Dispose();
                    // The focus frame is drawn above, after all columns. The pen and brush created
                    // for this one item are released here.
                    p2.Dispose();
                }
            }
        }

        ///<summary>マルチカラムの列設定を一覧で取得する</summary>
        private List<ComboMultiColumnSetting> GetMultiColumnSettingList(DataGridViewComboBoxColumnExBase cmd)
        {
            // The list always has exactly four entries, MultiColumnSetting1 to MultiColumnSetting4
            // in order. An entry may have an empty DisplayMember, which the drawing loop treats as
            // the end.
            var list = new List<ComboMultiColumnSetting>();
            list.Add(cmd.MultiColumnSetting1);
            list.Add(cmd.MultiColumnSetting2);
            list.Add(cmd.MultiColumnSetting3);
            list.Add(cmd.MultiColumnSetting4);
            return list;
        }
        #endregion 
        #region セルエラー制御

        ///<summary>グリットのエラーチェックが開始されたことを通知する。</summary>
        ///<returns>False = 以降のエラーチェックが停止する。</returns>
        private bool MyErrorCheckGridBegin()
        { 
            // 最低１行以上と設定されていて０行の場合、または一行のみでかつ追加行の場合
            if (IsMustLineInput == true)
            {
                // With IsMustLineInput set, a grid with no rows fails, and so does a grid whose
                // only row is the new-row placeholder. For example, a grid that allows adding rows
                // but holds no data has RowCount 1, and that row's IsNewRow makes it count as
                // empty.
                if (RowCount <= 0 || (RowCount == 1 && Rows[RowCount - 1].IsNewRow == true))
                {
                    SetGridErrorItem(MyForm().MyErrMessage.ErrMsgMustLineInput);
                    // After the grid-level message is set, false tells the caller to stop the
                    // remaining grid checks.
                    return false;
                }
            }
            // Without IsMustLineInput, or with at least one real row, checking continues.
            return true;
        }

        ///<summary>グリットのエラーチェックが終了したことを通知する。</summary>
        ///<returns>True = ユーザーが入力規則を満たすが、継承先でフォーカスの移動。False = ユーザーが入力規則を満たさない場合、継承先でフォーカスの停止</returns>
        private bool MyErrorCheckGridEnd()
        {
            // 結果フラグ 継承先での処理結果が異常と結果が帰ってきた場合は他の処理に上書きさせない
            bool result = true;
            // Both checks always run because result is only lowered, never short-circuited. A
            // duplicate error therefore does not hide a missing required checkbox, and either
            // failure makes the result false.
            if (!MyDupeCheck())
            {
                result = false;
            }
            if (!MyMustCheckForCheckBox())
            {
                result = false;
            }
            return result;
        }

        ///<summary>セルへのエラーチェックを行う。チェック結果に応じタグとエラーメッセージを更新する</summary>
        ///<returns>true：エラーが無し、false：入力エラー</returns>
        private bool MyErrorCheckCell(int col, int row, object editValue, bool isUserInput)
        {
            // テキストスタイルの場合
            if (Columns[col] is DataGridViewTextBoxColumnExBase)
            {
                // Cells are routed by column type, and a column that is neither the text type nor
                // the combo type is treated as valid.
                return MyErrorCheckForTextBox(col, row, editValue, isUserInput);
            }
            else if (Columns[col] is DataGridViewComboBoxColumnExBase)
            {
                return MyErrorCheckForComboBox(col, row, editValue, isUserInput);
            }
            else
            {
                return true;
            }
        }

        ///<summary>セルへのエラーチェックを行う。チェック結果に応じタグとエラーメッセージを更新する</summary>
        ///<returns>true：エラーが無し、false：入力エラー</returns>
        private bool MyErrorCheckForTextBox(int col, int row, object editValue, bool isUserInput)
        {
            // Rules run in a fixed order: required, minimum length, character type, range,
            // duplicates, then the combo link. The first failure sets the cell's error and returns
            // false.
            DataGridViewTextBoxColumnExBase dvtc = (DataGridViewTextBoxColumnExBase)Columns[col];

            //このセルのチェック内容を取得する
            string src = "";
            // A null editValue is treated as an empty string, so null and "" behave alike in every
            // rule below.
            if (editValue == null)
            {
                src = "";
            }
            else
            {
                src = editValue.ToString();
            }


            ///////////////////////////////////
            // 列属性より入力エラーメッセージを設定

            //==NotNull
            if (dvtc.IsMustInput == true && src.Length == 0)
            {
                // An empty value in an IsMustInput column fails with the must-input message.
                SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgMustInput);
                return false;
            }

            //すべてが入力エラーとならないようにとりあえずnullの場合はエラーチェックをしないように…
            if (src.Length == 0)
            {
                // An empty value in an optional column skips every other rule, so length, type and
                // range limits apply only to non-empty input.
                return true;
            }

            // エラー内容の１行取得文字列及び退避文字列
            string ret;
            string work;
            int workInt;

            //Null以外 MinLength
            if ((dvtc.IsMaxLengthSJis ? Utility.SharedString.GetByteCountUni(src) : src.Length) < dvtc.MinInputLength)
            {
                // Length is measured with GetByteCountUni when IsMaxLengthSJis is set and in
                // characters otherwise. In the byte case, work appends " Byte" to the numbers in
                // the message.
                work = "";
                if (dvtc.IsMaxLengthSJis == true)
                {
                    work = " Byte";
                }
                // 入力数の最大と最小を比較し 等しい場合は単一
                if (dvtc.MaxInputLength == dvtc.MinInputLength)
                {
                    // Equal minimum and maximum use the single-value template. With both set to 8
                    // and byte counting on, $param1$ becomes "8 Byte".
                    ret = MyForm().MyErrMessage.ErrMsgLengthRangeS;
                    workInt = dvtc.MinInputLength;
                    ret = ret.Replace("$param1$", workInt.ToString() + work);
                }
                // 入力数の最大と最小を比較し 大きい場合は範囲
                else
                {
                    // Otherwise the range template gets both limits. For example, min 3 and max 10
                    // in characters fill $param1$ with "3" and $param2$ with "10".
                    ret = MyForm().MyErrMessage.ErrMsgLengthRangeW;
                    workInt = dvtc.MinInputLength;
                    ret = ret.Replace("$param1$", workInt.ToString() + work);
                    workInt = dvtc.MaxInputLength;
                    ret = ret.Replace("$param2$", workInt.ToString() + work);
                }
                // The built message is attached to this cell through SetCellErrorItem, the same
                // path every failing rule here uses.
                SetCellErrorItem(this[col, row], ret);
                return false;
            }

            //特定文字 エラーチェック
            switch (dvtc.ErrorCheckType)
            {
                // Number checks the whole value with SharedCheck.IsNumber, a different helper from
                // the per-key IsNumeric.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Number:
                    if (!Utility.SharedCheck.IsNumber(src))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgNumberOnly);
                        return false;
                    }
                    break;
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
                    // Numeric passes IsNumericMinus, MaxNumericSeisu and MaxNumericSyosu to
                    // SharedCheck.IsNumeric. The message puts MaxNumericSeisu in $param1$ and
                    // MaxNumericSyosu in $param2$. $param3$ gets "入力可能" or "入力不可" depending on
                    // IsNumericMinus.
                    if (!Utility.SharedCheck.IsNumeric(src, dvtc.IsNumericMinus, dvtc.MaxNumericSeisu, dvtc.MaxNumericSyosu))
                    {
                        ret = MyForm().MyErrMessage.ErrMsgNumericOnly;
                        ret = ret.Replace("$param1$", dvtc.MaxNumericSeisu.ToString());
                        ret = ret.Replace("$param2$", dvtc.MaxNumericSyosu.ToString());
                        if (dvtc.IsNumericMinus)
                        {
                            ret = ret.Replace("$param3$", "入力可能");
                        }
                        else
                        {
                            ret = ret.Replace("$param3$", "入力不可");
                        }
                        SetCellErrorItem(this[col, row], ret);
                        return false;
                    }
                    break;
                // NarrowChar requires the whole value to pass IsNarrowChar, however it was
                // entered.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowChar:

                    // 半角文字のみ
                    if (!(Utility.SharedCheck.IsNarrowChar(src)))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgNarrowCharOnly);
                        return false;
                    }
                    break;
                // The | runs both IsNarrowChar and IsLowerChar, and failing either gives the
                // lowercase-only message.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.LowerNarrowChar:

                    // 半角小文字のみ
                    if (!(Utility.SharedCheck.IsNarrowChar(src)) | !(Utility.SharedCheck.IsLowerChar(src)))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgLowerNarrowCharOnly);
                        return false;
                    }
                    break;
                // Same pattern with IsUpperChar, giving the uppercase-only message.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.UpperNarrowChar:

                    // 半角大文字のみ
                    if (!(Utility.SharedCheck.IsNarrowChar(src)) | !(Utility.SharedCheck.IsUpperChar(src)))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgUpperNarrowCharOnly);
                        return false;
                    }
                    break;
                // Slashes are removed and src keeps that stripped form. IsLongDateUf therefore
                // sees only the digits, and the stripped value is also what the range and
                // duplicate checks below compare.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateYYYYMMDD:

                    // YYYYMMDD 形式
                    src = src.Replace("/", "");
                    if (!(Utility.SharedCheck.IsLongDateUf(src)))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgNoDateYYYYMMDD);
                        return false;
                    }
                    break;
                // YYYYMM values are checked by IsShortDateUf once their slashes are removed.
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateYYYYMM:

                    // YYYYMM 形式
                    src = src.Replace("/", "");
                    if (!(Utility.SharedCheck.IsShortDateUf(src.Replace("/", ""))))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgNoDateYYYYMM);
                        return false;
                    }
                    break;
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateYYMMDD:

                    // YYMMDD 形式
                    src = src.Replace("/", "");
                    // The pattern takes two digits, then a month from 01 to 12, then a day from 01
                    // to 31. Six digits with month 13 or day 00 therefore fail.
                    if (!(Regex.IsMatch(src.Replace("/", ""), @"^[0-9][0-9](0[1-9]|10|11|12)(31|[123]0|[012][1-9])$")))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgNoDateYYMMDD);
                        return false;
                    }
                    break;
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateMMDD:

                    // MM/DD 型記号付
                    src = src.Replace("/", "");
                    // MMDD values are checked by IsMonthDateUf after slash removal, so a value
                    // typed with a slash is judged in its digit-only form.
                    if (!(Utility.SharedCheck.IsMonthDateUf(src.Replace("/", ""))))
                    {
                        SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgNoDateMMDD);
                        return false;
                    }
                    break;
            }

            //範囲制約
            if (!(RangeErrorCheck(dvtc, src)))
            {
                // The wording pair follows RangeCheckType. The Over types give "以上" for the lower
                // end and the Up types give "より上". The Under types give "以下" for the upper end and
                // the Down types give "未満".
                string str1 = "";
                string str2 = "";
                switch (dvtc.RangeCheckType)
                {
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                        str1 = "以上";
                        str2 = "以下";
                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                        str1 = "以上";
                        str2 = "未満";
                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                        str1 = "より上";
                        str2 = "以下";
                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                        str1 = "より上";
                        str2 = "未満";
                        break;
                }

                ret = "";
                // 最小値と最大値の両方がある場合は範囲
                if (dvtc.RangeMinValue.Length != 0 & dvtc.RangeMaxValue.Length != 0)
                {
                    // With both limits set, the range template takes min, its wording, max and its
                    // wording as $param1$ to $param4$. OverToDown with limits 1 and 10 gives "1",
                    // "以上", "10", "未満".
                    ret = MyForm().MyErrMessage.ErrMsgRangeW;
                    ret = ret.Replace("$param1$", dvtc.RangeMinValue);
                    ret = ret.Replace("$param2$", str1);
                    ret = ret.Replace("$param3$", dvtc.RangeMaxValue);
                    ret = ret.Replace("$param4$", str2);
                }
                // 最小値のみの場合は単一
                else if (dvtc.RangeMinValue.Length != 0 && dvtc.RangeMaxValue.Length == 0)
                {
                    // A minimum alone fills the single-bound template with that minimum and str1.
                    ret = MyForm().MyErrMessage.ErrMsgRangeS;
                    ret = ret.Replace("$param1$", dvtc.RangeMinValue);
                    ret = ret.Replace("$param2$", str1);
                }
                else if (dvtc.RangeMinValue.Length == 0 && dvtc.RangeMaxValue.Length != 0)
                {
                    // A maximum alone fills the same template with the maximum and str2.
                    ret = MyForm().MyErrMessage.ErrMsgRangeS;
                    ret = ret.Replace("$param1$", dvtc.RangeMaxValue);
                    ret = ret.Replace("$param2$", str2);
                }

                // ret cannot still be empty here, because RangeErrorCheck returns true when
                // neither limit is set.
                SetCellErrorItem(this[col, row], ret);
                return false;
            }


            //重複入力チェック
            if (dvtc.IsUniqueInput && isUserInput == true)
            {
                // The duplicate scan runs only for IsUniqueInput columns and only when isUserInput
                // is true, so other calls skip it.
                int i = 0;
                // Every other row is compared except the new-row placeholder and hidden rows. Each
                // check scans all rows, so its cost grows with the row count.
                for (i = 0; i <= Rows.Count - 1; i++)
                {
                    DataGridViewRow rw = Rows[i];
                    // 自分以外 かつ入力値なしはのぞく
                    if ((i != row) && !(rw.IsNewRow) && rw.Visible == true)
                    {
                        string ss = get_ItemStr(col, i);
                        // The match uses StrComp with CompareMethod.Binary, so it is exact and
                        // case-sensitive, and the first match fails the cell with the duplicate
                        // message.
                        if (Strings.StrComp(src, ss, CompareMethod.Binary) == 0)
                        {
                            SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgColumnDupe);
                            return false;
                        }
                    }
                }
            }

            // 入力文字とドロップダウンリストの検証
            if (!(ExcuteCellLinkTextToCombo(col, row, isUserInput)))
            {
                // ExcuteCellLinkTextToCombo must return true as the last rule. A false result sets
                // the ErrMsgUnMatchDatabase message.
                SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgUnMatchDatabase);
                return false;
            }

            // 全て問題なし
            return true;
        }

        /// <summary>範囲指定が有りの場合のチェックを行う</summary>
        /// <returns></returns>
        private bool RangeErrorCheck(DataGridViewTextBoxColumnExBase dvc, string src)
        {
            // With no limits there is no range rule, so any value passes.
            if (dvc.RangeMinValue.Length == 0 && dvc.RangeMaxValue.Length == 0)
            {
                return true;
            }

            // 数値に変換し比較
            if (dvc.ErrorCheckType == DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric)
            {
                // For Numeric columns the limits and value are parsed with decimal.Parse, and a
                // missing limit becomes 0 but is never read. Parsing src relies on it having
                // passed the Numeric type check first. A limit string that does not parse throws
                // FormatException.
                decimal min = dvc.RangeMinValue.Length != 0 ? decimal.Parse(dvc.RangeMinValue) : 0m;
                decimal max = dvc.RangeMaxValue.Length != 0 ? decimal.Parse(dvc.RangeMaxValue) : 0m;
                decimal tmp = decimal.Parse(src);
                // With both limits set, RangeCheckType chooses inclusive or exclusive ends. For
                // min 1 and max 10: OverToUnder accepts 1 and 10, OverToDown accepts 1 but rejects
                // 10, UpToUnder rejects 1 and accepts 10, and UpToDown rejects both.
                if (dvc.RangeMinValue.Length != 0 & dvc.RangeMaxValue.Length != 0)
                {
                    switch (dvc.RangeCheckType)
                    {
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                            if (decimal.Compare(min, tmp) <= 0 & decimal.Compare(tmp, max) <= 0)
                            {
                                //以上以下は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                            if (decimal.Compare(min, tmp) <= 0 & decimal.Compare(tmp, max) < 0)
                            {
                                //以上未満は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                            if (decimal.Compare(min, tmp) < 0 & decimal.Compare(tmp, max) <= 0)
                            {
                                //より上以下は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                            if (decimal.Compare(min, tmp) < 0 & decimal.Compare(tmp, max) < 0)
                            {
                                //より上未満は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                    }
                }
                else if (dvc.RangeMinValue.Length != 0 && dvc.RangeMaxValue.Length == 0)
                {
                    // A minimum alone uses the lower end of the type. With min 5, the value 5
                    // passes under the Over types and fails under the Up types.
                    switch (dvc.RangeCheckType)
                    {
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                            if (decimal.Compare(min, tmp) <= 0)
                            {
                                //以上は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                            if (decimal.Compare(min, tmp) < 0)
                            {
                                //が上は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                    }
                }
                else if (dvc.RangeMinValue.Length == 0 && dvc.RangeMaxValue.Length != 0)
                {
                    // A maximum alone uses the upper end. The Under types accept a value equal to
                    // the max, and the Down types reject it.
                    switch (dvc.RangeCheckType)
                    {
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                            if (decimal.Compare(tmp, max) <= 0)
                            {
                                //以下は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                        case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                            if (decimal.Compare(tmp, max) < 0)
                            {
                                //未満は可
                            }
                            else
                            {
                                return false;
                            }
                            break;
                    }
                }
                else
                {
                    //null は可
                }
                // A RangeCheckType with no matching case passes, because no branch returns false
                // for it.
                return true;
            }


            // 文字列変換し比較
            string minstr = dvc.RangeMinValue;
            string maxstr = dvc.RangeMaxValue;
            string tmpstr = src;
            // Other check types compare with StrComp Binary, by character code rather than numeric
            // value. For min "5" and max "9", "6" passes while "10" sorts below "5" and fails.
            // Date limits are compared against the slash-free digits held in src.
            if (dvc.RangeMinValue.Length != 0 & dvc.RangeMaxValue.Length != 0)
            {
                switch (dvc.RangeCheckType)
                {
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                        if (Strings.StrComp(minstr, tmpstr, CompareMethod.Binary) <= 0 & Strings.StrComp(tmpstr, maxstr, CompareMethod.Binary) <= 0)
                        {
                            //以上以下は可
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                        if (Strings.StrComp(minstr, tmpstr, CompareMethod.Binary) <= 0 & Strings.StrComp(tmpstr, maxstr, CompareMethod.Binary) < 0)
                        {
                            //以上未満は可
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                        if (Strings.StrComp(minstr, tmpstr, CompareMethod.Binary) < 0 & Strings.StrComp(tmpstr, maxstr, CompareMethod.Binary) <= 0)
                        {
                            //より上以下は可
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                        if (Strings.StrComp(minstr, tmpstr, CompareMethod.Binary) < 0 & Strings.StrComp(tmpstr, maxstr, CompareMethod.Binary) < 0)
                        {
                            //より上未満は可
                        }
                        else
                        {
                            return false;
                        }
                        break;
                }
            }
            else if (dvc.RangeMinValue.Length != 0 && dvc.RangeMaxValue.Length == 0)
            {
                // A lone minimum makes the same inclusive-or-exclusive choice as the numeric
                // branch, using string order.
                switch (dvc.RangeCheckType)
                {
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                        if (Strings.StrComp(minstr, tmpstr, CompareMethod.Binary) <= 0)
                        {
                            //以上は可
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                        if (Strings.StrComp(minstr, tmpstr, CompareMethod.Binary) < 0)
                        {
                            //が上は可
                        }
                        else
                        {
                            return false;
                        }
                        break;
                }
            }
            else if (dvc.RangeMinValue.Length == 0 && dvc.RangeMaxValue.Length != 0)
            {
                // For a lone maximum the tests are written as the failing condition. The Under
                // types fail when src sorts after the max, and the Down types fail when it sorts
                // at or after it.
                switch (dvc.RangeCheckType)
                {
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                        if (Strings.StrComp(tmpstr, maxstr, CompareMethod.Binary) > 0)
                        {
                            //以下は可
                            return false;
                        }

                        break;
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                        if (Strings.StrComp(tmpstr, maxstr, CompareMethod.Binary) >= 0)
                        {
                            // 未満は可
                            return false;
                        }
                        break;
                }
            }
            else
            {
                //null は可
            }

            // Any value not rejected above passes.
            return true;
        }

        ///<summary>セルへのエラーチェックを行う。チェック結果に応じタグとエラーメッセージを更新する</summary>
        ///<returns>true：エラーが無し、false：入力エラー</returns>
        private bool MyErrorCheckForComboBox(int col, int row, object editValue, bool isUserInput)
        {
            DataGridViewComboBoxColumnExBase dvc = (DataGridViewComboBoxColumnExBase)Columns[col];

            // value is the cell's stored Value, read separately so it can be compared with
            // editValue below.
            object value = this[col, row].Value;

            //==> データベースとリスト不一致エラー
            if (!(dvc.DropDownStyle == ComboBoxStyle.DropDownList))
            {
                //==1 表示値とデータベースがどちらか一方が なし と 値あり は不一致
                //==2 表示値とデータベースの両方に 値あり でデータ内容が異なる場合
                //このふたつは同じ条件のためまとめる

                if ((value == null && editValue != null) || (value != null && editValue == null) || (value != null) && (editValue != null) && !value.Equals(editValue))
                {
                    // For combos other than DropDownList, a mismatch fails the cell. A mismatch is
                    // one of the two being null while the other is not, or both being set but not
                    // Equal.
                    SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgUnMatchComboList);
                    return false;
                }
            }


            //==> グリッド項目内容エラー
            //空欄は不可
            if (dvc.IsMustSelect && value == null)
            {
                // IsMustSelect fails only on a null Value. An empty string or any other non-null
                // value passes this test.
                SetCellErrorItem(this[col, row], MyForm().MyErrMessage.ErrMsgMustSelect);
                return false;
            }

            //全て問題なし
            return true;
        }

        #endregion セルエラー制御

    }

}
