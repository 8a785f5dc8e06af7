namespace Norroto.ElriZa.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using Microsoft.VisualBasic.CompilerServices;

    [DesignerGenerated]
    [global::System.Drawing.ToolboxBitmap(typeof(global::System.Windows.Forms.ToolStrip))]
    public partial class ToolStripDataGridViewExBase : global::System.Windows.Forms.UserControl
    {
        private global::System.ComponentModel.IContainer components = null;

        [AccessedThroughProperty("tstMain")]
        private global::Norroto.ElriZa.Core.Forms.ToolStripExBase _tstMain;
        [AccessedThroughProperty("tsbSaveCsv")]
        private global::System.Windows.Forms.ToolStripButton _tsbSaveCsv;
        [AccessedThroughProperty("tssSeparatorDelete")]
        private global::System.Windows.Forms.ToolStripSeparator _tssSeparatorDelete;
        [AccessedThroughProperty("tsbDelete")]
        private global::System.Windows.Forms.ToolStripButton _tsbDelete;
        [AccessedThroughProperty("tssSeparatorUpDown")]
        private global::System.Windows.Forms.ToolStripSeparator _tssSeparatorUpDown;
        [AccessedThroughProperty("tsbUp")]
        private global::System.Windows.Forms.ToolStripButton _tsbUp;
        [AccessedThroughProperty("tsbDown")]
        private global::System.Windows.Forms.ToolStripButton _tsbDown;
        [AccessedThroughProperty("tsbMostUp")]
        private global::System.Windows.Forms.ToolStripButton _tsbMostUp;
        [AccessedThroughProperty("tssSeparatorMostUpDown")]
        private global::System.Windows.Forms.ToolStripSeparator _tssSeparatorMostUpDown;
        [AccessedThroughProperty("tsbMostDown")]
        private global::System.Windows.Forms.ToolStripButton _tsbMostDown;
        [AccessedThroughProperty("tsbFirst")]
        private global::System.Windows.Forms.ToolStripButton _tsbFirst;
        [AccessedThroughProperty("tsbPrevious")]
        private global::System.Windows.Forms.ToolStripButton _tsbPrevious;
        [AccessedThroughProperty("tsbNext")]
        private global::System.Windows.Forms.ToolStripButton _tsbNext;
        [AccessedThroughProperty("tsbLast")]
        private global::System.Windows.Forms.ToolStripButton _tsbLast;
        [AccessedThroughProperty("tssSeparatorMove")]
        private global::System.Windows.Forms.ToolStripSeparator _tssSeparatorMove;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ToolStripDataGridViewExBase));
            this.tstMain = new global::Norroto.ElriZa.Core.Forms.ToolStripExBase();
            this.tsbSaveCsv = new global::System.Windows.Forms.ToolStripButton();
            this.tssSeparatorUpDown = new global::System.Windows.Forms.ToolStripSeparator();
            this.tsbFirst = new global::System.Windows.Forms.ToolStripButton();
            this.tsbPrevious = new global::System.Windows.Forms.ToolStripButton();
            this.tsbNext = new global::System.Windows.Forms.ToolStripButton();
            this.tsbLast = new global::System.Windows.Forms.ToolStripButton();
            this.tssSeparatorMove = new global::System.Windows.Forms.ToolStripSeparator();
            this.tsbUp = new global::System.Windows.Forms.ToolStripButton();
            this.tsbDown = new global::System.Windows.Forms.ToolStripButton();
            this.tssSeparatorMostUpDown = new global::System.Windows.Forms.ToolStripSeparator();
            this.tsbMostUp = new global::System.Windows.Forms.ToolStripButton();
            this.tsbMostDown = new global::System.Windows.Forms.ToolStripButton();
            this.tssSeparatorDelete = new global::System.Windows.Forms.ToolStripSeparator();
            this.tsbDelete = new global::System.Windows.Forms.ToolStripButton();
            this.tstMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tstMain
            // 
            this.tstMain.AutoSize = false;
            this.tstMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tstMain.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.tsbSaveCsv,
            this.tssSeparatorUpDown,
            this.tsbFirst,
            this.tsbPrevious,
            this.tsbNext,
            this.tsbLast,
            this.tssSeparatorMove,
            this.tsbUp,
            this.tsbDown,
            this.tssSeparatorMostUpDown,
            this.tsbMostUp,
            this.tsbMostDown,
            this.tssSeparatorDelete,
            this.tsbDelete});
            this.tstMain.Location = new global::System.Drawing.Point(0, 0);
            this.tstMain.MyRenderer.MyToolStripGradientBegin = global::System.Drawing.Color.AliceBlue;
            this.tstMain.MyRenderer.MyToolStripGradientEnd = global::System.Drawing.Color.SteelBlue;
            this.tstMain.MyRenderer.MyToolStripGradientMiddle = global::System.Drawing.Color.LightBlue;
            this.tstMain.MyRenderer.UseSystemColors = false;
            this.tstMain.Name = "tstMain";
            this.tstMain.Size = new global::System.Drawing.Size(400, 25);
            this.tstMain.TabIndex = 0;
            this.tstMain.Text = "ToolStrip1";
            // 
            // tsbSaveCsv
            // 
            this.tsbSaveCsv.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveCsv.Image = (global::System.Drawing.Image)resources.GetObject("tsbSaveCsv.Image");
            this.tsbSaveCsv.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbSaveCsv.Name = "tsbSaveCsv";
            this.tsbSaveCsv.Size = new global::System.Drawing.Size(23, 22);
            this.tsbSaveCsv.Text = "ＣＳＶ形式で出力";
            this.tsbSaveCsv.ToolTipText = "ＣＳＶ形式で出力します";
            // 
            // tssSeparatorUpDown
            // 
            this.tssSeparatorUpDown.Name = "tssSeparatorUpDown";
            this.tssSeparatorUpDown.Size = new global::System.Drawing.Size(6, 25);
            // 
            // tsbFirst
            // 
            this.tsbFirst.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFirst.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.moveFirst;
            this.tsbFirst.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbFirst.Name = "tsbFirst";
            this.tsbFirst.Size = new global::System.Drawing.Size(23, 22);
            this.tsbFirst.Text = "先頭行に移動";
            this.tsbFirst.ToolTipText = "先頭行に移動します";
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrevious.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.movePrevious;
            this.tsbPrevious.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Size = new global::System.Drawing.Size(23, 22);
            this.tsbPrevious.Text = "前行に移動";
            this.tsbPrevious.ToolTipText = "前行に移動します";
            // 
            // tsbNext
            // 
            this.tsbNext.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNext.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.moveNext;
            this.tsbNext.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Size = new global::System.Drawing.Size(23, 22);
            this.tsbNext.Text = "次行に移動";
            this.tsbNext.ToolTipText = "次行に移動します";
            // 
            // tsbLast
            // 
            this.tsbLast.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLast.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.moveLast;
            this.tsbLast.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbLast.Name = "tsbLast";
            this.tsbLast.Size = new global::System.Drawing.Size(23, 22);
            this.tsbLast.Text = "最終行に移動";
            this.tsbLast.ToolTipText = "最終行に移動します";
            // 
            // tssSeparatorMove
            // 
            this.tssSeparatorMove.Name = "tssSeparatorMove";
            this.tssSeparatorMove.Size = new global::System.Drawing.Size(6, 25);
            // 
            // tsbUp
            // 
            this.tsbUp.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUp.Enabled = false;
            this.tsbUp.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.blueUp;
            this.tsbUp.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Size = new global::System.Drawing.Size(23, 22);
            this.tsbUp.Text = "選択行を上に移動";
            this.tsbUp.ToolTipText = "選択行を上に移動します";
            // 
            // tsbDown
            // 
            this.tsbDown.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDown.Enabled = false;
            this.tsbDown.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.blueDown;
            this.tsbDown.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbDown.Name = "tsbDown";
            this.tsbDown.Size = new global::System.Drawing.Size(23, 22);
            this.tsbDown.Text = "選択行を下に移動";
            this.tsbDown.ToolTipText = "選択行を下に移動します";
            // 
            // tssSeparatorMostUpDown
            // 
            this.tssSeparatorMostUpDown.Name = "tssSeparatorMostUpDown";
            this.tssSeparatorMostUpDown.Size = new global::System.Drawing.Size(6, 25);
            // 
            // tsbMostUp
            // 
            this.tsbMostUp.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMostUp.Enabled = false;
            this.tsbMostUp.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.greenUp;
            this.tsbMostUp.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbMostUp.Name = "tsbMostUp";
            this.tsbMostUp.Size = new global::System.Drawing.Size(23, 22);
            this.tsbMostUp.Text = "選択行を先頭に移動";
            this.tsbMostUp.ToolTipText = "選択行を先頭に移動します";
            // 
            // tsbMostDown
            // 
            this.tsbMostDown.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMostDown.Enabled = false;
            this.tsbMostDown.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.greenDown;
            this.tsbMostDown.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbMostDown.Name = "tsbMostDown";
            this.tsbMostDown.Size = new global::System.Drawing.Size(23, 22);
            this.tsbMostDown.Text = "選択行を終端に移動";
            this.tsbMostDown.ToolTipText = "選択行を終端に移動します";
            // 
            // tssSeparatorDelete
            // 
            this.tssSeparatorDelete.Name = "tssSeparatorDelete";
            this.tssSeparatorDelete.Size = new global::System.Drawing.Size(6, 25);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = (global::System.Drawing.Image)Norroto.ElriZa.Core.My.Resources.Resources.itemdelete;
            this.tsbDelete.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new global::System.Drawing.Size(23, 22);
            this.tsbDelete.Text = "明細行の削除";
            this.tsbDelete.ToolTipText = "指定された明細行を削除します";
            // 
            // ToolStripDataGridViewExBase
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tstMain);
            this.Name = "ToolStripDataGridViewExBase";
            this.Size = new global::System.Drawing.Size(400, 25);
            this.tstMain.ResumeLayout(false);
            this.tstMain.PerformLayout();
            this.ResumeLayout(false);

        }

        internal virtual global::Norroto.ElriZa.Core.Forms.ToolStripExBase tstMain
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tstMain;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._tstMain = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbSaveCsv
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbSaveCsv;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbSaveCsv_Click);
                global::System.Windows.Forms.ToolStripButton tsbSaveCsv = this._tsbSaveCsv;
                if (tsbSaveCsv != null)
                    tsbSaveCsv.Click -= value2;
                this._tsbSaveCsv = value;
                tsbSaveCsv = this._tsbSaveCsv;
                if (tsbSaveCsv == null)
                    return;
                tsbSaveCsv.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator tssSeparatorDelete
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tssSeparatorDelete;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._tssSeparatorDelete = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbDelete
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbDelete;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbDelete_Click);
                global::System.Windows.Forms.ToolStripButton tsbDelete = this._tsbDelete;
                if (tsbDelete != null)
                    tsbDelete.Click -= value2;
                this._tsbDelete = value;
                tsbDelete = this._tsbDelete;
                if (tsbDelete == null)
                    return;
                tsbDelete.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator tssSeparatorUpDown
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tssSeparatorUpDown;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._tssSeparatorUpDown = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbUp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbUp;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbUp_Click);
                global::System.Windows.Forms.ToolStripButton tsbUp = this._tsbUp;
                if (tsbUp != null)
                    tsbUp.Click -= value2;
                this._tsbUp = value;
                tsbUp = this._tsbUp;
                if (tsbUp == null)
                    return;
                tsbUp.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbDown
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbDown;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbDown_Click);
                global::System.Windows.Forms.ToolStripButton tsbDown = this._tsbDown;
                if (tsbDown != null)
                    tsbDown.Click -= value2;
                this._tsbDown = value;
                tsbDown = this._tsbDown;
                if (tsbDown == null)
                    return;
                tsbDown.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbMostUp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbMostUp;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbMostUp_Click);
                global::System.Windows.Forms.ToolStripButton tsbMostUp = this._tsbMostUp;
                if (tsbMostUp != null)
                    tsbMostUp.Click -= value2;
                this._tsbMostUp = value;
                tsbMostUp = this._tsbMostUp;
                if (tsbMostUp == null)
                    return;
                tsbMostUp.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator tssSeparatorMostUpDown
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tssSeparatorMostUpDown;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._tssSeparatorMostUpDown = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbMostDown
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbMostDown;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbMostDown_Click);
                global::System.Windows.Forms.ToolStripButton tsbMostDown = this._tsbMostDown;
                if (tsbMostDown != null)
                    tsbMostDown.Click -= value2;
                this._tsbMostDown = value;
                tsbMostDown = this._tsbMostDown;
                if (tsbMostDown == null)
                    return;
                tsbMostDown.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbFirst
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbFirst;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbFirst_Click);
                global::System.Windows.Forms.ToolStripButton tsbFirst = this._tsbFirst;
                if (tsbFirst != null)
                    tsbFirst.Click -= value2;
                this._tsbFirst = value;
                tsbFirst = this._tsbFirst;
                if (tsbFirst == null)
                    return;
                tsbFirst.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbPrevious
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbPrevious;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbPrevious_Click);
                global::System.Windows.Forms.ToolStripButton tsbPrevious = this._tsbPrevious;
                if (tsbPrevious != null)
                    tsbPrevious.Click -= value2;
                this._tsbPrevious = value;
                tsbPrevious = this._tsbPrevious;
                if (tsbPrevious == null)
                    return;
                tsbPrevious.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbNext
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbNext;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbNext_Click);
                global::System.Windows.Forms.ToolStripButton tsbNext = this._tsbNext;
                if (tsbNext != null)
                    tsbNext.Click -= value2;
                this._tsbNext = value;
                tsbNext = this._tsbNext;
                if (tsbNext == null)
                    return;
                tsbNext.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton tsbLast
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tsbLast;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.tsbLast_Click);
                global::System.Windows.Forms.ToolStripButton tsbLast = this._tsbLast;
                if (tsbLast != null)
                    tsbLast.Click -= value2;
                this._tsbLast = value;
                tsbLast = this._tsbLast;
                if (tsbLast == null)
                    return;
                tsbLast.Click += value2;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator tssSeparatorMove
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tssSeparatorMove;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._tssSeparatorMove = value;
            }
        }
    }
}
