using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class PrintDialogEx : Forms.FormExBase
    {

        // フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Windows フォーム デザイナーで必要です。
        private System.ComponentModel.IContainer components;

        // メモ : 以下のプロシージャは Windows フォーム デザイナーで必要です。
        // Windows フォーム デザイナーを使用して変更できます。  
        // コード エディターを使って変更しないでください。
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            btnCancel = new Forms.ButtonExBase();
            btnOK = new Forms.ButtonExBase();
            grpPrinter = new Forms.GroupBoxExBase();
            cmbPrinter = new Forms.ComboBoxExBase();
            LabelExBase5 = new Forms.LabelExBase();
            grpPageMargin = new Forms.GroupBoxExBase();
            txtPageMarginBottom = new Forms.TextBoxExBase();
            txtPageMarginRight = new Forms.TextBoxExBase();
            txtPageMarginTop = new Forms.TextBoxExBase();
            txtPageMarginLeft = new Forms.TextBoxExBase();
            LabelExBase9 = new Forms.LabelExBase();
            LabelExBase8 = new Forms.LabelExBase();
            LabelExBase6 = new Forms.LabelExBase();
            LabelExBase7 = new Forms.LabelExBase();
            grpPaperOrientation = new Forms.GroupBoxExBase();
            optPaperOrientationYoko = new Forms.RadioButtonExBase();
            optPaperOrientationTate = new Forms.RadioButtonExBase();
            grpPaper = new Forms.GroupBoxExBase();
            cmbPaperSource = new Forms.ComboBoxExBase();
            lblPaperSource = new Forms.LabelExBase();
            cmbPaperSize = new Forms.ComboBoxExBase();
            lblPaperSize = new Forms.LabelExBase();
            GroupBoxExBase1 = new Forms.GroupBoxExBase();
            txtJustifyTopBottom = new Forms.TextBoxExBase();
            txtJustifyLeftRight = new Forms.TextBoxExBase();
            LabelExBase3 = new Forms.LabelExBase();
            LabelExBase4 = new Forms.LabelExBase();
            LabelExBase1 = new Forms.LabelExBase();
            LabelExBase2 = new Forms.LabelExBase();
            grpPrinter.SuspendLayout();
            grpPageMargin.SuspendLayout();
            grpPaperOrientation.SuspendLayout();
            grpPaper.SuspendLayout();
            GroupBoxExBase1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MyErrProvider).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(309, 289);
            btnCancel.Name = "btnCancel";
            btnCancel.OnClickKey = Forms.ButtonExBase.OnClickKeys.Esc;
            btnCancel.Size = new Size(102, 35);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(201, 289);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(102, 35);
            btnOK.TabIndex = 5;
            btnOK.Text = "ＯＫ";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // grpPrinter
            // 
            grpPrinter.Controls.Add(cmbPrinter);
            grpPrinter.Controls.Add(LabelExBase5);
            grpPrinter.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            grpPrinter.Location = new Point(12, 12);
            grpPrinter.Name = "grpPrinter";
            grpPrinter.Size = new Size(399, 64);
            grpPrinter.TabIndex = 0;
            grpPrinter.TabStop = false;
            grpPrinter.Text = "使用するプリンタ";
            // 
            // cmbPrinter
            // 
            cmbPrinter.ClearKeyDown = false;
            cmbPrinter.ControlSetting.ViewItemName = "プリンタ";
            cmbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrinter.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            cmbPrinter.FormattingEnabled = true;
            cmbPrinter.Location = new Point(92, 24);
            cmbPrinter.MustInputType = Forms.ComboBoxExBase.MustInputTypeList.MustSelectIndex;
            cmbPrinter.Name = "cmbPrinter";
            cmbPrinter.Size = new Size(291, 26);
            cmbPrinter.TabIndex = 0;
            // 
            // LabelExBase5
            // 
            LabelExBase5.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase5.Location = new Point(9, 26);
            LabelExBase5.Name = "LabelExBase5";
            LabelExBase5.Size = new Size(80, 20);
            LabelExBase5.TabIndex = 2;
            LabelExBase5.Text = "プリンタ：";
            LabelExBase5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // grpPageMargin
            // 
            grpPageMargin.Controls.Add(txtPageMarginBottom);
            grpPageMargin.Controls.Add(txtPageMarginRight);
            grpPageMargin.Controls.Add(txtPageMarginTop);
            grpPageMargin.Controls.Add(txtPageMarginLeft);
            grpPageMargin.Controls.Add(LabelExBase9);
            grpPageMargin.Controls.Add(LabelExBase8);
            grpPageMargin.Controls.Add(LabelExBase6);
            grpPageMargin.Controls.Add(LabelExBase7);
            grpPageMargin.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            grpPageMargin.Location = new Point(108, 188);
            grpPageMargin.Name = "grpPageMargin";
            grpPageMargin.Padding = new Padding(6);
            grpPageMargin.Size = new Size(167, 89);
            grpPageMargin.TabIndex = 3;
            grpPageMargin.TabStop = false;
            grpPageMargin.Text = "余白（ミリ)";
            // 
            // txtPageMarginBottom
            // 
            txtPageMarginBottom.ClearText = "0";
            txtPageMarginBottom.ControlSetting.ViewItemName = "余白(下)";
            txtPageMarginBottom.ErrorCheckType = Forms.TextBoxExBase.ErrorCheckTypeList.Numeric;
            txtPageMarginBottom.IsMustInput = true;
            txtPageMarginBottom.Location = new Point(118, 54);
            txtPageMarginBottom.MaxLength = 4;
            txtPageMarginBottom.MaxNumericSeisu = 4;
            txtPageMarginBottom.Name = "txtPageMarginBottom";
            txtPageMarginBottom.Size = new Size(40, 25);
            txtPageMarginBottom.TabIndex = 3;
            txtPageMarginBottom.Text = "9999";
            txtPageMarginBottom.TextAlign = HorizontalAlignment.Right;
            // 
            // txtPageMarginRight
            // 
            txtPageMarginRight.ClearText = "0";
            txtPageMarginRight.ControlSetting.ViewItemName = "余白(右)";
            txtPageMarginRight.ErrorCheckType = Forms.TextBoxExBase.ErrorCheckTypeList.Numeric;
            txtPageMarginRight.IsMustInput = true;
            txtPageMarginRight.Location = new Point(118, 22);
            txtPageMarginRight.MaxLength = 4;
            txtPageMarginRight.MaxNumericSeisu = 4;
            txtPageMarginRight.Name = "txtPageMarginRight";
            txtPageMarginRight.Size = new Size(40, 25);
            txtPageMarginRight.TabIndex = 1;
            txtPageMarginRight.Text = "9999";
            txtPageMarginRight.TextAlign = HorizontalAlignment.Right;
            // 
            // txtPageMarginTop
            // 
            txtPageMarginTop.ClearText = "0";
            txtPageMarginTop.ControlSetting.ViewItemName = "余白(上)";
            txtPageMarginTop.ErrorCheckType = Forms.TextBoxExBase.ErrorCheckTypeList.Numeric;
            txtPageMarginTop.IsMustInput = true;
            txtPageMarginTop.Location = new Point(40, 53);
            txtPageMarginTop.MaxLength = 4;
            txtPageMarginTop.MaxNumericSeisu = 4;
            txtPageMarginTop.Name = "txtPageMarginTop";
            txtPageMarginTop.Size = new Size(40, 25);
            txtPageMarginTop.TabIndex = 2;
            txtPageMarginTop.Text = "9999";
            txtPageMarginTop.TextAlign = HorizontalAlignment.Right;
            // 
            // txtPageMarginLeft
            // 
            txtPageMarginLeft.ClearText = "0";
            txtPageMarginLeft.ControlSetting.ViewItemName = "余白(左)";
            txtPageMarginLeft.ErrorCheckType = Forms.TextBoxExBase.ErrorCheckTypeList.Numeric;
            txtPageMarginLeft.IsMustInput = true;
            txtPageMarginLeft.Location = new Point(40, 22);
            txtPageMarginLeft.MaxLength = 4;
            txtPageMarginLeft.MaxNumericSeisu = 4;
            txtPageMarginLeft.Name = "txtPageMarginLeft";
            txtPageMarginLeft.Size = new Size(40, 25);
            txtPageMarginLeft.TabIndex = 0;
            txtPageMarginLeft.Text = "9999";
            txtPageMarginLeft.TextAlign = HorizontalAlignment.Right;
            // 
            // LabelExBase9
            // 
            LabelExBase9.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase9.Location = new Point(87, 55);
            LabelExBase9.Name = "LabelExBase9";
            LabelExBase9.Size = new Size(45, 20);
            LabelExBase9.TabIndex = 5;
            LabelExBase9.Text = "下：";
            LabelExBase9.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelExBase8
            // 
            LabelExBase8.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase8.Location = new Point(87, 24);
            LabelExBase8.Name = "LabelExBase8";
            LabelExBase8.Size = new Size(45, 20);
            LabelExBase8.TabIndex = 4;
            LabelExBase8.Text = "右：";
            LabelExBase8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelExBase6
            // 
            LabelExBase6.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase6.Location = new Point(9, 55);
            LabelExBase6.Name = "LabelExBase6";
            LabelExBase6.Size = new Size(45, 20);
            LabelExBase6.TabIndex = 3;
            LabelExBase6.Text = "上：";
            LabelExBase6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelExBase7
            // 
            LabelExBase7.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase7.Location = new Point(9, 24);
            LabelExBase7.Name = "LabelExBase7";
            LabelExBase7.Size = new Size(45, 20);
            LabelExBase7.TabIndex = 2;
            LabelExBase7.Text = "左：";
            LabelExBase7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // grpPaperOrientation
            // 
            grpPaperOrientation.Controls.Add(optPaperOrientationYoko);
            grpPaperOrientation.Controls.Add(optPaperOrientationTate);
            grpPaperOrientation.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            grpPaperOrientation.Location = new Point(12, 188);
            grpPaperOrientation.Name = "grpPaperOrientation";
            grpPaperOrientation.Padding = new Padding(6);
            grpPaperOrientation.Size = new Size(90, 89);
            grpPaperOrientation.TabIndex = 2;
            grpPaperOrientation.TabStop = false;
            grpPaperOrientation.Text = "印刷の向き";
            // 
            // optPaperOrientationYoko
            // 
            optPaperOrientationYoko.AutoSize = true;
            optPaperOrientationYoko.Location = new Point(15, 55);
            optPaperOrientationYoko.Name = "optPaperOrientationYoko";
            optPaperOrientationYoko.Size = new Size(62, 22);
            optPaperOrientationYoko.TabIndex = 1;
            optPaperOrientationYoko.Text = "横向き";
            optPaperOrientationYoko.UseVisualStyleBackColor = true;
            // 
            // optPaperOrientationTate
            // 
            optPaperOrientationTate.AutoSize = true;
            optPaperOrientationTate.Checked = true;
            optPaperOrientationTate.Location = new Point(15, 27);
            optPaperOrientationTate.Name = "optPaperOrientationTate";
            optPaperOrientationTate.Size = new Size(62, 22);
            optPaperOrientationTate.TabIndex = 0;
            optPaperOrientationTate.TabStop = true;
            optPaperOrientationTate.Text = "縦向き";
            optPaperOrientationTate.UseVisualStyleBackColor = true;
            // 
            // grpPaper
            // 
            grpPaper.Controls.Add(cmbPaperSource);
            grpPaper.Controls.Add(lblPaperSource);
            grpPaper.Controls.Add(cmbPaperSize);
            grpPaper.Controls.Add(lblPaperSize);
            grpPaper.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            grpPaper.Location = new Point(12, 82);
            grpPaper.Name = "grpPaper";
            grpPaper.Size = new Size(399, 100);
            grpPaper.TabIndex = 1;
            grpPaper.TabStop = false;
            grpPaper.Text = "用紙の設定";
            // 
            // cmbPaperSource
            // 
            cmbPaperSource.ControlSetting.ViewItemName = "給紙方法";
            cmbPaperSource.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaperSource.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            cmbPaperSource.FormattingEnabled = true;
            cmbPaperSource.Location = new Point(92, 56);
            cmbPaperSource.MustInputType = Forms.ComboBoxExBase.MustInputTypeList.MustSelectIndex;
            cmbPaperSource.Name = "cmbPaperSource";
            cmbPaperSource.Size = new Size(291, 26);
            cmbPaperSource.TabIndex = 1;
            // 
            // lblPaperSource
            // 
            lblPaperSource.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            lblPaperSource.Location = new Point(9, 58);
            lblPaperSource.Name = "lblPaperSource";
            lblPaperSource.Size = new Size(80, 20);
            lblPaperSource.TabIndex = 5;
            lblPaperSource.Text = "給紙方法：";
            lblPaperSource.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbPaperSize
            // 
            cmbPaperSize.ControlSetting.ViewItemName = "用紙のサイズ";
            cmbPaperSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaperSize.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            cmbPaperSize.FormattingEnabled = true;
            cmbPaperSize.Location = new Point(92, 24);
            cmbPaperSize.MustInputType = Forms.ComboBoxExBase.MustInputTypeList.MustSelectIndex;
            cmbPaperSize.Name = "cmbPaperSize";
            cmbPaperSize.Size = new Size(291, 26);
            cmbPaperSize.TabIndex = 0;
            // 
            // lblPaperSize
            // 
            lblPaperSize.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            lblPaperSize.Location = new Point(9, 26);
            lblPaperSize.Name = "lblPaperSize";
            lblPaperSize.Size = new Size(80, 20);
            lblPaperSize.TabIndex = 2;
            lblPaperSize.Text = "サイズ：";
            lblPaperSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // GroupBoxExBase1
            // 
            GroupBoxExBase1.Controls.Add(txtJustifyTopBottom);
            GroupBoxExBase1.Controls.Add(txtJustifyLeftRight);
            GroupBoxExBase1.Controls.Add(LabelExBase3);
            GroupBoxExBase1.Controls.Add(LabelExBase4);
            GroupBoxExBase1.Controls.Add(LabelExBase1);
            GroupBoxExBase1.Controls.Add(LabelExBase2);
            GroupBoxExBase1.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            GroupBoxExBase1.Location = new Point(281, 188);
            GroupBoxExBase1.Name = "GroupBoxExBase1";
            GroupBoxExBase1.Padding = new Padding(6);
            GroupBoxExBase1.Size = new Size(130, 89);
            GroupBoxExBase1.TabIndex = 4;
            GroupBoxExBase1.TabStop = false;
            GroupBoxExBase1.Text = "印字位置調整";
            // 
            // txtJustifyTopBottom
            // 
            txtJustifyTopBottom.ClearText = "0";
            txtJustifyTopBottom.ControlSetting.ViewItemName = "印字位置調整(上下)";
            txtJustifyTopBottom.ErrorCheckType = Forms.TextBoxExBase.ErrorCheckTypeList.Numeric;
            txtJustifyTopBottom.IsMustInput = true;
            txtJustifyTopBottom.IsNumericMinus = true;
            txtJustifyTopBottom.Location = new Point(50, 54);
            txtJustifyTopBottom.MaxLength = 5;
            txtJustifyTopBottom.MaxNumericSeisu = 2;
            txtJustifyTopBottom.MaxNumericSyosu = 1;
            txtJustifyTopBottom.Name = "txtJustifyTopBottom";
            txtJustifyTopBottom.Size = new Size(42, 25);
            txtJustifyTopBottom.TabIndex = 1;
            txtJustifyTopBottom.Text = "9999";
            txtJustifyTopBottom.TextAlign = HorizontalAlignment.Right;
            // 
            // txtJustifyLeftRight
            // 
            txtJustifyLeftRight.ClearText = "0";
            txtJustifyLeftRight.ControlSetting.ViewItemName = "印字位置調整(左右)";
            txtJustifyLeftRight.ErrorCheckType = Forms.TextBoxExBase.ErrorCheckTypeList.Numeric;
            txtJustifyLeftRight.IsMustInput = true;
            txtJustifyLeftRight.IsNumericMinus = true;
            txtJustifyLeftRight.Location = new Point(50, 22);
            txtJustifyLeftRight.MaxLength = 5;
            txtJustifyLeftRight.MaxNumericSeisu = 2;
            txtJustifyLeftRight.MaxNumericSyosu = 1;
            txtJustifyLeftRight.Name = "txtJustifyLeftRight";
            txtJustifyLeftRight.Size = new Size(42, 25);
            txtJustifyLeftRight.TabIndex = 0;
            txtJustifyLeftRight.Text = "9999";
            txtJustifyLeftRight.TextAlign = HorizontalAlignment.Right;
            // 
            // LabelExBase3
            // 
            LabelExBase3.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase3.Location = new Point(8, 55);
            LabelExBase3.Name = "LabelExBase3";
            LabelExBase3.Size = new Size(45, 20);
            LabelExBase3.TabIndex = 3;
            LabelExBase3.Text = "上下：";
            LabelExBase3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelExBase4
            // 
            LabelExBase4.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase4.Location = new Point(8, 24);
            LabelExBase4.Name = "LabelExBase4";
            LabelExBase4.Size = new Size(45, 20);
            LabelExBase4.TabIndex = 2;
            LabelExBase4.Text = "左右：";
            LabelExBase4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelExBase1
            // 
            LabelExBase1.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase1.Location = new Point(71, 24);
            LabelExBase1.Name = "LabelExBase1";
            LabelExBase1.Size = new Size(54, 20);
            LabelExBase1.TabIndex = 4;
            LabelExBase1.Text = "mm";
            LabelExBase1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LabelExBase2
            // 
            LabelExBase2.Font = new Font("メイリオ", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(128));
            LabelExBase2.Location = new Point(71, 56);
            LabelExBase2.Name = "LabelExBase2";
            LabelExBase2.Size = new Size(54, 20);
            LabelExBase2.TabIndex = 5;
            LabelExBase2.Text = "mm";
            LabelExBase2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // PrintDialogEx
            // 
            ClientSize = new Size(425, 335);
            Controls.Add(GroupBoxExBase1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(grpPrinter);
            Controls.Add(grpPageMargin);
            Controls.Add(grpPaperOrientation);
            Controls.Add(grpPaper);
            Font = new Font("メイリオ", 9.0f);
            KeyPreview = true;
            MaximizeBox = false;
            MaximumSize = new Size(441, 372);
            MinimizeBox = false;
            MinimumSize = new Size(441, 372);
            Name = "PrintDialogEx";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "印刷設定";
            grpPrinter.ResumeLayout(false);
            grpPageMargin.ResumeLayout(false);
            grpPageMargin.PerformLayout();
            grpPaperOrientation.ResumeLayout(false);
            grpPaperOrientation.PerformLayout();
            grpPaper.ResumeLayout(false);
            GroupBoxExBase1.ResumeLayout(false);
            GroupBoxExBase1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)MyErrProvider).EndInit();
            ResumeLayout(false);
        }

        protected internal virtual Forms.GroupBoxExBase grpPrinter
        {
            get
            {
                return _grpPrinter;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _grpPrinter = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("grpPrinter")]
        private Forms.GroupBoxExBase _grpPrinter;

        protected internal virtual Forms.ComboBoxExBase cmbPrinter
        {
            get
            {
                return _cmbPrinter;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler obj = cmbPrinter_SelectedIndexChanged;
                if (_cmbPrinter != null)
                {
                    _cmbPrinter.SelectedIndexChanged -= obj;
                }

                _cmbPrinter = value;
                if (_cmbPrinter != null)
                {
                    _cmbPrinter.SelectedIndexChanged += obj;
                }
            }
        }
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("cmbPrinter")]
        private Forms.ComboBoxExBase _cmbPrinter;

        internal virtual Forms.LabelExBase LabelExBase5
        {
            get
            {
                return _LabelExBase5;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase5 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase5")]
        private Forms.LabelExBase _LabelExBase5;

        protected internal virtual Forms.GroupBoxExBase grpPageMargin
        {
            get
            {
                return _grpPageMargin;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _grpPageMargin = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("grpPageMargin")]
        private Forms.GroupBoxExBase _grpPageMargin;

        protected internal virtual Forms.TextBoxExBase txtPageMarginBottom
        {
            get
            {
                return _txtPageMarginBottom;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtPageMarginBottom = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtPageMarginBottom")]
        private Forms.TextBoxExBase _txtPageMarginBottom;

        protected internal virtual Forms.TextBoxExBase txtPageMarginRight
        {
            get
            {
                return _txtPageMarginRight;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtPageMarginRight = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtPageMarginRight")]
        private Forms.TextBoxExBase _txtPageMarginRight;

        protected internal virtual Forms.TextBoxExBase txtPageMarginTop
        {
            get
            {
                return _txtPageMarginTop;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtPageMarginTop = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtPageMarginTop")]
        private Forms.TextBoxExBase _txtPageMarginTop;

        protected internal virtual Forms.TextBoxExBase txtPageMarginLeft
        {
            get
            {
                return _txtPageMarginLeft;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtPageMarginLeft = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtPageMarginLeft")]
        private Forms.TextBoxExBase _txtPageMarginLeft;

        internal virtual Forms.LabelExBase LabelExBase9
        {
            get
            {
                return _LabelExBase9;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase9 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase9")]
        private Forms.LabelExBase _LabelExBase9;

        internal virtual Forms.LabelExBase LabelExBase8
        {
            get
            {
                return _LabelExBase8;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase8 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase8")]
        private Forms.LabelExBase _LabelExBase8;

        internal virtual Forms.LabelExBase LabelExBase6
        {
            get
            {
                return _LabelExBase6;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase6 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase6")]
        private Forms.LabelExBase _LabelExBase6;

        internal virtual Forms.LabelExBase LabelExBase7
        {
            get
            {
                return _LabelExBase7;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase7 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase7")]
        private Forms.LabelExBase _LabelExBase7;

        protected internal virtual Forms.GroupBoxExBase grpPaperOrientation
        {
            get
            {
                return _grpPaperOrientation;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _grpPaperOrientation = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("grpPaperOrientation")]
        private Forms.GroupBoxExBase _grpPaperOrientation;

        protected internal virtual Forms.RadioButtonExBase optPaperOrientationYoko
        {
            get
            {
                return _optPaperOrientationYoko;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _optPaperOrientationYoko = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("optPaperOrientationYoko")]
        private Forms.RadioButtonExBase _optPaperOrientationYoko;

        protected internal virtual Forms.RadioButtonExBase optPaperOrientationTate
        {
            get
            {
                return _optPaperOrientationTate;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _optPaperOrientationTate = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("optPaperOrientationTate")]
        private Forms.RadioButtonExBase _optPaperOrientationTate;

        protected internal virtual Forms.GroupBoxExBase grpPaper
        {
            get
            {
                return _grpPaper;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _grpPaper = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("grpPaper")]
        private Forms.GroupBoxExBase _grpPaper;

        protected internal virtual Forms.ComboBoxExBase cmbPaperSource
        {
            get
            {
                return _cmbPaperSource;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _cmbPaperSource = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("cmbPaperSource")]
        private Forms.ComboBoxExBase _cmbPaperSource;

        internal virtual Forms.LabelExBase lblPaperSource
        {
            get
            {
                return _lblPaperSource;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblPaperSource = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("lblPaperSource")]
        private Forms.LabelExBase _lblPaperSource;

        protected internal virtual Forms.ComboBoxExBase cmbPaperSize
        {
            get
            {
                return _cmbPaperSize;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _cmbPaperSize = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("cmbPaperSize")]
        private Forms.ComboBoxExBase _cmbPaperSize;

        internal virtual Forms.LabelExBase lblPaperSize
        {
            get
            {
                return _lblPaperSize;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblPaperSize = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("lblPaperSize")]
        private Forms.LabelExBase _lblPaperSize;

        protected internal virtual Forms.GroupBoxExBase GroupBoxExBase1
        {
            get
            {
                return _GroupBoxExBase1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBoxExBase1 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("GroupBoxExBase1")]
        private Forms.GroupBoxExBase _GroupBoxExBase1;

        internal virtual Forms.LabelExBase LabelExBase1
        {
            get
            {
                return _LabelExBase1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase1 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase1")]
        private Forms.LabelExBase _LabelExBase1;

        protected internal virtual Forms.TextBoxExBase txtJustifyTopBottom
        {
            get
            {
                return _txtJustifyTopBottom;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtJustifyTopBottom = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtJustifyTopBottom")]
        private Forms.TextBoxExBase _txtJustifyTopBottom;

        protected internal virtual Forms.TextBoxExBase txtJustifyLeftRight
        {
            get
            {
                return _txtJustifyLeftRight;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtJustifyLeftRight = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtJustifyLeftRight")]
        private Forms.TextBoxExBase _txtJustifyLeftRight;

        internal virtual Forms.LabelExBase LabelExBase3
        {
            get
            {
                return _LabelExBase3;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase3 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase3")]
        private Forms.LabelExBase _LabelExBase3;

        internal virtual Forms.LabelExBase LabelExBase4
        {
            get
            {
                return _LabelExBase4;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase4 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase4")]
        private Forms.LabelExBase _LabelExBase4;

        internal virtual Forms.LabelExBase LabelExBase2
        {
            get
            {
                return _LabelExBase2;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelExBase2 = value;
            }
        }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("LabelExBase2")]
        private Forms.LabelExBase _LabelExBase2;
    }
}
