/*
 * Adds two behaviours to a text box. It cuts text down by byte count when that exceeds MaxLength
 * and shows a warning. When it loses focus, it copies its text into a linked target box if that
 * box is empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;
using Microsoft.VisualBasic;
using Norroto.Elriza.Logger;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class TextBoxEx : Norroto.ElriZa.Core.Forms.TextBoxExBase
    {
        //---------変数宣言開始---------
        private TextBoxEx _ControlFromToTarget;  //値を引き継ぐ相手のコントロール
                                                 //---------変数宣言終了---------

        public TextBoxEx() : base()
        {

        }

        #region MaxLength拡張 Start

        //キー入力後(文字数変更後)はこのメソッドを実行する(KeyUp以外だと日本語入力に対応できない)
        protected override void OnTextChanged(EventArgs e)
        {
            // The Text assignment made while truncating re-enters this method. That nested call
            // finds the text within the limit, so the warning appears once.
            if (MaxLengthTextChanged())
            {
                // 入力情報が最大桁数を超えているため切り捨てられました。ご確認ください。
                MessageBoxExBase.ShowWarning("入力情報が最大桁数を超えているため切り捨てられました。ご確認ください。");
            }

            base.OnTextChanged(e);

        }

        // バイト数で最大桁数を超えた場合は最大桁数で切り捨てます。
        private bool MaxLengthTextChanged()
        {
            // Truncation applies only when IsMaxLengthSJis is set and ErrorCheckType is WideChar.
            // MaxLength is then compared with the byte count from SharedString.GetByteCount, not
            // the character count.
            if (!IsMaxLengthSJis)
            {
                return false;
            }
            if (ErrorCheckType == ErrorCheckTypeList.WideChar && SharedString.GetByteCount(Text) > MaxLength)
            {
                // The caret position is saved before Text is replaced, because assigning Text
                // moves the caret.
                int SSt = SelectionStart;
                Text = SharedString.ByteSubString(Text, MaxLength);
                // Example with MaxLength 10: a caret at 5 goes back to 5, while a caret at 12 is
                // placed at 10.
                if (0 <= SSt & SSt <= MaxLength) { SelectionStart = SSt; } else { SelectionStart = MaxLength; }
                return true;
            }
            return false;
        }
        #endregion

        //---------プロパティ開始---------
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("From入力時にToが空欄ならばFromの入力内容をセットします。")]
        [Category("Extend - 初期化")]
        public TextBoxEx ControlFromToTarget
        {
            get
            {
                return _ControlFromToTarget;
            }
            set
            {
                _ControlFromToTarget = value;
            }
        }
        //---------プロパティ終了---------

        protected override void OnLostFocus(EventArgs e)
        {
            //From入力時にToへも入力内容をセットします。
            if (ControlFromToTarget != null && Strings.StrComp(ControlFromToTarget.Text, "") == 0)
            {
                // Example: leaving a box that holds "100" fills an empty target with "100"; a
                // target already holding "200" keeps its value.
                ControlFromToTarget.Text = Text;
            }
            // The copy happens before base.OnLostFocus, so LostFocus handlers already see the
            // target filled.
            base.OnLostFocus(e);
        }
    }
}
