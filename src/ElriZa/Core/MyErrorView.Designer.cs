using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core
{
    using global::Microsoft.VisualBasic;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Drawing;
    using global::System.Runtime.CompilerServices;
    using global::System.Windows.Forms;

    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MyErrorView : FormExBase
    {

        // Form は Dispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // メモ : 以下のプロシージャは Windows フォーム デザイナで必要です
        // 変更するには、Windows フォーム デザイナを使用してください。  
        // コード エディタを使って変更しないでください。

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var DataGridViewCellStyle1 = new DataGridViewCellStyle();
            var DataGridViewCellStyle2 = new DataGridViewCellStyle();
            btnOK = new ButtonExBase();
            dgvErrorInfo = new DataGridViewExBase();
            MsgDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            bdsErrorInfo = new BindingSource(components);
            lblMsg = new LabelExBase();
            ((System.ComponentModel.ISupportInitialize)dgvErrorInfo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bdsErrorInfo).BeginInit();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom;
            btnOK.Location = new Point(337, 380);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(116, 35);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // dgvErrorInfo
            // 
            dgvErrorInfo.AllowUserToAddRows = false;
            dgvErrorInfo.AllowUserToDeleteRows = false;
            DataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgvErrorInfo.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle1;
            dgvErrorInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvErrorInfo.AutoGenerateColumns = false;
            dgvErrorInfo.ColumnHeadersHeight = 30;
            dgvErrorInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvErrorInfo.Columns.AddRange(new DataGridViewColumn[] { MsgDataGridViewTextBoxColumn });
            dgvErrorInfo.DataSource = bdsErrorInfo;
            DataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle2.BackColor = SystemColors.Window;
            DataGridViewCellStyle2.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            DataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            DataGridViewCellStyle2.Padding = new Padding(5);
            DataGridViewCellStyle2.SelectionBackColor = SystemColors.Window;
            DataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            DataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvErrorInfo.DefaultCellStyle = DataGridViewCellStyle2;
            dgvErrorInfo.Location = new Point(12, 59);
            dgvErrorInfo.MultiSelect = false;
            dgvErrorInfo.Name = "dgvErrorInfo";
            dgvErrorInfo.ReadOnly = true;
            dgvErrorInfo.RowTemplate.Height = 30;
            dgvErrorInfo.RunErrorCheck = Norroto.ElriZa.Core.EnumType.ControlErrorCheckMode.NoCheck;
            dgvErrorInfo.Size = new Size(767, 313);
            dgvErrorInfo.TabIndex = 1;
            // 
            // MsgDataGridViewTextBoxColumn
            // 
            MsgDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            MsgDataGridViewTextBoxColumn.DataPropertyName = "Msg";
            MsgDataGridViewTextBoxColumn.HeaderText = "エラー内容";
            MsgDataGridViewTextBoxColumn.Name = "MsgDataGridViewTextBoxColumn";
            MsgDataGridViewTextBoxColumn.ReadOnly = true;
            MsgDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bdsErrorInfo
            // 
            bdsErrorInfo.DataSource = typeof(Norroto.ElriZa.Core.Forms.FormErrorInfo);
            // 
            // lblMsg
            // 
            lblMsg.AutoSize = true;
            lblMsg.Font = new Font("ＭＳ ゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            lblMsg.Location = new Point(55, 18);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new Size(461, 24);
            lblMsg.TabIndex = 0;
            lblMsg.Text = "エラーが発生しました。エラーの詳細は、以下を参照してください。" + "\r\n" + "また、単項目のエラーに関しては画面に赤色のエラーアイコンが表示されています。";
            // 
            // MyErrorView
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(791, 423);
            Controls.Add(btnOK);
            Controls.Add(dgvErrorInfo);
            Controls.Add(lblMsg);
            MinimizeBox = false;
            MinimumSize = new Size(807, 460);
            Name = "MyErrorView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "エラー内容の表示";
            ((System.ComponentModel.ISupportInitialize)dgvErrorInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)bdsErrorInfo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        [AccessedThroughProperty("lblMsg")]
        private LabelExBase _lblMsg;

        internal virtual LabelExBase lblMsg
        {
            get
            {
                return _lblMsg;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblMsg = value;
            }
        }

        [AccessedThroughProperty("dgvErrorInfo")]
        private DataGridViewExBase _dgvErrorInfo;

        internal virtual DataGridViewExBase dgvErrorInfo
        {
            get
            {
                return _dgvErrorInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dgvErrorInfo = value;
            }
        }

        [AccessedThroughProperty("bdsErrorInfo")]
        private BindingSource _bdsErrorInfo;

        internal virtual BindingSource bdsErrorInfo
        {
            get
            {
                return _bdsErrorInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _bdsErrorInfo = value;
            }
        }

        [AccessedThroughProperty("btnOK")]
        private ButtonExBase _btnOK;

        internal virtual ButtonExBase btnOK
        {
            get
            {
                return _btnOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var value_Click = new EventHandler(btnOK_Click);
                if (_btnOK is object)
                {
                    _btnOK.Click -= value_Click;
                }

                _btnOK = value;
                if (_btnOK is object)
                {
                    _btnOK.Click += value_Click;
                }
            }
        }

        [AccessedThroughProperty("MsgDataGridViewTextBoxColumn")]
        private DataGridViewTextBoxColumn _MsgDataGridViewTextBoxColumn;

        internal virtual DataGridViewTextBoxColumn MsgDataGridViewTextBoxColumn
        {
            get
            {
                return _MsgDataGridViewTextBoxColumn;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MsgDataGridViewTextBoxColumn = value;
            }
        }
    }
}
