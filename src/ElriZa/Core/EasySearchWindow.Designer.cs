using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;

namespace Norroto.ElriZa.Core
{
    [DesignerGenerated()]
    public partial class EasySearchWindow : Norroto.ElriZa.Core.Forms.FormExBase
    {
        private System.ComponentModel.IContainer components;

        [AccessedThroughProperty("dgvResult")]
        private DataGridViewExBase _dgvResult;

        [AccessedThroughProperty("lblFilterTitle")]
        private LabelExBase _lblFilterTitle;

        [AccessedThroughProperty("lblResultTitle")]
        private LabelExBase _lblResultTitle;

        [AccessedThroughProperty("lblInformation")]
        private LabelExBase _lblInformation;

        [AccessedThroughProperty("btnSearch")]
        private ButtonExBase _btnSearch;

        [AccessedThroughProperty("btnClear")]
        private ButtonExBase _btnClear;

        //フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        //以下のプロシージャは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使って変更できます。  
        //コード エディタを使って変更しないでください。
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGridViewCellStyle withEventsField_DefaultCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasySearchWindow));
            this.dgvResult = new DataGridViewExBase();
            this.lblFilterTitle = new LabelExBase();
            this.lblResultTitle = new LabelExBase();
            this.lblInformation = new LabelExBase();
            this.btnSearch = new ButtonExBase();
            this.btnClear = new ButtonExBase();
            ((System.ComponentModel.ISupportInitialize)this.dgvResult).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.MyErrProvider).BeginInit();
            this.SuspendLayout();
            //
            //dgvResult
            //
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            withEventsField_DefaultCellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.dgvResult.AlternatingRowsDefaultCellStyle = withEventsField_DefaultCellStyle;
            this.dgvResult.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.dgvResult.ColumnHeadersHeight = 30;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvResult.Location = new System.Drawing.Point(6, 125);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowTemplate.Height = 30;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new System.Drawing.Size(955, 226);
            this.dgvResult.TabIndex = 64;
            this.dgvResult.ViewItemName = "検索結果";
            //
            //lblFilterTitle
            //
            this.lblFilterTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblFilterTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblFilterTitle.Font = new System.Drawing.Font("メイリオ", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
            this.lblFilterTitle.LabelFillMode = LabelExBase.LabelFillModeList.WebGradation;
            this.lblFilterTitle.LabelStyle = LabelExBase.LabelStyleList.RoundRect;
            this.lblFilterTitle.Location = new System.Drawing.Point(6, 44);
            this.lblFilterTitle.Name = "lblFilterTitle";
            this.lblFilterTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblFilterTitle.PatternBackColorB = System.Drawing.Color.Black;
            this.lblFilterTitle.PatternBackColorC = System.Drawing.Color.Black;
            this.lblFilterTitle.PatternBackColorD = System.Drawing.Color.DimGray;
            this.lblFilterTitle.PatternBorderColorA = System.Drawing.Color.DimGray;
            this.lblFilterTitle.PatternBorderColorB = System.Drawing.Color.Black;
            this.lblFilterTitle.PatternBorderColorC = System.Drawing.Color.Black;
            this.lblFilterTitle.PatternBorderColorD = System.Drawing.Color.DimGray;
            this.lblFilterTitle.PatternCornerSizeA = 1.0f;
            this.lblFilterTitle.PatternForeColorA = System.Drawing.Color.White;
            this.lblFilterTitle.Size = new System.Drawing.Size(955, 32);
            this.lblFilterTitle.TabIndex = 66;
            this.lblFilterTitle.Text = "絞込み条件 ･･･ 入力された内容で絞込みが実行されます";
            this.lblFilterTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //lblResultTitle
            //
            this.lblResultTitle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblResultTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblResultTitle.Font = new System.Drawing.Font("メイリオ", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
            this.lblResultTitle.LabelFillMode = LabelExBase.LabelFillModeList.WebGradation;
            this.lblResultTitle.LabelStyle = LabelExBase.LabelStyleList.RoundRect;
            this.lblResultTitle.Location = new System.Drawing.Point(6, 90);
            this.lblResultTitle.Name = "lblResultTitle";
            this.lblResultTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblResultTitle.PatternBackColorB = System.Drawing.Color.Black;
            this.lblResultTitle.PatternBackColorC = System.Drawing.Color.Black;
            this.lblResultTitle.PatternBackColorD = System.Drawing.Color.DimGray;
            this.lblResultTitle.PatternBorderColorA = System.Drawing.Color.DimGray;
            this.lblResultTitle.PatternBorderColorB = System.Drawing.Color.Black;
            this.lblResultTitle.PatternBorderColorC = System.Drawing.Color.Black;
            this.lblResultTitle.PatternBorderColorD = System.Drawing.Color.DimGray;
            this.lblResultTitle.PatternCornerSizeA = 1.0f;
            this.lblResultTitle.PatternForeColorA = System.Drawing.Color.White;
            this.lblResultTitle.Size = new System.Drawing.Size(955, 32);
            this.lblResultTitle.TabIndex = 67;
            this.lblResultTitle.Text = "絞込み結果 ･･･ 表示された一覧より目的の内容を選択してください";
            this.lblResultTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //lblInformation
            //
            this.lblInformation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblInformation.BackColor = System.Drawing.Color.Transparent;
            this.lblInformation.Font = new System.Drawing.Font("メイリオ", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
            this.lblInformation.LabelStyle = LabelExBase.LabelStyleList.RoundRect;
            this.lblInformation.Location = new System.Drawing.Point(6, 7);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblInformation.PatternBackColorA = System.Drawing.Color.Tan;
            this.lblInformation.PatternBorderColorA = System.Drawing.Color.FromArgb(96, 48, 48);
            this.lblInformation.PatternBorderSizeA = 2.0f;
            this.lblInformation.PatternCornerSizeA = 1.0f;
            this.lblInformation.PatternForeColorA = System.Drawing.Color.FromArgb(96, 48, 48);
            this.lblInformation.Size = new System.Drawing.Size(955, 32);
            this.lblInformation.TabIndex = 68;
            this.lblInformation.Text = "＠ここの文字は呼び出し方法で切り替わります＠";
            this.lblInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //btnSearch
            //
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSearch.Font = new System.Drawing.Font("メイリオ", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
            this.btnSearch.Location = new System.Drawing.Point(214, 78);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.OnClickCtrlKey = true;
            this.btnSearch.OnClickKey = ButtonExBase.OnClickKeys.Enter;
            this.btnSearch.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btnSearch.Size = new System.Drawing.Size(267, 47);
            this.btnSearch.TabIndex = 69;
            this.btnSearch.Text = "検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Visible = false;
            //
            //btnClear
            //
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClear.Font = new System.Drawing.Font("メイリオ", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
            this.btnClear.Location = new System.Drawing.Point(487, 78);
            this.btnClear.Name = "btnClear";
            this.btnClear.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btnClear.Size = new System.Drawing.Size(267, 47);
            this.btnClear.TabIndex = 70;
            this.btnClear.Text = "クリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Visible = false;
            //
            //EasySearchWindow
            //
            this.ClientSize = new System.Drawing.Size(968, 357);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblInformation);
            this.Controls.Add(this.lblResultTitle);
            this.Controls.Add(this.lblFilterTitle);
            this.Controls.Add(this.dgvResult);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            EscKeyAction = EscKeyActionList.CloseNoMessage;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0f);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 371);
            this.Name = "EasySearchWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "簡易検索";
            ((System.ComponentModel.ISupportInitialize)this.dgvResult).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.MyErrProvider).EndInit();
            this.ResumeLayout(false);
        }

        internal virtual DataGridViewExBase dgvResult
        {
            get
            {
                return _dgvResult;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridViewExBase.UserRowSelectEventHandler UserRowSelectEventHandler = dgvResult_UserRowSelect;
                EventHandler EventHandler = dgvResult_Enter;
                EventHandler _dgvResult_Leave = dgvResult_Leave;
                if (_dgvResult != null)
                {
                    _dgvResult.UserRowSelect -= UserRowSelectEventHandler;
                    _dgvResult.Enter -= EventHandler;
                    _dgvResult.Leave -= _dgvResult_Leave;
                }

                _dgvResult = value;
                if (_dgvResult != null)
                {
                    _dgvResult.UserRowSelect += UserRowSelectEventHandler;
                    _dgvResult.Enter += EventHandler;
                    _dgvResult.Leave += _dgvResult_Leave;
                }
            }
        }

        internal virtual LabelExBase lblFilterTitle
        {
            get
            {
                return _lblFilterTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblFilterTitle = value;
            }
        }

        internal virtual LabelExBase lblResultTitle
        {
            get
            {
                return _lblResultTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblResultTitle = value;
            }
        }

        internal virtual LabelExBase lblInformation
        {
            get
            {
                return _lblInformation;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblInformation = value;
            }
        }

        internal virtual ButtonExBase btnSearch
        {
            get
            {
                return _btnSearch;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = btnSearch_Click;
                if (_btnSearch != null)
                {
                    _btnSearch.Click -= EventHandler;
                }

                _btnSearch = value;
                if (_btnSearch != null)
                {
                    _btnSearch.Click += EventHandler;
                }
            }
        }

        internal virtual ButtonExBase btnClear
        {
            get
            {
                return _btnClear;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = btnClear_Click;
                if (_btnClear != null)
                {
                    _btnClear.Click -= EventHandler;
                }

                _btnClear = value;
                if (_btnClear != null)
                {
                    _btnClear.Click += EventHandler;
                }
            }
        }
    }
}
