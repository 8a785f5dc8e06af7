/*
 * Shows a read-only grid of error messages with an error icon and an OK button that closes the
 * form. Set ErrorDataSource before showing the form, because Load binds it once and later
 * assignments are not rebound. The grid's single column displays each item's Msg property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core
{
    public partial class MyErrorView : FormExBase
    {
        private object _errorDataSource;

        // エラー情報データソース
        public object ErrorDataSource
        {
            get
            {
                return _errorDataSource;
            }

            set
            {
                _errorDataSource = value;
            }
        }

        // コンストラクタ
        public MyErrorView()
        {
            Load += new System.EventHandler(this.MyErrorView_Load);
            Disposed += new System.EventHandler(this.MyErrorView_Disposed);
            Paint += new PaintEventHandler(this.MyErrorView_Paint);

            _errorDataSource = null;

            InitializeComponent();
        }

        // ロード時
        private void MyErrorView_Load(object sender, System.EventArgs e)
        {
            bdsErrorInfo.DataSource = _errorDataSource;

            // Rows grow to fit the wrapped message text set in the cell style, so multi-line
            // errors stay readable.
            dgvErrorInfo.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        }

        // ディスポーズ時
        private void MyErrorView_Disposed(object sender, System.EventArgs e)
        {
            // Releases the reference to the caller's data source once the form is gone.
            _errorDataSource = null;
        }

        // ペイント時
        private void MyErrorView_Paint(object sender, PaintEventArgs e)
        {
            // The icon is drawn at 17,14 on every repaint, left of the label that starts at x 55.
            CreateGraphics().DrawIcon(SystemIcons.Error, 17, 14);
        }

        // OKボタン -- 終了処理
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
