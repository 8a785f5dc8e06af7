using System;
using System.Collections.Generic;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core {

    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class DateControlExBase : global::System.Windows.Forms.UserControl, global::Norroto.ElriZa.Core.Intfs.IInputControl, global::Norroto.ElriZa.Core.Intfs.IInputError, global::Norroto.ElriZa.Core.Intfs.IControlClear, global::Norroto.ElriZa.Core.Intfs.IUserModified {

        private global::System.ComponentModel.IContainer components;

        //UserControl は、コンポーネント一覧に後処理を実行するために dispose を上書きします。
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //メモ : 以下のプロシージャは Windows Form デザイナで必要です
        //Windows Form デザイナを使用して変更してください。  
        //コード エディタは使わないでください。
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.lblMinute = new global::Norroto.ElriZa.Core.Forms.LabelExBase();
            this.lblHour = new global::Norroto.ElriZa.Core.Forms.LabelExBase();
            this.txtMinute = new global::Norroto.ElriZa.Core.Forms.TextBoxExBase();
            this.txtHour = new global::Norroto.ElriZa.Core.Forms.TextBoxExBase();
            this.lblDay = new global::Norroto.ElriZa.Core.Forms.LabelExBase();
            this.lblMonth = new global::Norroto.ElriZa.Core.Forms.LabelExBase();
            this.lblYear = new global::Norroto.ElriZa.Core.Forms.LabelExBase();
            this.txtDay = new global::Norroto.ElriZa.Core.Forms.TextBoxExBase();
            this.txtMonth = new global::Norroto.ElriZa.Core.Forms.TextBoxExBase();
            this.txtYear = new global::Norroto.ElriZa.Core.Forms.TextBoxExBase();
            this.SuspendLayout();
            // 
            // lblMinute
            // 
            this.lblMinute.Location = new global::System.Drawing.Point(247, 3);
            this.lblMinute.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new global::System.Drawing.Size(17, 12);
            this.lblMinute.TabIndex = 15;
            this.lblMinute.Text = "分";
            this.lblMinute.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMinute.Visible = false;
            // 
            // lblHour
            // 
            this.lblHour.Location = new global::System.Drawing.Point(196, 3);
            this.lblHour.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new global::System.Drawing.Size(17, 12);
            this.lblHour.TabIndex = 14;
            this.lblHour.Text = "時";
            this.lblHour.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHour.Visible = false;
            // 
            // txtMinute
            // 
            this.txtMinute.IsControlClear = false;
            this.txtMinute.ErrorCheckType = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.ErrorCheckTypeList.Number;
            this.txtMinute.IsAutoFormat = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.AutoFormatList.PadZero;
            this.txtMinute.Location = new global::System.Drawing.Point(216, 0);
            this.txtMinute.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 0);
            this.txtMinute.MaxLength = 2;
            this.txtMinute.Name = "txtMinute";
            this.txtMinute.RangeMaxValue = "59";
            this.txtMinute.RangeMinValue = "00";
            this.txtMinute.Size = new global::System.Drawing.Size(28, 19);
            this.txtMinute.TabIndex = 4;
            this.txtMinute.Visible = false;
            // 
            // txtHour
            // 
            this.txtHour.IsControlClear = false;
            this.txtHour.ErrorCheckType = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.ErrorCheckTypeList.Number;
            this.txtHour.IsAutoFormat = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.AutoFormatList.PadZero;
            this.txtHour.Location = new global::System.Drawing.Point(165, 0);
            this.txtHour.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 0);
            this.txtHour.MaxLength = 2;
            this.txtHour.Name = "txtHour";
            this.txtHour.RangeMaxValue = "36";
            this.txtHour.RangeMinValue = "00";
            this.txtHour.Size = new global::System.Drawing.Size(28, 19);
            this.txtHour.TabIndex = 3;
            this.txtHour.Visible = false;
            // 
            // lblDay
            // 
            this.lblDay.Location = new global::System.Drawing.Point(145, 3);
            this.lblDay.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new global::System.Drawing.Size(17, 12);
            this.lblDay.TabIndex = 11;
            this.lblDay.Text = "日";
            this.lblDay.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth
            // 
            this.lblMonth.Location = new global::System.Drawing.Point(94, 3);
            this.lblMonth.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new global::System.Drawing.Size(17, 12);
            this.lblMonth.TabIndex = 10;
            this.lblMonth.Text = "月";
            this.lblMonth.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblYear
            // 
            this.lblYear.Location = new global::System.Drawing.Point(43, 3);
            this.lblYear.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new global::System.Drawing.Size(17, 12);
            this.lblYear.TabIndex = 9;
            this.lblYear.Text = "年";
            this.lblYear.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDay
            // 
            this.txtDay.IsControlClear = false;
            this.txtDay.ErrorCheckType = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.ErrorCheckTypeList.Number;
            this.txtDay.IsAutoFormat = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.AutoFormatList.PadZero;
            this.txtDay.Location = new global::System.Drawing.Point(114, 0);
            this.txtDay.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 0);
            this.txtDay.MaxLength = 2;
            this.txtDay.Name = "txtDay";
            this.txtDay.RangeMaxValue = "31";
            this.txtDay.RangeMinValue = "01";
            this.txtDay.Size = new global::System.Drawing.Size(28, 19);
            this.txtDay.TabIndex = 2;
            // 
            // txtMonth
            // 
            this.txtMonth.IsControlClear = false;
            this.txtMonth.ErrorCheckType = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.ErrorCheckTypeList.Number;
            this.txtMonth.IsAutoFormat = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.AutoFormatList.PadZero;
            this.txtMonth.Location = new global::System.Drawing.Point(63, 0);
            this.txtMonth.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 0);
            this.txtMonth.MaxLength = 2;
            this.txtMonth.Name = "txtMonth";
            this.txtMonth.RangeMaxValue = "12";
            this.txtMonth.RangeMinValue = "01";
            this.txtMonth.Size = new global::System.Drawing.Size(28, 19);
            this.txtMonth.TabIndex = 1;
            // 
            // txtYear
            // 
            this.txtYear.IsControlClear = false;
            this.txtYear.ErrorCheckType = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.ErrorCheckTypeList.Number;
            this.txtYear.IsAutoFormat = global::Norroto.ElriZa.Core.Forms.TextBoxExBase.AutoFormatList.PadZero;
            this.txtYear.Location = new global::System.Drawing.Point(0, 0);
            this.txtYear.Margin = new global::System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtYear.MaxLength = 4;
            this.txtYear.Name = "txtYear";
            this.txtYear.RangeMaxValue = "9999";
            this.txtYear.RangeMinValue = "0001";
            this.txtYear.Size = new global::System.Drawing.Size(40, 19);
            this.txtYear.TabIndex = 0;
            // 
            // DateControlExBase
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6.0F, 12.0F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblMinute);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.txtMinute);
            this.Controls.Add(this.txtHour);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.txtDay);
            this.Controls.Add(this.txtMonth);
            this.Controls.Add(this.txtYear);
            this.Name = "DateControlExBase";
            this.Size = new global::System.Drawing.Size(267, 19);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private global::Norroto.ElriZa.Core.Forms.LabelExBase _lblDay;

        private global::Norroto.ElriZa.Core.Forms.LabelExBase lblDay
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._lblDay;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblDay = value;
            }
        }

        private global::Norroto.ElriZa.Core.Forms.LabelExBase _lblMonth;

        private global::Norroto.ElriZa.Core.Forms.LabelExBase lblMonth
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._lblMonth;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblMonth = value;
            }
        }

        private global::Norroto.ElriZa.Core.Forms.LabelExBase _lblYear;

        private global::Norroto.ElriZa.Core.Forms.LabelExBase lblYear
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._lblYear;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblYear = value;
            }
        }

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase _txtDay;

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase txtDay
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._txtDay;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler obj = this.txtDay_KeyPressEnter;
                if (this._txtDay != null)
                {
                    this._txtDay.KeyPressEnter -= obj;
                }
                this._txtDay = value;
                if (this._txtDay != null)
                {
                    this._txtDay.KeyPressEnter += obj;
                }
            }
        }

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase _txtMonth;

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase txtMonth
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._txtMonth;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler obj = this.txtMonth_KeyPressEnter;
                if (this._txtMonth != null)
                {
                    this._txtMonth.KeyPressEnter -= obj;
                }
                this._txtMonth = value;
                if (this._txtMonth != null)
                {
                    this._txtMonth.KeyPressEnter += obj;
                }
            }
        }

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase _txtYear;

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase txtYear
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._txtYear;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtYear = value;
            }
        }

        private global::Norroto.ElriZa.Core.Forms.LabelExBase _lblMinute;

        private global::Norroto.ElriZa.Core.Forms.LabelExBase lblMinute
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._lblMinute;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblMinute = value;
            }
        }

        private global::Norroto.ElriZa.Core.Forms.LabelExBase _lblHour;

        private global::Norroto.ElriZa.Core.Forms.LabelExBase lblHour
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._lblHour;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblHour = value;
            }
        }

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase _txtMinute;

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase txtMinute
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._txtMinute;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler obj = this.txtMinute_KeyPressEnter;
                if (this._txtMinute != null)
                {
                    this._txtMinute.KeyPressEnter -= obj;
                }
                this._txtMinute = value;
                if (this._txtMinute != null)
                {
                    this._txtMinute.KeyPressEnter += obj;
                }
            }
        }

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase _txtHour;

        private global::Norroto.ElriZa.Core.Forms.TextBoxExBase txtHour
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._txtHour;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler obj = this.txtHour_KeyPressEnter;
                if (this._txtHour != null)
                {
                    this._txtHour.KeyPressEnter -= obj;
                }
                this._txtHour = value;
                if (this._txtHour != null)
                {
                    this._txtHour.KeyPressEnter += obj;
                }
            }
        }

        // IInputError イベント。
        public event global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler ErrorChecking
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            add
            {
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler handler = this.ErrorCheckingEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler)global::System.Delegate.Combine(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler>(ref this.ErrorCheckingEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            remove
            {
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler handler = this.ErrorCheckingEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler)global::System.Delegate.Remove(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler>(ref this.ErrorCheckingEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        private global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckingEventHandler ErrorCheckingEvent;

        public event global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler ErrorChecked
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            add
            {
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler handler = this.ErrorCheckedEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler)global::System.Delegate.Combine(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler>(ref this.ErrorCheckedEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            remove
            {
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler handler = this.ErrorCheckedEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler)global::System.Delegate.Remove(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler>(ref this.ErrorCheckedEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        private global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckedEventHandler ErrorCheckedEvent;

        public event global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler ErrorCheckResult
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            add
            {
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler handler = this.ErrorCheckResultEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler)global::System.Delegate.Combine(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler>(ref this.ErrorCheckResultEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            remove
            {
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler handler = this.ErrorCheckResultEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler)global::System.Delegate.Remove(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler>(ref this.ErrorCheckResultEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        private global::Norroto.ElriZa.Core.Intfs.IInputError.ErrorCheckResultEventHandler ErrorCheckResultEvent;

        // IInputControl イベントプロパティ。
        public event global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler KeyPressEnter
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            add
            {
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler handler = this.KeyPressEnterEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler)global::System.Delegate.Combine(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler>(ref this.KeyPressEnterEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            remove
            {
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler handler = this.KeyPressEnterEvent;
                global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler)global::System.Delegate.Remove(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler>(ref this.KeyPressEnterEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        private global::Norroto.ElriZa.Core.Intfs.IInputControl.KeyPressEnterEventHandler KeyPressEnterEvent;

        // IControlClear イベントプロパティ。
        public event global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler ControlClearing
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            add
            {
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler handler = this.ControlClearingEvent;
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler)global::System.Delegate.Combine(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler>(ref this.ControlClearingEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            remove
            {
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler handler = this.ControlClearingEvent;
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler)global::System.Delegate.Remove(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler>(ref this.ControlClearingEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        private global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearingEventHandler ControlClearingEvent;

        public event global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler ControlCleared
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            add
            {
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler handler = this.ControlClearedEvent;
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler)global::System.Delegate.Combine(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler>(ref this.ControlClearedEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            remove
            {
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler handler = this.ControlClearedEvent;
                global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler handler3 = (global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler)global::System.Delegate.Remove(handler2, value);
                    handler = global::System.Threading.Interlocked.CompareExchange<global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler>(ref this.ControlClearedEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        private global::Norroto.ElriZa.Core.Intfs.IControlClear.ControlClearedEventHandler ControlClearedEvent;

        bool _isControlClear;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(true)]
        [global::System.ComponentModel.Description("自動でクリア処理を行う場合はTrueを設定します。")]
        [global::System.ComponentModel.Category("Extend - 初期化")]
        public bool IsControlClear
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._isControlClear;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this._isControlClear = value;
            }
        }

        string _clearValue;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Description("自動でクリア処理が行われた場合に設定される文字です")]
        [global::System.ComponentModel.Category("Extend - 初期化")]
        public string ClearValue
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._clearValue;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this._clearValue = value;
            }
        }

        // 表示形式リスト。
        public enum DisplayFormatList : int
        {
            JpnYmdHm = 0,
            JpnYmd,
            JpnYm,
            JpnMd,
            JpnHm,
            SlsYmdHm,
            SlsYmd,
            SlsYm,
            SlsMd,
            SlsHm
        }

        DisplayFormatList _displayFormat;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(typeof(DateControlExBase.DisplayFormatList), "JpnYmd")]
        [global::System.ComponentModel.Description("表示形式の設定を行います。")]
        [global::System.ComponentModel.Category("Extend - 表示")]
        public DisplayFormatList DisplayFormat
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._displayFormat;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this._displayFormat = value;
                this.ChangeDisplayFormat();
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string Value
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this.GetValue();
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this.SetValue(value);
            }
        }

        // プロパティフォーマットリスト。
        public enum PropertyFormatList : int
        {
            AllSlashFormat = 0,
            AllUnFormat,
            GetSlashFormatSetUnFormat,
            GetUnFormatSetSlashFormat
        }

        PropertyFormatList _propertyFormat;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(typeof(DateControlExBase.PropertyFormatList), "AllSlashFormat")]
        [global::System.ComponentModel.Description("Valueプロパティでアクセスするフォーマット形式を設定します。")]
        [global::System.ComponentModel.Category("Extend - 動作")]
        public PropertyFormatList PropertyFormat
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._propertyFormat;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this._propertyFormat = value;
            }
        }

        global::Norroto.ElriZa.Core.Forms.InputControlSetting _myControlSetting;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.DefaultValue(false)]
        [global::System.ComponentModel.Description("入力関連のコントロール全般での共通設定を行います。")]
        [global::System.ComponentModel.Category("Extend - 動作")]
        public global::Norroto.ElriZa.Core.Forms.InputControlSetting ControlSetting
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._myControlSetting;
            }
        }

        bool _isControlTabKey;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(true)]
        [global::System.ComponentModel.Description("TABキーを独自に制御する場合はTrueを設定します。Trueの場合には、フォーカス移動などEnterキーと同様の振る舞いを行います。")]
        [global::System.ComponentModel.Category("Extend - 動作")]
        public virtual bool IsControlTabKey
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._isControlTabKey;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this._isControlTabKey = value;
            }
        }

        bool _isErrorCheckValidate;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(true)]
        [global::System.ComponentModel.Description("Validateイベントを使用してEnterキーが押された場合にエラーチェックを同様に実行する場合はTrueを設定します。")]
        [global::System.ComponentModel.Category("Extend - 動作")]
        bool global::Norroto.ElriZa.Core.Intfs.IInputError.IsErrorCheckValidate
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._isErrorCheckValidate;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this._isErrorCheckValidate = value;
            }
        }

        global::Norroto.ElriZa.Core.Errors.InputErrorInfo _errorInfo;

        [global::System.ComponentModel.Browsable(false)]
        public global::Norroto.ElriZa.Core.Errors.InputErrorInfo ErrorInfo
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._errorInfo;
            }
        }

        global::Norroto.ElriZa.Core.Errors.InputErrorSetting _errorSetting;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")]
        [global::System.ComponentModel.Category("Extend - エラーチェック")]
        public global::Norroto.ElriZa.Core.Errors.InputErrorSetting ErrorSetting
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._errorSetting;
            }
        }

        bool _isMustInput;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(false)]
        [global::System.ComponentModel.Description("必須入力チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。")]
        [global::System.ComponentModel.Category("Extend - エラーチェック")]
        public bool IsMustInput
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._isMustInput;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                this._isMustInput = value;
            }
        }

        global::Norroto.ElriZa.Core.Errors.InputErrorProviderSetting _errorProviderSetting;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
        [global::System.ComponentModel.Category("Extend - エラーチェック")]
        public global::Norroto.ElriZa.Core.Errors.InputErrorProviderSetting ErrorProviderSetting
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._errorProviderSetting;
            }
        }

        string _rangeMinValue;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Description("入力可能な最小値を設定します(NN以上で判定)。未入力の場合は最小値なしとみなします。また、入力はスラッシュまたはコロンありで[ DisplayFormat ]の内容でフォーマットされる形に合わせて入力してください。")]
        [global::System.ComponentModel.Category("Extend - エラーチェック")]
        public string RangeMinValue
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._rangeMinValue;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (this.DesignMode && value.Length != 0 && value.IndexOf('/') == -1 && value.IndexOf(':') == -1)
                {
                    global::System.Windows.Forms.MessageBox.Show(this.Name + "にスラッシュまたはコロンが入力されていません。", "エラー", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
                }
                this._rangeMinValue = value;
            }
        }

        string _rangeMaxValue;

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Description("入力可能な最大値を設定します(NN以下で判定)。未入力の場合は最大値なしとみなします。また、入力はスラッシュまたはコロンありで[ DisplayFormat ]の内容でフォーマットされる形に合わせて入力してください。")]
        [global::System.ComponentModel.Category("Extend - エラーチェック")]
        public string RangeMaxValue
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._rangeMaxValue;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (this.DesignMode && value.Length != 0 && value.IndexOf('/') == -1 && value.IndexOf(':') == -1)
                {
                    global::System.Windows.Forms.MessageBox.Show(this.Name + "にスラッシュが入力されていません。", "エラー", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
                }
                _rangeMaxValue = value;
            }
        }

        List<string> _myErrMsg;
        string _modifiedValue;
        bool _isCancelValidateCheck;

        // IUserModified プロパティ。
        [global::System.ComponentModel.Browsable(false)]
        public bool UserModified
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                if (!this.Enabled || !this.Visible)
                    return false;
                if (Value == _modifiedValue)
                    return false;
                else
                    return true;
            }
        }

        // 各バージョンごとに初期化が必要な項目をここで初期化する
        protected internal void MyInit()
        {
            // 年月日時分を再設定
            List<TextBoxExBase> txtList = new List<TextBoxExBase>();
            if (txtYear.Visible) { txtList.Add(txtYear); }
            if (txtMonth.Visible) { txtList.Add(txtMonth); }
            if (txtDay.Visible) { txtList.Add(txtDay); }
            if (txtHour.Visible) { txtList.Add(txtHour); }
            if (txtMinute.Visible) { txtList.Add(txtMinute); }
            // エラーチェック設定
            // 年月日エラーチェック設定
            InputErrorSetting iS = this.ErrorSetting;
            foreach (TextBoxExBase txt in txtList)
            {
                txt.ErrorSetting.IsErrorCheckForDisabled = iS.IsErrorCheckForDisabled;
                txt.ErrorSetting.IsErrorCheckForHide = iS.IsErrorCheckForHide;
                txt.ErrorSetting.IsErrorCheckForReadOnly = iS.IsErrorCheckForReadOnly;
                txt.ErrorSetting.RunErrorCheck = iS.RunErrorCheck;
            }
            iS = null;
            // 必須チェック
            foreach (TextBoxExBase txt in txtList)
            {
                txt.IsMustInput = this.IsMustInput;
                txt.IsControlTabKey = this.IsControlTabKey;
            }
            // 入力コントロール設定
            InputControlSetting iCS = this.ControlSetting;
            txtYear.ControlSetting.ViewItemName = iCS.ViewItemName + "(年)";
            txtMonth.ControlSetting.ViewItemName = iCS.ViewItemName + "(月)";
            txtDay.ControlSetting.ViewItemName = iCS.ViewItemName + "(日)";
            txtHour.ControlSetting.ViewItemName = iCS.ViewItemName + "(時)";
            txtMinute.ControlSetting.ViewItemName = iCS.ViewItemName + "(分)";
            iCS = null;
        }


        // IInputError メソッド。
        public bool ErrorCheck()
        {
            ClearErrorItem();
            if (!global::Norroto.ElriZa.Core.Utility.SharedControl.IsNeedControlAutoCheck(this, ErrorSetting, false))
            {
                // エラーチェック不要
                return true;
            }
            // エラーチェック開始前イベント
            Forms.ErrorCheckingEventArgs eCE = new Forms.ErrorCheckingEventArgs();
            if (ErrorCheckingEvent != null) { ErrorCheckingEvent(this, eCE); }
            if (eCE.Cancel)
            {
                // 処理をキャンセルした場合はエラーチェック結果のイベントだけ実行して終了
                if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new Forms.ErrorCheckResultEventArgs(this)); }
                return true;
            }
            if (!IsMustInput & Value.Length == 0)
            {
                // 必須入力でない場合、未入力なら処理終了（未入力以外でエラーとなる可能性ある）
                if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new Forms.ErrorCheckResultEventArgs(this)); }
                return true;
            }

            if (!MyErrorCheck())
            {
                // エラー発生時のイベント
                if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new Forms.ErrorCheckResultEventArgs(this)); }
                return false;
            }

            // エラーチェック終了後のイベント
            Forms.ErrorCheckedEventArgs eCD = new Forms.ErrorCheckedEventArgs();
            if (ErrorCheckedEvent != null) { ErrorCheckedEvent(this, eCD); }
            foreach (string errItem in eCD.ErrorMessage)
            {
                _errorInfo.AddError(errItem);
                _myErrMsg.Add(errItem);
            }
            // エラーチェック結果イベント
            if (ErrorCheckResultEvent != null) { ErrorCheckResultEvent(this, new Forms.ErrorCheckResultEventArgs(this)); }
            // eCDのエラー情報の指定がある場合はエラー情報に記載する
            if (eCD.ErrorMessage.Count > 0)
            {
                MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
                return false;
            }
            return true;
        }
        // エラーアイテムをクリアするメソッド
        public void ClearErrorItem()
        {
            _errorInfo = new InputErrorInfo();
            MyForm().MyErrProvider.SetError(this, "");
            _myErrMsg = new List<string>();
        }

        // IControlClear メソッド。
        // コントロールのクリア処理
        public void ControlClear()
        {
            ClearErrorItem();
            global::Norroto.ElriZa.Core.Forms.ControlClearingEventArgs eCC = new global::Norroto.ElriZa.Core.Forms.ControlClearingEventArgs();
            if (ControlClearingEvent != null) { ControlClearingEvent(this, eCC); }
            if (eCC.Cancel) { return; }
            if (IsControlClear)
            {
                Value = this.ClearValue;
            }
            global::Norroto.ElriZa.Core.Forms.ControlClearedEventArgs eCD = new global::Norroto.ElriZa.Core.Forms.ControlClearedEventArgs();
            if (ControlClearedEvent != null) ControlClearedEvent(this, eCD);
        }
        // ユーザー編集確認のリセット関数
        public void UserModifiedReset()
        {
            _modifiedValue = Value;
        }


        void DateControlExBase_Resize(object sender, global::System.EventArgs e)
        {
            if (this.Height != this.txtYear.Height)
            {
                this.Height = this.txtYear.Height;
            }
            List<global::System.Windows.Forms.Control> ctList = new List<global::System.Windows.Forms.Control>();
            ctList.Add(this.lblMinute);
            ctList.Add(this.txtMinute);
            ctList.Add(this.lblHour);
            ctList.Add(this.txtHour);
            ctList.Add(this.lblDay);
            ctList.Add(this.txtDay);
            ctList.Add(this.lblMonth);
            ctList.Add(this.txtMonth);
            ctList.Add(this.txtYear);
            ctList.Add(this.lblYear);
            foreach (global::System.Windows.Forms.Control ct in ctList)
            {
                if (ct.Visible)
                {
                    if (this.Width != ct.Left + ct.Width)
                    {
                        this.Width = ct.Left + ct.Width;
                    }
                    break;
                }
            }
        }

        void txtMonth_KeyPressEnter(object sender, global::Norroto.ElriZa.Core.Forms.KeyPressEnterEventArgs e)
        {
            if (!(this.txtDay.Visible & this.txtDay.Enabled))
            {
                if (!this.ErrorCheck())
                {
                    e.MoveCancel = true;
                    this.SelectTopControl();
                }
            }
        }

        void txtDay_KeyPressEnter(object sender, global::Norroto.ElriZa.Core.Forms.KeyPressEnterEventArgs e)
        {
            if (!(this.txtHour.Visible & this.txtHour.Enabled))
            {
                if (!this.ErrorCheck())
                {
                    e.MoveCancel = true;
                    this.SelectTopControl();
                }
            }
        }

        void txtHour_KeyPressEnter(object sender, global::Norroto.ElriZa.Core.Forms.KeyPressEnterEventArgs e)
        {
            if (!(this.txtMinute.Visible & this.txtMinute.Enabled))
            {
                if (!this.ErrorCheck())
                {
                    e.MoveCancel = true;
                    this.SelectTopControl();
                }
            }
        }

        void txtMinute_KeyPressEnter(object sender, global::Norroto.ElriZa.Core.Forms.KeyPressEnterEventArgs e)
        {
            if (!this.ErrorCheck())
            {
                e.MoveCancel = true;
                this.SelectTopControl();
            }
        }

        void ChangeDisplayFormat()
        {
            // すべて表示状態
            this.txtYear.Visible = true;
            this.txtMonth.Visible = true;
            this.txtDay.Visible = true;
            this.txtHour.Visible = true;
            this.txtMinute.Visible = true;
            this.lblYear.Visible = true;
            this.lblMonth.Visible = true;
            this.lblDay.Visible = true;
            this.lblHour.Visible = true;
            this.lblMinute.Visible = true;
            // 年月日・時分は元に戻す
            switch (_displayFormat)
            {
                case DisplayFormatList.JpnYmdHm:
                case DisplayFormatList.JpnYmd:
                case DisplayFormatList.JpnYm:
                case DisplayFormatList.JpnMd:
                case DisplayFormatList.JpnHm:
                    lblYear.Text = "年";
                    lblMonth.Text = "月";
                    lblDay.Text = "日";
                    lblHour.Text = "時";
                    lblMinute.Text = "分";
                    break;
                case DisplayFormatList.SlsYmdHm:
                case DisplayFormatList.SlsYmd:
                case DisplayFormatList.SlsYm:
                case DisplayFormatList.SlsMd:
                case DisplayFormatList.SlsHm:
                    lblYear.Text = "/";
                    lblMonth.Text = "/";
                    lblDay.Text = "";
                    lblHour.Text = ":";
                    lblMinute.Text = "";
                    break;
            }
            switch (_displayFormat)
            {
                case DisplayFormatList.JpnYmdHm:
                case DisplayFormatList.SlsYmdHm:
                    // 変更なし
                    break;
                case DisplayFormatList.JpnYmd:
                    // 時分非表示
                    lblHour.Visible = false;
                    txtHour.Visible = false;
                    lblMinute.Visible = false;
                    txtMinute.Visible = false;
                    break;
                case DisplayFormatList.SlsYmd:
                    // 時分非表示
                    lblDay.Visible = false;
                    lblHour.Visible = false;
                    txtHour.Visible = false;
                    lblMinute.Visible = false;
                    txtMinute.Visible = false;
                    break;
                case DisplayFormatList.JpnYm:
                    // 日時分非表示
                    lblDay.Visible = false;
                    txtDay.Visible = false;
                    lblHour.Visible = false;
                    txtHour.Visible = false;
                    lblMinute.Visible = false;
                    txtMinute.Visible = false;
                    break;
                case DisplayFormatList.SlsYm:
                    // 日時分非表示
                    lblMonth.Visible = false;
                    lblDay.Visible = false;
                    txtDay.Visible = false;
                    lblHour.Visible = false;
                    txtHour.Visible = false;
                    lblMinute.Visible = false;
                    txtMinute.Visible = false;
                    break;
                case DisplayFormatList.JpnMd:
                    // 年時分非表示
                    lblYear.Visible = false;
                    txtYear.Visible = false;
                    lblHour.Visible = false;
                    txtHour.Visible = false;
                    lblMinute.Visible = false;
                    txtMinute.Visible = false;
                    break;
                case DisplayFormatList.SlsMd:
                    // 年時分非表示
                    lblYear.Visible = false;
                    txtYear.Visible = false;
                    lblDay.Visible = false;
                    lblHour.Visible = false;
                    txtHour.Visible = false;
                    lblMinute.Visible = false;
                    txtMinute.Visible = false;
                    break;
                case DisplayFormatList.JpnHm:
                    // 年月日非表示
                    lblYear.Visible = false;
                    txtYear.Visible = false;
                    lblMonth.Visible = false;
                    txtMonth.Visible = false;
                    lblDay.Visible = false;
                    txtDay.Visible = false;
                    break;
                case DisplayFormatList.SlsHm:
                    // 年月日非表示
                    lblYear.Visible = false;
                    txtYear.Visible = false;
                    lblMonth.Visible = false;
                    txtMonth.Visible = false;
                    lblDay.Visible = false;
                    txtDay.Visible = false;
                    lblMinute.Visible = false;
                    break;
            }

            List<global::System.Windows.Forms.Control> ctList = new List<global::System.Windows.Forms.Control>();
            ctList.Add(txtYear);
            ctList.Add(lblYear);
            ctList.Add(txtMonth);
            ctList.Add(lblMonth);
            ctList.Add(txtDay);
            ctList.Add(lblDay);
            ctList.Add(txtHour);
            ctList.Add(lblHour);
            ctList.Add(txtMinute);
            ctList.Add(lblMinute);
            int wStart = 0;
            foreach (global::System.Windows.Forms.Control ct in ctList)
            {
                if (ct.Visible)
                {
                    ct.Left = wStart;
                    wStart = wStart + ct.Width + 3;
                }
            }
            this.DateControlExBase_Resize(this, new EventArgs());
        }

        void SetValue(string value)
        {
            if (value.Length == 0)
            {
                txtYear.Text = "";
                txtMonth.Text = "";
                txtDay.Text = "";
                txtHour.Text = "";
                txtMinute.Text = "";
                return;
            }
            int begin = 0;
            switch (_propertyFormat)
            {
                case PropertyFormatList.AllSlashFormat:
                case PropertyFormatList.GetUnFormatSetSlashFormat:
                    // スラッシュあり
                    if (txtYear.Visible)
                    {
                        txtYear.Text = value.Substring(begin, 4);
                        begin = begin + 4 + 1;
                    }
                    if (txtMonth.Visible)
                    {
                        txtMonth.Text = value.Substring(begin, 2);
                        begin = begin + 2 + 1;
                    }
                    if (txtDay.Visible)
                    {
                        txtDay.Text = value.Substring(begin, 2);
                        begin = begin + 2 + 1;
                    }
                    if (txtHour.Visible)
                    {
                        txtHour.Text = value.Substring(begin, 2);
                        begin = begin + 2 + 1;
                    }
                    if (txtMinute.Visible)
                    {
                        txtMinute.Text = value.Substring(begin, 2);
                        begin = begin + 2 + 1;
                    }
                    break;
                case PropertyFormatList.AllUnFormat:
                case PropertyFormatList.GetSlashFormatSetUnFormat:
                    // スラッシュなし
                    if (txtYear.Visible)
                    {
                        txtYear.Text = value.Substring(begin, 4);
                        begin = begin + 4;
                    }
                    if (txtMonth.Visible)
                    {
                        txtMonth.Text = value.Substring(begin, 2);
                        begin = begin + 2;
                    }
                    if (txtDay.Visible)
                    {
                        txtDay.Text = value.Substring(begin, 2);
                        begin = begin + 2;
                    }
                    if (txtHour.Visible)
                    {
                        txtHour.Text = value.Substring(begin, 2);
                        begin = begin + 2;
                    }
                    if (txtMinute.Visible)
                    {
                        txtMinute.Text = value.Substring(begin, 2);
                        begin = begin + 2;
                    }
                    break;
            }
        }

        string GetValue()
        {
            string str = "";
            switch (_propertyFormat)
            {
                case PropertyFormatList.AllSlashFormat:
                case PropertyFormatList.GetSlashFormatSetUnFormat:
                    if (txtYear.Visible)
                        str = str + txtYear.Text;
                    if (txtMonth.Visible)
                    {
                        if (str.Length != 0)
                            str = str + "/";
                        str = str + txtMonth.Text;
                    }
                    if (txtDay.Visible)
                    {
                        if (str.Length != 0)
                            str = str + "/";
                        str = str + txtDay.Text;
                    }
                    if (txtHour.Visible)
                    {
                        if (str.Length != 0)
                            str = str + " ";
                        str = str + txtHour.Text;
                    }
                    if (txtMinute.Visible)
                    {
                        if (str.Length != 0)
                            str = str + ":";
                        str = str + txtMinute.Text;
                    }
                    break;
                case PropertyFormatList.AllUnFormat:
                case PropertyFormatList.GetUnFormatSetSlashFormat:
                    if (txtYear.Visible)
                        str = str + txtYear.Text;
                    if (txtMonth.Visible)
                        str = str + txtMonth.Text;
                    if (txtDay.Visible)
                        str = str + txtDay.Text;
                    if (txtHour.Visible)
                        str = str + txtHour.Text;
                    if (txtMinute.Visible)
                        str = str + txtMinute.Text;
                    break;
            }
            return str;
        }

        global::Norroto.ElriZa.Core.Forms.FormExBase MyForm()
        {
            return (Forms.FormExBase)this.FindForm();
        }
        // コントロール固有のエラーチェック
        bool MyPreErrorCheck()
        {
            if (txtYear.Visible)
            {
                if (!txtYear.ErrorCheck())
                {
                    return false;
                }
            }
            if (txtMonth.Visible)
            {
                if (!txtMonth.ErrorCheck())
                {
                    return false;
                }
            }
            if (txtDay.Visible)
            {
                if (!txtDay.ErrorCheck())
                {
                    return false;
                }
            }
            if (txtHour.Visible)
            {
                if (!txtHour.ErrorCheck())
                {
                    return false;
                }
            }
            if (txtMinute.Visible)
            {
                if (!txtMinute.ErrorCheck())
                {
                    return false;
                }
            }
            return true;
        }
        bool MyErrorCheck()
        {
            // 基本的な項目チェック実施後に行うコントロール固有のエラーチェック
            if (!this.MyPreErrorCheck())
            {
                return false;
            }
            if (Value.Length == 0)
            {
                // 何も入力されていない場合に設定することはないので処理終了
                return true;
            }
            if (txtYear.Visible && txtYear.Text.Length == 0 || txtMonth.Visible && txtMonth.Text.Length == 0 || txtDay.Visible && txtDay.Text.Length == 0 || txtHour.Visible && txtHour.Text.Length == 0 || txtMinute.Visible && txtMinute.Text.Length == 0)
            {
                SetErrorItem(MyForm().MyErrMessage.ErrMsgIncompleteDate);
                return false;
            }
            if (txtYear.Visible && txtMonth.Visible && txtDay.Visible)
            {
                // 年月日が表示の場合のみ日付チェック
                if (!Core.Utility.SharedCheck.IsLongDateF(txtYear.Text + "/" + txtMonth.Text + "/" + txtDay.Text))
                {
                    SetErrorItem(MyForm().MyErrMessage.ErrMsgNoDate);
                    return false;
                }
            }

            string cVal = "";
            if (this.txtYear.Visible) { cVal = cVal + txtYear.Text; }
            if (this.txtMonth.Visible) { if (cVal.Length != 0) { cVal = cVal + "/"; } cVal = cVal + txtMonth.Text; }
            if (this.txtDay.Visible) { if (cVal.Length != 0) { cVal = cVal + "/"; } cVal = cVal + txtDay.Text; }
            if (this.txtHour.Visible) { if (cVal.Length != 0) { cVal = cVal + " "; } cVal = cVal + txtHour.Text; }
            if (this.txtMinute.Visible) { if (cVal.Length != 0) { cVal = cVal + ":"; } cVal = cVal + txtMinute.Text; }
            if (_rangeMinValue.Length != 0 && _rangeMaxValue.Length != 0)
            {
                string str = "";
                if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(_rangeMinValue, cVal, false) > 0
                    | global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(cVal, _rangeMaxValue, false) > 0)
                {
                    str = MyForm().MyErrMessage.ErrMsgRangeW;
                    str = str.Replace("$param1$", _rangeMinValue);
                    str = str.Replace("$param2$", "以上");
                    str = str.Replace("$param3$", _rangeMaxValue);
                    str = str.Replace("$param4$", "以下");
                    SetErrorItem(str);
                    return false;
                }
            }
            else if (_rangeMinValue.Length != 0 && _rangeMaxValue.Length == 0)
            {
                string str = "";
                if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(_rangeMinValue, cVal, false) > 0)
                {
                    str = MyForm().MyErrMessage.ErrMsgRangeS;
                    str = str.Replace("$param1$", _rangeMinValue);
                    str = str.Replace("$param2$", "以上");
                    SetErrorItem(str);
                    return false;
                }
            }
            else if (_rangeMinValue.Length == 0 && _rangeMaxValue.Length != 0)
            {
                string str = "";
                if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(cVal, _rangeMaxValue, false) > 0)
                {
                    str = MyForm().MyErrMessage.ErrMsgRangeS;
                    str = str.Replace("$param1$", _rangeMaxValue);
                    str = str.Replace("$param2$", "以下");
                    SetErrorItem(str);
                    return false;
                }
            }
            return true;
        }
        void SetErrorItem(string errMsg)
        {
            _errorInfo.AddError(errMsg);
            this.MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
        }
        // 最初にフォーカスを移すためのメソッド
        void SelectTopControl()
        {
            List<TextBoxExBase> ctList = new List<TextBoxExBase>();
            ctList.Add(txtYear);
            ctList.Add(txtMonth);
            ctList.Add(txtDay);
            ctList.Add(txtHour);
            ctList.Add(txtMinute);
            foreach (TextBoxExBase ct in ctList)
            {
                if (ct.Visible & ct.Enabled)
                {
                    ct.SelectAll();
                    ct.Focus();
                    break;
                }
            }
        }
    }
}
