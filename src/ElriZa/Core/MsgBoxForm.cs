/*
 * A fixed dialog that lays out up to five buttons in a row and records which one closed it.
 * InitButtons builds the buttons and tags each with its ClickButtonList value. The click handler
 * copies that tag into ClickButton and closes the form. If the form is closed any other way,
 * ClickButton stays None.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core
{
    /// <summary>
    /// ボタンを最大5つまで並べるメッセージ画面
    /// </summary>
    public class MsgBoxForm : Form
    {
        /// <summary>押下されたボタン</summary>
        public enum ClickButtonList
        {
            None = 0,
            Button1 = 1,
            Button2 = 2,
            Button3 = 3,
            Button4 = 4,
            Button5 = 5,
        }

        private ClickButtonList _clickButton = ClickButtonList.None;

        public MsgBoxForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(120, 52);
        }

        /// <summary>押下されたボタン</summary>
        public ClickButtonList ClickButton
        {
            get { return _clickButton; }
        }

        /// <summary>
        /// ボタンを名前の順に左から並べ、既定のボタンにフォーカスを設定する
        /// </summary>
        public void InitButtons(List<string> buttonNames, MsbDefaultButton defaultButton)
        {
            for (int i = 0; i < buttonNames.Count && i < 5; i++)
            {
                var btn = new Button();
                btn.Text = buttonNames[i];
                btn.Size = new Size(100, 28);
                // Each button is 100 wide with an 8-pixel gap, so the third button (i = 2) sits at
                // x = 12 + 216 = 228.
                btn.Location = new Point(12 + i * 108, 12);
                btn.Tag = (ClickButtonList)(i + 1);
                btn.Click += Button_Click;
                Controls.Add(btn);
                // The enum's numeric value is compared with the zero-based position, so a value of
                // 1 makes the second button the default.
                if ((int)defaultButton == i)
                {
                    AcceptButton = btn;
                    ActiveControl = btn;
                }
            }
            // For two names the width is 2 × 108 + 16 = 232; with no names, the width for one
            // button is kept.
            ClientSize = new Size(Math.Max(buttonNames.Count, 1) * 108 + 16, 52);
        }

        // ボタン押下
        private void Button_Click(object sender, EventArgs e)
        {
            _clickButton = (ClickButtonList)((Button)sender).Tag;
            Close();
        }
    }
}
