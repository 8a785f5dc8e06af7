/*
 * Builds a print-options dialog: a printer name, a page range (all pages, the current page, or a
 * typed start and end page), a copy count and a collate choice. The constructor takes an
 * IPrintOrderDialogMngArgs, which supplies the printer name, the printer picker and the print
 * call, along with the current and last page numbers. When Print is pressed, the form runs the
 * base-class error check over every control. It then packs the choices into a
 * Core.Print.PrintOrderSetting, passes it to PrintForDialog, and closes with DialogResult.OK.
 * Cancel closes with DialogResult.Cancel and prints nothing.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Intfs;

namespace Norroto.ElriZa.Core
{
    [DesignerGenerated]
    public class PrintOrderDialog : FormExBase
    {
        /// <summary>
        /// The setter removes btnCancel_Click from the old button before attaching it to the new
        /// one, so reassigning the control moves the handler rather than subscribing twice. A null
        /// value just detaches. The Synchronized attribute locks the instance while the swap runs.
        /// </summary>
        protected internal virtual ButtonExBase btnCancel
        {
            get
            {
                return this._btnCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.btnCancel_Click);
                ButtonExBase btnCancel = this._btnCancel;
                if (btnCancel != null)
                {
                    btnCancel.Click -= value2;
                }
                this._btnCancel = value;
                btnCancel = this._btnCancel;
                if (btnCancel != null)
                {
                    btnCancel.Click += value2;
                }
            }
        }

        /// <summary>
        /// Uses the same detach-then-attach setter as btnCancel, keeping btnPrint_Click on exactly
        /// one button instance.
        /// </summary>
        protected internal virtual ButtonExBase btnPrint
        {
            get
            {
                return this._btnPrint;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.btnPrint_Click);
                ButtonExBase btnPrint = this._btnPrint;
                if (btnPrint != null)
                {
                    btnPrint.Click -= value2;
                }
                this._btnPrint = value;
                btnPrint = this._btnPrint;
                if (btnPrint != null)
                {
                    btnPrint.Click += value2;
                }
            }
        }

        protected internal virtual GroupBoxExBase grpPrintPageRange
        {
            get
            {
                return this._grpPrintPageRange;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._grpPrintPageRange = value;
            }
        }

        protected internal virtual RadioButtonExBase rdoPrintPageRangeNowPage
        {
            get
            {
                return this._rdoPrintPageRangeNowPage;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._rdoPrintPageRangeNowPage = value;
            }
        }

        protected internal virtual RadioButtonExBase rdoPrintPageRangeAllPage
        {
            get
            {
                return this._rdoPrintPageRangeAllPage;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._rdoPrintPageRangeAllPage = value;
            }
        }

        /// <summary>
        /// Of the three page-range radio buttons, only this one is wired to a handler. It drives
        /// the enabled state of both page text boxes.
        /// </summary>
        protected internal virtual RadioButtonExBase rdoPrintPageRangeOrderPage
        {
            get
            {
                return this._rdoPrintPageRangeOrderPage;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.rdoPrintPageRangeOrderPage_CheckedChanged);
                RadioButtonExBase printPageRangeOrderPageEvent = this._rdoPrintPageRangeOrderPage;
                if (printPageRangeOrderPageEvent != null)
                {
                    printPageRangeOrderPageEvent.CheckedChanged -= value2;
                }
                this._rdoPrintPageRangeOrderPage = value;
                printPageRangeOrderPageEvent = this._rdoPrintPageRangeOrderPage;
                if (printPageRangeOrderPageEvent != null)
                {
                    printPageRangeOrderPageEvent.CheckedChanged += value2;
                }
            }
        }

        /// <summary>
        /// The end-page box is linked to txtOrderPageStart through ControlRangeCheckTarget in
        /// InitializeComponent. The constructor replaces its designer maximum of 9999 with the page
        /// count.
        /// </summary>
        protected internal virtual TextBoxExBase txtOrderPageEnd
        {
            get
            {
                return this._txtOrderPageEnd;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtOrderPageEnd = value;
            }
        }

        internal virtual LabelExBase LabelExBase1
        {
            get
            {
                return this._LabelExBase1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._LabelExBase1 = value;
            }
        }

        protected internal virtual TextBoxExBase txtOrderPageStart
        {
            get
            {
                return this._txtOrderPageStart;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtOrderPageStart = value;
            }
        }

        protected internal virtual GroupBoxExBase GroupBoxExBase1
        {
            get
            {
                return this._GroupBoxExBase1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GroupBoxExBase1 = value;
            }
        }

        internal virtual LabelExBase LabelExBase7
        {
            get
            {
                return this._LabelExBase7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._LabelExBase7 = value;
            }
        }

        internal virtual CheckBoxExBase chkCollated
        {
            get
            {
                return this._chkCollated;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._chkCollated = value;
            }
        }

        internal virtual NumericUpDownExBase numNCopies
        {
            get
            {
                return this._numNCopies;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._numNCopies = value;
            }
        }

        protected internal virtual GroupBoxExBase GroupBoxExBase2
        {
            get
            {
                return this._GroupBoxExBase2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GroupBoxExBase2 = value;
            }
        }

        internal virtual LabelExBase lblPrinterName
        {
            get
            {
                return this._lblPrinterName;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._lblPrinterName = value;
            }
        }

        /// <summary>
        /// Wires btnPrinterSelect_Click with the same detach-then-attach pattern used by the other
        /// event-bearing controls.
        /// </summary>
        protected internal virtual ButtonExBase btnPrinterSelect
        {
            get
            {
                return this._btnPrinterSelect;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.btnPrinterSelect_Click);
                ButtonExBase btnPrinterSelect = this._btnPrinterSelect;
                if (btnPrinterSelect != null)
                {
                    btnPrinterSelect.Click -= value2;
                }
                this._btnPrinterSelect = value;
                btnPrinterSelect = this._btnPrinterSelect;
                if (btnPrinterSelect != null)
                {
                    btnPrinterSelect.Click += value2;
                }
            }
        }

        internal virtual PictureBox PictureBox1
        {
            get
            {
                return this._PictureBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._PictureBox1 = value;
            }
        }

        /// <summary>
        /// Disposes the designer container only when disposing from code and when it exists, then
        /// lets the base form release the rest.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control. Layout is suspended first so the children are
        /// positioned in one pass. The designer sets All pages checked, both page boxes disabled,
        /// copies limited to 1–999 with a default of 1, and collating on. The Cancel button carries
        /// DialogResult.Cancel and the Esc key binding.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PrintOrderDialog));
            this.btnCancel = new ButtonExBase();
            this.btnPrint = new ButtonExBase();
            this.grpPrintPageRange = new GroupBoxExBase();
            this.txtOrderPageEnd = new TextBoxExBase();
            this.txtOrderPageStart = new TextBoxExBase();
            this.LabelExBase1 = new LabelExBase();
            this.rdoPrintPageRangeOrderPage = new RadioButtonExBase();
            this.rdoPrintPageRangeNowPage = new RadioButtonExBase();
            this.rdoPrintPageRangeAllPage = new RadioButtonExBase();
            this.GroupBoxExBase1 = new GroupBoxExBase();
            this.chkCollated = new CheckBoxExBase();
            this.numNCopies = new NumericUpDownExBase();
            this.LabelExBase7 = new LabelExBase();
            this.GroupBoxExBase2 = new GroupBoxExBase();
            this.lblPrinterName = new LabelExBase();
            this.PictureBox1 = new PictureBox();
            this.btnPrinterSelect = new ButtonExBase();
            this.grpPrintPageRange.SuspendLayout();
            this.GroupBoxExBase1.SuspendLayout();
            ((ISupportInitialize)this.numNCopies).BeginInit();
            this.GroupBoxExBase2.SuspendLayout();
            ((ISupportInitialize)this.PictureBox1).BeginInit();
            ((ISupportInitialize)this.MyErrProvider).BeginInit();
            base.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.btnCancel.Location = new Point(351, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OnClickKey = ButtonExBase.OnClickKeys.Esc;
            this.btnCancel.Size = new Size(102, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnPrint.ClickWaitAction = ButtonExBase.ClickWaitActions.WaitCursor;
            this.btnPrint.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.btnPrint.Location = new Point(243, 220);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(102, 35);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "印刷";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.grpPrintPageRange.Controls.Add(this.txtOrderPageEnd);
            this.grpPrintPageRange.Controls.Add(this.LabelExBase1);
            this.grpPrintPageRange.Controls.Add(this.txtOrderPageStart);
            this.grpPrintPageRange.Controls.Add(this.rdoPrintPageRangeOrderPage);
            this.grpPrintPageRange.Controls.Add(this.rdoPrintPageRangeNowPage);
            this.grpPrintPageRange.Controls.Add(this.rdoPrintPageRangeAllPage);
            this.grpPrintPageRange.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.grpPrintPageRange.Location = new Point(12, 89);
            this.grpPrintPageRange.Name = "grpPrintPageRange";
            this.grpPrintPageRange.Padding = new Padding(6);
            this.grpPrintPageRange.Size = new Size(285, 121);
            this.grpPrintPageRange.TabIndex = 1;
            this.grpPrintPageRange.TabStop = false;
            this.grpPrintPageRange.Text = "ページ範囲";
            this.txtOrderPageEnd.ControlRangeCheckTarget = this.txtOrderPageStart;
            this.txtOrderPageEnd.ControlSetting.ViewItemName = "ページ指定(終了)";
            this.txtOrderPageEnd.Enabled = false;
            this.txtOrderPageEnd.ErrorCheckType = TextBoxExBase.ErrorCheckTypeList.Numeric;
            this.txtOrderPageEnd.Location = new Point(206, 83);
            this.txtOrderPageEnd.MaxLength = 4;
            this.txtOrderPageEnd.MaxNumericSeisu = 4;
            this.txtOrderPageEnd.Name = "txtOrderPageEnd";
            this.txtOrderPageEnd.RangeMaxValue = "9999";
            this.txtOrderPageEnd.RangeMinValue = "1";
            this.txtOrderPageEnd.Size = new Size(62, 25);
            this.txtOrderPageEnd.TabIndex = 5;
            this.txtOrderPageEnd.Text = "9999";
            this.txtOrderPageEnd.TextAlign = HorizontalAlignment.Right;
            this.txtOrderPageStart.ControlSetting.ViewItemName = "ページ指定(開始)";
            this.txtOrderPageStart.Enabled = false;
            this.txtOrderPageStart.ErrorCheckType = TextBoxExBase.ErrorCheckTypeList.Numeric;
            this.txtOrderPageStart.Location = new Point(110, 82);
            this.txtOrderPageStart.MaxLength = 4;
            this.txtOrderPageStart.MaxNumericSeisu = 4;
            this.txtOrderPageStart.Name = "txtOrderPageStart";
            this.txtOrderPageStart.RangeMaxValue = "9999";
            this.txtOrderPageStart.RangeMinValue = "1";
            this.txtOrderPageStart.Size = new Size(62, 25);
            this.txtOrderPageStart.TabIndex = 3;
            this.txtOrderPageStart.Text = "9999";
            this.txtOrderPageStart.TextAlign = HorizontalAlignment.Right;
            this.LabelExBase1.Location = new Point(178, 83);
            this.LabelExBase1.Name = "LabelExBase1";
            this.LabelExBase1.Size = new Size(22, 24);
            this.LabelExBase1.TabIndex = 4;
            this.LabelExBase1.Text = "～";
            this.LabelExBase1.TextAlign = ContentAlignment.MiddleCenter;
            this.rdoPrintPageRangeOrderPage.AutoSize = true;
            this.rdoPrintPageRangeOrderPage.ControlSetting.ViewItemName = "ページ範囲(ページ指定)";
            this.rdoPrintPageRangeOrderPage.Location = new Point(18, 83);
            this.rdoPrintPageRangeOrderPage.Name = "rdoPrintPageRangeOrderPage";
            this.rdoPrintPageRangeOrderPage.Size = new Size(86, 22);
            this.rdoPrintPageRangeOrderPage.TabIndex = 2;
            this.rdoPrintPageRangeOrderPage.Text = "ページ指定";
            this.rdoPrintPageRangeOrderPage.UseVisualStyleBackColor = true;
            this.rdoPrintPageRangeNowPage.AutoSize = true;
            this.rdoPrintPageRangeNowPage.ControlSetting.ViewItemName = "ページ範囲(現在のページ)";
            this.rdoPrintPageRangeNowPage.Location = new Point(18, 55);
            this.rdoPrintPageRangeNowPage.Name = "rdoPrintPageRangeNowPage";
            this.rdoPrintPageRangeNowPage.Size = new Size(98, 22);
            this.rdoPrintPageRangeNowPage.TabIndex = 1;
            this.rdoPrintPageRangeNowPage.Text = "現在のページ";
            this.rdoPrintPageRangeNowPage.UseVisualStyleBackColor = true;
            this.rdoPrintPageRangeAllPage.AutoSize = true;
            this.rdoPrintPageRangeAllPage.Checked = true;
            this.rdoPrintPageRangeAllPage.ClearValue = true;
            this.rdoPrintPageRangeAllPage.ControlSetting.ViewItemName = "ページ範囲(すべて)";
            this.rdoPrintPageRangeAllPage.IsControlClear = true;
            this.rdoPrintPageRangeAllPage.Location = new Point(18, 27);
            this.rdoPrintPageRangeAllPage.Name = "rdoPrintPageRangeAllPage";
            this.rdoPrintPageRangeAllPage.Size = new Size(62, 22);
            this.rdoPrintPageRangeAllPage.TabIndex = 0;
            this.rdoPrintPageRangeAllPage.TabStop = true;
            this.rdoPrintPageRangeAllPage.Text = "すべて";
            this.rdoPrintPageRangeAllPage.UseVisualStyleBackColor = true;
            this.GroupBoxExBase1.Controls.Add(this.chkCollated);
            this.GroupBoxExBase1.Controls.Add(this.numNCopies);
            this.GroupBoxExBase1.Controls.Add(this.LabelExBase7);
            this.GroupBoxExBase1.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.GroupBoxExBase1.Location = new Point(303, 89);
            this.GroupBoxExBase1.Name = "GroupBoxExBase1";
            this.GroupBoxExBase1.Padding = new Padding(6);
            this.GroupBoxExBase1.Size = new Size(150, 121);
            this.GroupBoxExBase1.TabIndex = 2;
            this.GroupBoxExBase1.TabStop = false;
            this.GroupBoxExBase1.Text = "部数";
            this.chkCollated.AutoSize = true;
            this.chkCollated.Checked = true;
            this.chkCollated.CheckState = CheckState.Checked;
            this.chkCollated.ClearValue = true;
            this.chkCollated.ControlSetting.ViewItemName = "部単位の指定";
            this.chkCollated.Location = new Point(21, 57);
            this.chkCollated.Name = "chkCollated";
            this.chkCollated.Size = new Size(99, 22);
            this.chkCollated.TabIndex = 2;
            this.chkCollated.Text = "部単位で印刷";
            this.chkCollated.UseVisualStyleBackColor = true;
            this.numNCopies.ClearValue = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.numNCopies.ControlSetting.ViewItemName = "部数";
            this.numNCopies.Location = new Point(69, 26);
            this.numNCopies.Maximum = new decimal(new int[]
            {
                999,
                0,
                0,
                0
            });
            this.numNCopies.Minimum = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.numNCopies.Name = "numNCopies";
            this.numNCopies.Size = new Size(58, 25);
            this.numNCopies.TabIndex = 1;
            this.numNCopies.Value = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.LabelExBase7.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.LabelExBase7.Location = new Point(18, 28);
            this.LabelExBase7.Name = "LabelExBase7";
            this.LabelExBase7.Size = new Size(45, 20);
            this.LabelExBase7.TabIndex = 0;
            this.LabelExBase7.Text = "部数：";
            this.LabelExBase7.TextAlign = ContentAlignment.MiddleLeft;
            this.GroupBoxExBase2.Controls.Add(this.lblPrinterName);
            this.GroupBoxExBase2.Controls.Add(this.PictureBox1);
            this.GroupBoxExBase2.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.GroupBoxExBase2.Location = new Point(12, 12);
            this.GroupBoxExBase2.Name = "GroupBoxExBase2";
            this.GroupBoxExBase2.Padding = new Padding(6);
            this.GroupBoxExBase2.Size = new Size(441, 71);
            this.GroupBoxExBase2.TabIndex = 0;
            this.GroupBoxExBase2.TabStop = false;
            this.GroupBoxExBase2.Text = "使用するプリンタ";
            this.lblPrinterName.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lblPrinterName.Location = new Point(72, 32);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new Size(346, 23);
            this.lblPrinterName.TabIndex = 0;
            this.lblPrinterName.Text = "ここにプリンタ名が表示されます";
            this.lblPrinterName.TextAlign = ContentAlignment.MiddleLeft;
            this.PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            this.PictureBox1.Location = new Point(18, 17);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(48, 48);
            this.PictureBox1.TabIndex = 1;
            this.PictureBox1.TabStop = false;
            this.btnPrinterSelect.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.btnPrinterSelect.Location = new Point(12, 220);
            this.btnPrinterSelect.Name = "btnPrinterSelect";
            this.btnPrinterSelect.Size = new Size(102, 35);
            this.btnPrinterSelect.TabIndex = 5;
            this.btnPrinterSelect.Text = "プリンタの選択";
            this.btnPrinterSelect.UseVisualStyleBackColor = true;
            base.ClientSize = new Size(465, 267);
            base.Controls.Add(this.btnPrinterSelect);
            base.Controls.Add(this.GroupBoxExBase2);
            base.Controls.Add(this.GroupBoxExBase1);
            base.Controls.Add(this.grpPrintPageRange);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnPrint);
            base.Cursor = Cursors.Default;
            base.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "PrintOrderDialog";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "印刷オプション";
            this.grpPrintPageRange.ResumeLayout(false);
            this.grpPrintPageRange.PerformLayout();
            this.GroupBoxExBase1.ResumeLayout(false);
            this.GroupBoxExBase1.PerformLayout();
            ((ISupportInitialize)this.numNCopies).EndInit();
            this.GroupBoxExBase2.ResumeLayout(false);
            ((ISupportInitialize)this.PictureBox1).EndInit();
            ((ISupportInitialize)this.MyErrProvider).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// e must not be null, because its PrinterName is read at once. Both handlers are
        /// registered before InitializeComponent, and the caller's values are applied after it, so
        /// they overwrite designer defaults. For example, maxPage 12 turns the end box's
        /// RangeMaxValue from "9999" into "12", and the placeholder printer label becomes the real
        /// printer name.
        /// </summary>
        public PrintOrderDialog(IPrintOrderDialogMngArgs e, int nowPage, int maxPage)
        {
            this.Disposed += this.PrintOrderDialog_Disposed;
            this.Load += this.PrintOrderDialog_Load;
            this._pmArgs = null;
            this._nowPage = 0;
            this._maxPage = 0;
            this.InitializeComponent();
            this._pmArgs = e;
            this._nowPage = nowPage;
            this._maxPage = maxPage;
            this.lblPrinterName.Text = this._pmArgs.PrinterName;
            this.txtOrderPageEnd.RangeMaxValue = this._maxPage.ToString();
        }

        /// <summary>
        /// Drops the reference to the caller's print manager when the form is disposed, so the form
        /// no longer holds onto it.
        /// </summary>
        private void PrintOrderDialog_Disposed(object sender, EventArgs e)
        {
            this._pmArgs = null;
        }

        /// <summary>
        /// Passes the whole form to the base class's MyControlClear when the dialog is first shown,
        /// after the constructor has already filled the label and page limit.
        /// </summary>
        private void PrintOrderDialog_Load(object sender, EventArgs e)
        {
            base.MyControlClear(this);
        }

        /// <summary>
        /// WinForms raises CheckedChanged both when a radio button becomes checked and when it
        /// becomes unchecked. Choosing All or Current therefore also lands here with Checked false,
        /// which disables both page boxes again.
        /// </summary>
        private void rdoPrintPageRangeOrderPage_CheckedChanged(object sender, EventArgs e)
        {
            bool flag = false;
            if (this.rdoPrintPageRangeOrderPage.Checked)
            {
                flag = true;
            }
            this.txtOrderPageStart.Enabled = flag;
            this.txtOrderPageEnd.Enabled = flag;
        }

        /// <summary>
        /// Validation runs first. On failure the base class shows the errors and the dialog stays
        /// open. With All pages, the start and end fields are left at their defaults. With Current
        /// page, both are set to _nowPage, so page 3 yields a range of 3 to 3. With Specify pages,
        /// each box is parsed only if it is non-empty, and an empty box leaves its field unchanged.
        /// The copy count goes decimal to string to int, so 5 becomes "5" and then 5.
        /// DialogResult.OK is set only after PrintForDialog returns.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!this.AllErrorCheck())
            {
                base.MyErrorShow();
                return;
            }
            Core.Print.PrintOrderSetting objPrintOrder = new Core.Print.PrintOrderSetting();
            Core.Print.PrintOrderSetting objPrintOrder2 = objPrintOrder;
            if (this.rdoPrintPageRangeAllPage.Checked)
            {
                objPrintOrder2.PrintPageRange = Core.Print.PrintOrderSetting.PrintPageRangeList.AllPage;
            }
            else if (this.rdoPrintPageRangeNowPage.Checked)
            {
                objPrintOrder2.PrintPageRange = Core.Print.PrintOrderSetting.PrintPageRangeList.NowPage;
                objPrintOrder2.OrderPageStart = this._nowPage;
                objPrintOrder2.OrderPageEnd = this._nowPage;
            }
            else
            {
                objPrintOrder2.PrintPageRange = Core.Print.PrintOrderSetting.PrintPageRangeList.OrderPage;
                if (this.txtOrderPageStart.Text.Length != 0)
                {
                    objPrintOrder2.OrderPageStart = int.Parse(this.txtOrderPageStart.Text);
                }
                if (this.txtOrderPageEnd.Text.Length != 0)
                {
                    objPrintOrder2.OrderPageEnd = int.Parse(this.txtOrderPageEnd.Text);
                }
            }
            Core.Print.PrintOrderSetting objPrintOrder2x = objPrintOrder2;
            decimal value = this.numNCopies.Value;
            string text = value.ToString();
            objPrintOrder2x.NCopies = int.Parse(text);
            objPrintOrder2.isCollated = this.chkCollated.Checked;
            objPrintOrder2 = null;
            this._pmArgs.PrintForDialog(objPrintOrder);
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Sets the result explicitly before closing, matching the DialogResult the designer
        /// already gave this button.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// The label is refreshed only when ShowPrintDialog returns true. If the picker is
        /// cancelled, the printer name shown stays as it was.
        /// </summary>
        private void btnPrinterSelect_Click(object sender, EventArgs e)
        {
            if (this._pmArgs.ShowPrintDialog())
            {
                this.lblPrinterName.Text = this._pmArgs.PrinterName;
            }
        }

        /// <summary>
        /// Clears any errors left from an earlier attempt before running the base-class check over
        /// every control on the form. Without this, old error marks could still show after the user
        /// corrected the input.
        /// </summary>
        private bool AllErrorCheck()
        {
            base.MyErrorClear();
            bool result;
            if (!base.MyErrorCheck(this))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Set once in the constructor and cleared on Disposed. It supplies the printer name, the
        /// printer picker and the print call.
        /// </summary>
        private IPrintOrderDialogMngArgs _pmArgs;

        /// <summary>
        /// The page used for both ends of the range when Current page is chosen.
        /// </summary>
        private int _nowPage;

        /// <summary>
        /// Used only as the upper bound for the end-page box.
        /// </summary>
        private int _maxPage;

        private IContainer components;

        /// <summary>
        /// Every control below is stored in a private field that is reached only through the
        /// property of the same name, so assignments made in InitializeComponent pass through the
        /// event-wiring setters.
        /// </summary>
        [AccessedThroughProperty("btnCancel")]
        private ButtonExBase _btnCancel;

        [AccessedThroughProperty("btnPrint")]
        private ButtonExBase _btnPrint;

        [AccessedThroughProperty("grpPrintPageRange")]
        private GroupBoxExBase _grpPrintPageRange;

        [AccessedThroughProperty("rdoPrintPageRangeNowPage")]
        private RadioButtonExBase _rdoPrintPageRangeNowPage;

        [AccessedThroughProperty("rdoPrintPageRangeAllPage")]
        private RadioButtonExBase _rdoPrintPageRangeAllPage;

        [AccessedThroughProperty("rdoPrintPageRangeOrderPage")]
        private RadioButtonExBase _rdoPrintPageRangeOrderPage;

        [AccessedThroughProperty("txtOrderPageEnd")]
        private TextBoxExBase _txtOrderPageEnd;

        [AccessedThroughProperty("LabelExBase1")]
        private LabelExBase _LabelExBase1;

        [AccessedThroughProperty("txtOrderPageStart")]
        private TextBoxExBase _txtOrderPageStart;

        [AccessedThroughProperty("GroupBoxExBase1")]
        private GroupBoxExBase _GroupBoxExBase1;

        [AccessedThroughProperty("LabelExBase7")]
        private LabelExBase _LabelExBase7;

        /// <summary>
        /// Read into isCollated when Print is pressed. It starts checked.
        /// </summary>
        [AccessedThroughProperty("chkCollated")]
        private CheckBoxExBase _chkCollated;

        /// <summary>
        /// Bounded 1 to 999 by the designer, so its value always fits in an int when parsed in
        /// btnPrint_Click.
        /// </summary>
        [AccessedThroughProperty("numNCopies")]
        private NumericUpDownExBase _numNCopies;

        [AccessedThroughProperty("GroupBoxExBase2")]
        private GroupBoxExBase _GroupBoxExBase2;

        /// <summary>
        /// Shows the placeholder text until the constructor replaces it, and is updated again after
        /// a successful printer selection.
        /// </summary>
        [AccessedThroughProperty("lblPrinterName")]
        private LabelExBase _lblPrinterName;

        [AccessedThroughProperty("btnPrinterSelect")]
        private ButtonExBase _btnPrinterSelect;

        /// <summary>
        /// The icon beside the printer name, loaded from the form's resources and not wired to any
        /// handler.
        /// </summary>
        [AccessedThroughProperty("PictureBox1")]
        private PictureBox _PictureBox1;
    }
}
