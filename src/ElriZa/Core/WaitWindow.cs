/*
 * A fixed wait dialog with no title-bar close box. It shows a message, a progress bar and an
 * optional cancel button. The cancel button only sets JobCancel and neither closes the form nor
 * stops any work, so the caller has to read JobCancel and close the window itself. The progress
 * bar is exposed directly so the caller sets its range and value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core
{
    /// <summary>
    /// 待ち合わせ画面（メッセージ、プログレスバー、キャンセルボタン）
    /// </summary>
    public class WaitWindow : Form
    {
        private readonly Label lblMessage;

        private readonly ProgressBar pgbProgress;

        private readonly Button btnCancel;

        private bool _jobCancel;

        public WaitWindow()
        {
            lblMessage = new Label();
            pgbProgress = new ProgressBar();
            btnCancel = new Button();
            // Layout is suspended while the controls are placed and added. It is resumed without a
            // pending layout pass because every position is fixed.
            SuspendLayout();

            lblMessage.Location = new Point(12, 12);
            lblMessage.Size = new Size(336, 40);
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = "処理中です。しばらくお待ちください。";

            pgbProgress.Location = new Point(12, 60);
            pgbProgress.Size = new Size(336, 20);

            // This centres the button under the 336-wide bar: 12 + (336 − 88) / 2 = 136.
            btnCancel.Location = new Point(136, 90);
            btnCancel.Size = new Size(88, 28);
            btnCancel.Text = "キャンセル";
            // Stays hidden until ShowCancelButton is set to true.
            btnCancel.Visible = false;
            btnCancel.Click += btnCancel_Click;

            ClientSize = new Size(360, 128);
            Controls.Add(lblMessage);
            Controls.Add(pgbProgress);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>表示するメッセージ</summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>プログレスバー</summary>
        public ProgressBar MyProgressBar
        {
            get { return pgbProgress; }
        }

        /// <summary>キャンセルボタンの表示有無</summary>
        public bool ShowCancelButton
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        /// <summary>プログレスバーの表示有無</summary>
        public bool ShowProgressBar
        {
            get { return pgbProgress.Visible; }
            set { pgbProgress.Visible = value; }
        }

        /// <summary>キャンセルボタンが押された場合True</summary>
        public bool JobCancel
        {
            get { return _jobCancel; }
            // The setter lets a caller put the flag back to false before reusing the window.
            set { _jobCancel = value; }
        }

        // キャンセルボタン押下
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only records the request; the window stays open.
            _jobCancel = true;
        }
    }
}
