/*
 * Shows a print preview of a PrintDocument supplied by the owner, with a toolbar for zoom, page
 * stepping, page entry and a print button. When the form loads, it hooks the document's BeginPrint
 * and PrintPage events so that the pages the preview control generates are counted. That count
 * fills the page label and sets the upper bound for navigation, so it is only known after the
 * preview has rendered. The zoom menu items are held in a dictionary keyed by name and act as a
 * radio group. The print button does not print; it raises PrintMenuClick so the owner can print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Print;
using Norroto.ElriZa.Core.Utility;
namespace Norroto.ElriZa.Core
{
    /// <summary>
    /// Preview form that can only be created with a PrintDocument, because the parameterless
    /// constructor is private.
    /// </summary>
    [DesignerGenerated]
    public class PrintPreView : FormExBase
    {
        private IContainer components;

        /// <summary>
        /// Disposes the designer container only on explicit disposal (disposing true), then lets
        /// the base form release its own resources.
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
        /// Assigning each control through its property also attaches that control's event handlers
        /// through the property setters. Auto is the only zoom item that starts checked, and it is
        /// the only one without CheckOnClick, so clicking it while checked cannot clear it.
        /// MaxLength 4 limits the page box to four characters. The " / 999" label text is
        /// overwritten by PDocumentPrintPage once pages are counted.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PrintPreView));
            this.tspMenu = new ToolStrip();
            this.mniPrint = new ToolStripButton();
            this.mniZoom = new ToolStripDropDownButton();
            this.TsmItemAuto = new ToolStripMenuItem();
            this.TsmItem200 = new ToolStripMenuItem();
            this.TsmItem100 = new ToolStripMenuItem();
            this.TsmItem75 = new ToolStripMenuItem();
            this.TsmItem50 = new ToolStripMenuItem();
            this.TsmItem25 = new ToolStripMenuItem();
            this.ToolStripSeparator1 = new ToolStripSeparator();
            this.mniBackPage = new ToolStripButton();
            this.mniNowPage = new ToolStripTextBox();
            this.mniPageCount = new ToolStripLabel();
            this.mniNextPage = new ToolStripButton();
            this.ppvControl = new PrintPreviewControl();
            this.tspMenu.SuspendLayout();
            ((ISupportInitialize)this.MyErrProvider).BeginInit();
            base.SuspendLayout();
            this.tspMenu.Items.AddRange(new ToolStripItem[]
            {
                this.mniPrint,
                this.mniZoom,
                this.ToolStripSeparator1,
                this.mniBackPage,
                this.mniNowPage,
                this.mniPageCount,
                this.mniNextPage
            });
            this.tspMenu.Location = new global::System.Drawing.Point(0, 0);
            this.tspMenu.Name = "tspMenu";
            this.tspMenu.Size = new global::System.Drawing.Size(1008, 25);
            this.tspMenu.TabIndex = 0;
            this.mniPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mniPrint.Image = ((global::System.Drawing.Image)resources.GetObject("mniPrint.Image"));
            this.mniPrint.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.mniPrint.Name = "mniPrint";
            this.mniPrint.Size = new global::System.Drawing.Size(23, 22);
            this.mniPrint.Text = "印刷";
            this.mniPrint.ToolTipText = "印刷";
            this.mniZoom.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mniZoom.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.TsmItemAuto,
                this.TsmItem200,
                this.TsmItem100,
                this.TsmItem75,
                this.TsmItem50,
                this.TsmItem25
            });
            this.mniZoom.Image = ((global::System.Drawing.Image)resources.GetObject("mniZoom.Image"));
            this.mniZoom.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.mniZoom.Name = "mniZoom";
            this.mniZoom.Size = new global::System.Drawing.Size(29, 22);
            this.mniZoom.Text = "ズーム";
            this.TsmItemAuto.Checked = true;
            this.TsmItemAuto.CheckState = CheckState.Checked;
            this.TsmItemAuto.Name = "TsmItemAuto";
            this.TsmItemAuto.Size = new global::System.Drawing.Size(109, 22);
            this.TsmItemAuto.Text = "自動";
            this.TsmItem200.CheckOnClick = true;
            this.TsmItem200.Name = "TsmItem200";
            this.TsmItem200.Size = new global::System.Drawing.Size(109, 22);
            this.TsmItem200.Text = "200%";
            this.TsmItem100.CheckOnClick = true;
            this.TsmItem100.Name = "TsmItem100";
            this.TsmItem100.Size = new global::System.Drawing.Size(109, 22);
            this.TsmItem100.Text = "100%";
            this.TsmItem75.CheckOnClick = true;
            this.TsmItem75.Name = "TsmItem75";
            this.TsmItem75.Size = new global::System.Drawing.Size(109, 22);
            this.TsmItem75.Text = "75%";
            this.TsmItem50.CheckOnClick = true;
            this.TsmItem50.Name = "TsmItem50";
            this.TsmItem50.Size = new global::System.Drawing.Size(109, 22);
            this.TsmItem50.Text = "50%";
            this.TsmItem25.CheckOnClick = true;
            this.TsmItem25.Name = "TsmItem25";
            this.TsmItem25.Size = new global::System.Drawing.Size(109, 22);
            this.TsmItem25.Text = "25%";
            this.ToolStripSeparator1.Margin = new Padding(5, 0, 5, 0);
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new global::System.Drawing.Size(6, 25);
            this.mniBackPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mniBackPage.Image = ((global::System.Drawing.Image)resources.GetObject("mniBackPage.Image"));
            this.mniBackPage.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.mniBackPage.Name = "mniBackPage";
            this.mniBackPage.Size = new global::System.Drawing.Size(23, 22);
            this.mniBackPage.Text = "前のページ";
            this.mniNowPage.AutoSize = false;
            this.mniNowPage.Margin = new Padding(1, 2, 1, 2);
            this.mniNowPage.MaxLength = 4;
            this.mniNowPage.Name = "mniNowPage";
            this.mniNowPage.Size = new global::System.Drawing.Size(40, 20);
            this.mniNowPage.Text = "1";
            this.mniNowPage.TextBoxTextAlign = HorizontalAlignment.Right;
            this.mniPageCount.Name = "mniPageCount";
            this.mniPageCount.Size = new global::System.Drawing.Size(42, 22);
            this.mniPageCount.Text = " / 999";
            this.mniNextPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mniNextPage.Image = ((global::System.Drawing.Image)resources.GetObject("mniNextPage.Image"));
            this.mniNextPage.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.mniNextPage.Name = "mniNextPage";
            this.mniNextPage.Size = new global::System.Drawing.Size(23, 22);
            this.mniNextPage.Text = "次のページ";
            this.mniNextPage.ToolTipText = "次のページ";
            this.ppvControl.Dock = DockStyle.Fill;
            this.ppvControl.Location = new global::System.Drawing.Point(0, 25);
            this.ppvControl.Name = "ppvControl";
            this.ppvControl.Size = new global::System.Drawing.Size(1008, 706);
            this.ppvControl.TabIndex = 1;
            base.ClientSize = new global::System.Drawing.Size(1008, 731);
            base.Controls.Add(this.ppvControl);
            base.Controls.Add(this.tspMenu);
            base.EscKeyAction = FormExBase.EscKeyActionList.CloseNoMessage;
            base.KeyPreview = true;
            base.Name = "PrintPreView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "プレビュー";
            base.WindowState = FormWindowState.Maximized;
            this.tspMenu.ResumeLayout(false);
            this.tspMenu.PerformLayout();
            ((ISupportInitialize)this.MyErrProvider).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
         private ToolStrip _tspMenu;
        internal virtual ToolStrip tspMenu
        {
            get
            {
                return this._tspMenu;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._tspMenu = value;
            }
        }
        
        private ToolStripButton _mniPrint;
        internal virtual ToolStripButton mniPrint
        {
            get
            {
                return this._mniPrint;
            }
            // Detaches the handler from the old button before storing the new one and attaching it
            // there. Replacing the control therefore never leaves a handler on a discarded button
            // or attaches the handler twice. A newly built EventHandler for the same method and
            // target compares equal, which is why -= finds the handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.mniPrint_Click);
                ToolStripButton mniPrint = this._mniPrint;
                if (mniPrint != null)
                {
                    mniPrint.Click -= value2;
                }
                this._mniPrint = value;
                mniPrint = this._mniPrint;
                if (mniPrint != null)
                {
                    mniPrint.Click += value2;
                }
            }
        }

        
        private ToolStripDropDownButton _mniZoom;




        internal virtual ToolStripDropDownButton mniZoom
        {
            get
            {
                return this._mniZoom;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._mniZoom = value;
            }
        }

        private ToolStripMenuItem _TsmItemAuto;
        internal virtual ToolStripMenuItem TsmItemAuto
        {
            get
            {
                return this._TsmItemAuto;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TsmItemAuto = value;
            }
        }
       
        private ToolStripMenuItem _TsmItem200;
        internal virtual ToolStripMenuItem TsmItem200
        {
            get
            {
                return this._TsmItem200;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TsmItem200 = value;
            }
        }

        
        private ToolStripMenuItem _TsmItem100;
        internal virtual ToolStripMenuItem TsmItem100
        {
            get
            {
                return this._TsmItem100;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TsmItem100 = value;
            }
        }

        
        private ToolStripMenuItem _TsmItem75;
        internal virtual ToolStripMenuItem TsmItem75
        {
            get
            {
                return this._TsmItem75;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TsmItem75 = value;
            }
        }
        
        private ToolStripMenuItem _TsmItem50;
        internal virtual ToolStripMenuItem TsmItem50
        {
            get
            {
                return this._TsmItem50;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TsmItem50 = value;
            }
        }

        
        private ToolStripMenuItem _TsmItem25;
        internal virtual ToolStripMenuItem TsmItem25
        {
            get
            {
                return this._TsmItem25;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TsmItem25 = value;
            }
        }

        
        
        private ToolStripButton _mniBackPage;
        internal virtual ToolStripButton mniBackPage
        {
            get
            {
                return this._mniBackPage;
            }
            // Same detach-then-attach pattern, for the previous-page button.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.mniBackPage_Click);
                ToolStripButton mniBackPage = this._mniBackPage;
                if (mniBackPage != null)
                {
                    mniBackPage.Click -= value2;
                }
                this._mniBackPage = value;
                mniBackPage = this._mniBackPage;
                if (mniBackPage != null)
                {
                    mniBackPage.Click += value2;
                }
            }
        }
        private ToolStripButton _mniNextPage;
        internal virtual ToolStripButton mniNextPage
        {
            get
            {
                return this._mniNextPage;
            }
            // Same detach-then-attach pattern, for the next-page button.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.mniNextPage_Click);
                ToolStripButton mniNextPage = this._mniNextPage;
                if (mniNextPage != null)
                {
                    mniNextPage.Click -= value2;
                }
                this._mniNextPage = value;
                mniNextPage = this._mniNextPage;
                if (mniNextPage != null)
                {
                    mniNextPage.Click += value2;
                }
            }
        }
        
        private ToolStripSeparator _ToolStripSeparator1;
        internal virtual ToolStripSeparator ToolStripSeparator1
        {
            get
            {
                return this._ToolStripSeparator1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ToolStripSeparator1 = value;
            }
        }

        
        private ToolStripTextBox _mniNowPage;


        internal virtual ToolStripTextBox mniNowPage
        {
            get
            {
                return this._mniNowPage;
            }
            // Wires three handlers as one set: Enter selects the text, KeyPress filters and
            // commits keys, and Leave commits the entry.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.mniNowPage_Enter);
                KeyPressEventHandler value3 = new KeyPressEventHandler(this.mniNowPage_KeyPress);
                EventHandler value4 = new EventHandler(this.mniNowPage_Leave);
                ToolStripTextBox mniNowPage = this._mniNowPage;
                if (mniNowPage != null)
                {
                    mniNowPage.Enter -= value2;
                    mniNowPage.KeyPress -= value3;
                    mniNowPage.Leave -= value4;
                }
                this._mniNowPage = value;
                mniNowPage = this._mniNowPage;
                if (mniNowPage != null)
                {
                    mniNowPage.Enter += value2;
                    mniNowPage.KeyPress += value3;
                    mniNowPage.Leave += value4;
                }
            }
        }

        
        private ToolStripLabel _mniPageCount;
        internal virtual ToolStripLabel mniPageCount
        {
            get
            {
                return this._mniPageCount;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._mniPageCount = value;
            }
        }
        
        private PrintPreviewControl _ppvControl;



        internal virtual PrintPreviewControl ppvControl
        {
            get
            {
                return this._ppvControl;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ppvControl = value;
            }
        }

        /// <summary>
        /// Owners subscribe to this event to carry out printing; mniPrint_Click supplies the
        /// values.
        /// </summary>
        public event PrintPreView.PrintMenuClickEventHandler PrintMenuClick;

        /// <summary>
        /// The Load handler and the empty dictionary are set up before InitializeComponent. The
        /// zoom items are added to the dictionary only at Load, after every control exists.
        /// </summary>
        private PrintPreView()
        {
            this.Load += this.PrintPreView_Load;
            this._pDocument = null;
            this._totalPage = 0;
            this._zoomItems = new Dictionary<string, ToolStripMenuItem>();
            this.InitializeComponent();
        }

        /// <summary>
        /// pDoc must be non-null, because PrintPreView_Load subscribes to its events and would
        /// throw otherwise.
        /// </summary>
        public PrintPreView(PrintDocument pDoc) : this()
        {
            this._pDocument = pDoc;
        }

        /// <summary>
        /// Subscribes the page counter before the document is handed to the preview control, so
        /// every page the control generates is counted. Adding to the dictionary by Name would
        /// throw if two zoom items shared a name.
        /// </summary>
        private void PrintPreView_Load(object sender, EventArgs e)
        {
            this._pDocument.BeginPrint += new PrintEventHandler(this.PDocumentBeginPrint);
            this._pDocument.PrintPage += new PrintPageEventHandler(this.PDocumentPrintPage);
            this._zoomItems.Add(this.TsmItemAuto.Name, this.TsmItemAuto);
            this._zoomItems.Add(this.TsmItem200.Name, this.TsmItem200);
            this._zoomItems.Add(this.TsmItem100.Name, this.TsmItem100);
            this._zoomItems.Add(this.TsmItem75.Name, this.TsmItem75);
            this._zoomItems.Add(this.TsmItem50.Name, this.TsmItem50);
            this._zoomItems.Add(this.TsmItem25.Name, this.TsmItem25);
            using (Dictionary<string, ToolStripMenuItem>.ValueCollection.Enumerator enumerator = this._zoomItems.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // The initial check on Auto happened in InitializeComponent, before this
                    // subscription, so no zoom change runs at startup. The control's default
                    // AutoZoom applies instead.
                    enumerator.Current.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
                }
            }
            // Assigning the document makes the control generate its preview pages, which raises
            // the BeginPrint and PrintPage events handled below.
            this.ppvControl.Document = this._pDocument;
        }

        /// <summary>
        /// Resets the count at the start of each generation run, so regenerating the preview starts
        /// again from zero. The handlers stay attached, so a print of the same document by the
        /// owner also resets and recounts. For example, a 3-page document rendered twice shows " /
        /// 3", not " / 6".
        /// </summary>
        private void PDocumentBeginPrint(object sender, PrintEventArgs e)
        {
            this._totalPage = 0;
        }

        /// <summary>
        /// Only counts pages and leaves e.HasMorePages untouched. After the third call the label
        /// reads " / 3". The checked arithmetic makes an overflow throw instead of wrapping.
        /// </summary>
        private void PDocumentPrintPage(object sender, PrintPageEventArgs e)
        {
            int num = this._totalPage;
            this._totalPage = checked(num + 1);
            this.mniPageCount.Text = " / " + this._totalPage.ToString();
        }

        private void mniPrint_Click(object sender, EventArgs e)
        {
            // Passes the counted total and the one-based page being shown, so the caller decides
            // what to print. Nothing is printed here. If no handler is attached, the click does
            // nothing.
            PrintMenuClickEventArgs arg = new PrintMenuClickEventArgs(this._totalPage, checked(this.ppvControl.StartPage + 1));
            // Copies the delegate to a local before the null test, so a subscriber removed between
            // the test and the call cannot cause a null invocation.
            PrintPreView.PrintMenuClickEventHandler handler = this.PrintMenuClick;
            if (handler != null)
            {
                handler(this, arg);
            }
        }

        /// <summary>
        /// StartPage is zero-based, while the page box shows one-based numbers. From StartPage 2
        /// the click moves to 1 and the box shows "2". At StartPage 0 nothing happens.
        /// </summary>
        private void mniBackPage_Click(object sender, EventArgs e)
        {
            if (this.ppvControl.StartPage > 0)
            {
                this.ppvControl.StartPage = checked(this.ppvControl.StartPage - 1);
                this.mniNowPage.Text = checked(this.ppvControl.StartPage + 1).ToString();
            }
        }

        /// <summary>
        /// The bound is the last zero-based index. With 5 pages, a click at StartPage 4 does
        /// nothing. Before any page is counted, _totalPage is 0, so the test reads StartPage &lt;
        /// -1 and fails.
        /// </summary>
        private void mniNextPage_Click(object sender, EventArgs e)
        {
            if (this.ppvControl.StartPage < checked(this._totalPage - 1))
            {
                this.ppvControl.StartPage = checked(this.ppvControl.StartPage + 1);
                this.mniNowPage.Text = checked(this.ppvControl.StartPage + 1).ToString();
            }
        }

        /// <summary>
        /// Selecting everything lets typed digits replace the shown number directly.
        /// </summary>
        private void mniNowPage_Enter(object sender, EventArgs e)
        {
            this.mniNowPage.SelectAll();
        }

        /// <summary>
        /// Enter or Tab commits the entry and is marked handled, so the key is not passed on to the
        /// text box. Keys that SharedControl treats as system keys go through unchanged. Any other
        /// character that SharedCheck.IsNumber rejects is discarded. SetNowPage reparses the whole
        /// text, so a non-numeric entry is still handled there.
        /// </summary>
        private void mniNowPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (SharedControl.IsKeyPressEnterOrTabKey(e))
            {
                this.SetNowPage();
                this.mniNowPage.SelectAll();
                e.Handled = true;
                return;
            }
            if (SharedControl.IsKeyPressSystemKey(e))
            {
                return;
            }
            char keyChar = e.KeyChar;
            if (!SharedCheck.IsNumber(keyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Also commits when focus leaves the box, so a typed number takes effect without Enter.
        /// </summary>
        private void mniNowPage_Leave(object sender, EventArgs e)
        {
            this.SetNowPage();
        }

        /// <summary>
        /// Converts the one-based entry to the zero-based StartPage. If the text does not parse
        /// (including empty text) or is out of range, the box is reset to the current page. With 5
        /// pages, "3" gives StartPage 2. "0" becomes -1 and "6" becomes 5, which is not below 5, so
        /// both are reset. A valid entry keeps its typed text, so "03" stays "03".
        /// </summary>
        private void SetNowPage()
        {
            int num = 0;
            if (!int.TryParse(this.mniNowPage.Text, out num))
            {
                this.mniNowPage.Text = checked(this.ppvControl.StartPage + 1).ToString();
                this.mniNowPage.SelectAll();
                return;
            }
            num = checked(num - 1);
            if (num < 0 || num >= this._totalPage)
            {
                this.mniNowPage.Text = checked(this.ppvControl.StartPage + 1).ToString();
                this.mniNowPage.SelectAll();
                return;
            }
            this.ppvControl.StartPage = num;
        }

        /// <summary>
        /// Makes the zoom items behave as a radio group, and acts only when an item becomes
        /// checked. Clearing another item here fires this handler again for that item, but it
        /// returns at once because that item is no longer checked. Cleared items regain
        /// CheckOnClick. The newly checked item loses it, so clicking it again cannot leave no item
        /// checked.
        /// </summary>
        private void ZoomCheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            if (toolStripMenuItem.Checked)
            {
                using (Dictionary<string, ToolStripMenuItem>.Enumerator enumerator = this._zoomItems.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, ToolStripMenuItem> keyValuePair = enumerator.Current;
                        string name = keyValuePair.Value.Name;
                        string name2 = toolStripMenuItem.Name;
                        if (!string.Equals(name, name2) && keyValuePair.Value.Checked)
                        {
                            keyValuePair.Value.Checked = false;
                            keyValuePair.Value.CheckOnClick = true;
                        }
                    }
                }
                // A fixed level sets Zoom and then turns AutoZoom off. Auto sets no Zoom and turns
                // AutoZoom on, which lets the control size the page itself.
                toolStripMenuItem.CheckOnClick = false;
                string name3 = toolStripMenuItem.Name;
                if (string.Equals(name3, this.TsmItem200.Name))
                {
                    this.ppvControl.Zoom = 2.0;
                }
                else if (string.Equals(name3, this.TsmItem100.Name))
                {
                    this.ppvControl.Zoom = 1.0;
                }
                else if (string.Equals(name3, this.TsmItem75.Name))
                {
                    this.ppvControl.Zoom = 0.75;
                }
                else if (string.Equals(name3, this.TsmItem50.Name))
                {
                    this.ppvControl.Zoom = 0.5;
                }
                else if (string.Equals(name3, this.TsmItem25.Name))
                {
                    this.ppvControl.Zoom = 0.25;
                }
                if (string.Equals(toolStripMenuItem.Name, this.TsmItemAuto.Name))
                {
                    this.ppvControl.AutoZoom = true;
                    return;
                }
                this.ppvControl.AutoZoom = false;
            }
        }
        /// <summary>
        /// The owner's document. This form subscribes to its BeginPrint and PrintPage events.
        /// </summary>
        private PrintDocument _pDocument;
        /// <summary>
        /// Pages counted in the latest generation run. It is zero until the preview first renders,
        /// and it bounds both next-page stepping and SetNowPage.
        /// </summary>
        private int _totalPage;
        /// <summary>
        /// Keyed by item Name. ZoomCheckedChanged compares the same names to tell the items apart.
        /// </summary>
        private Dictionary<string, ToolStripMenuItem> _zoomItems;

        /// <summary>
        /// Handler signature for PrintMenuClick, carrying the page total and the one-based current
        /// page.
        /// </summary>
        public delegate void PrintMenuClickEventHandler(object sender, PrintMenuClickEventArgs e);
    }
}
