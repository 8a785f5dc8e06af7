/*
 * Shows a balloon-shaped tooltip next to a control or a grid cell by painting on a borderless,
 * semi-transparent form owned by another form. ShowInit must run first: it creates that popup
 * form, keeps it shown but parked off-screen, and hooks the owner's Move and Resize events.
 * ShowPopup records the text and target, works out the target's screen position, and refreshes the
 * popup. The popup's Paint handler then measures the text, picks a placement with
 * GetPopupBaseInfo, moves the form there, and draws the shadow, body, border and text from
 * CreateBallonPath. PopupHide, a click on the balloon, and disposal undo this, while moving or
 * resizing the owner repeats ShowPopup.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Norroto.ElriZa.Core.EnumType;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Norroto.ElriZa.Core.Forms
{

    [ToolboxBitmap(typeof(ToolTip))]
    public class SameToolTip : Component
    {

        /// <summary>
        /// Padding added to the measured text width and height before the balloon size is derived.
        /// </summary>
        private const int DRAW_AREA_MARGIN = 20;
        /// <summary>
        /// Extra gap used both in the default arrow offset from a corner and in the minimum balloon
        /// width.
        /// </summary>
        private const int DRAW_ARROW_MARGIN = 5;
        /// <summary>
        /// Offset in pixels, right and down, of the shadow copy of the balloon path. Placements
        /// above or to the left of the target are also shifted by this amount.
        /// </summary>
        private const int DRAW_SHADOW_POS = 4;

        /// <summary>
        /// The first word names the side of the target the balloon appears on, and the second names
        /// where it is aligned along that side. Fallback placement tries these members in
        /// declaration order, so reordering them changes which alternative is picked.
        /// </summary>
        public enum ShowAlignList
        {
            TopLeft,
            TopMiddle,
            TopRight,
            BottomLeft,
            BottomMiddle,
            BottomRight,
            LeftTop,
            LeftMiddle,
            LeftBottom,
            RightTop,
            RightMiddle,
            RightBottom
        }


        /// <summary>
        /// Appearance settings. Each is read at paint time except the opacity, which ShowInit
        /// copies to the popup form once.
        /// </summary>
        private ShowAlignList _showAlign;
        private int _cornerSize;
        private bool _isCornerArc;
        private int _arrowHeight;
        private int _arrowWidth;
        private Color _borderColor;
        private int _borderSize;
        private Color _backColor;
        private Color _foreColor;
        private double _opacity;

        /// <summary>
        /// ShowPopup writes the text, the target position and the target size, and the Paint
        /// handler reads them. An empty text makes Paint draw nothing.
        /// </summary>
        private string _drawText;

        private Point _drawControlPos;
        private Size _drawControlSize;

        /// <summary>
        /// True between ShowPopup and PopupHide. The owner's move and resize handlers re-show the
        /// balloon only while this is set.
        /// </summary>
        private bool _isShowPopup;

        /// <summary>
        /// The last target is kept so the owner's move and resize handlers can call ShowPopup again
        /// with the same arguments.
        /// </summary>
        private Control _trgControl;

        private DataGridViewCell _trgCell;



        public SameToolTip()
        {
            // Disposing the component closes the popup form and detaches it from the owner.
            this.Disposed += this.SameToolTip_Disposed;

            _showAlign = ShowAlignList.BottomLeft;
            _cornerSize = 15;
            _isCornerArc = false;
            _arrowHeight = 10;
            _arrowWidth = 10;
            _borderColor = Color.Maroon;
            _borderSize = 2;
            _backColor = Color.LavenderBlush;
            _foreColor = Color.Maroon;
            _opacity = 0.9d;

            _ownerForm = null;

            _drawText = "";
            _drawControlPos = new Point(0, 0);
            _drawControlSize = new Size(0, 0);

            _isShowPopup = false;

            _trgControl = null;
            _trgCell = null;


            // These assignments go through the public properties and store the same colors already
            // set in the fields above.
            this.BackColor = Color.LavenderBlush;
            this.ForeColor = Color.Maroon;

        }

        /// <summary>
        /// Assigning this property moves the Paint and Click handlers from the previous form to the
        /// new one. The fresh delegates still remove the old subscriptions, because delegates
        /// compare equal by target and method. Synchronized makes the setter lock on this instance.
        /// </summary>
        private Form _popupForm
        {
            get
            {
                return __popupForm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var value_Paint = new PaintEventHandler(_popupForm_Paint);
                var value_Click = new EventHandler(_popupForm_Click);
                if (__popupForm != null)
                {
                    __popupForm.Paint -= value_Paint;
                    __popupForm.Click -= value_Click;
                }

                __popupForm = value;
                if (__popupForm != null)
                {
                    __popupForm.Paint += value_Paint;
                    __popupForm.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// Works like _popupForm, but for the owner's Move and Resize events. Setting it to null
        /// detaches them.
        /// </summary>
        private Form _ownerForm
        {
            get
            {
                return __ownerForm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var value_Move = new EventHandler(OwnerFormMove);
                var value_Resize = new EventHandler(OwnerFormResize);
                if (__ownerForm != null)
                {
                    __ownerForm.Move -= value_Move;
                    __ownerForm.Resize -= value_Resize;
                }

                __ownerForm = value;
                if (__ownerForm != null)
                {
                    __ownerForm.Move += value_Move;
                    __ownerForm.Resize += value_Resize;
                }
            }
        }


        [Browsable(true), DefaultValue(typeof(ShowAlignList), "BottomLeft"), Description("ツールヒント表示位置を設定します"), Category("Extend - 表示")]
        public ShowAlignList ShowAlign
        {
            get { return _showAlign; }
            set { _showAlign = value; }
        }

        [Browsable(true), DefaultValue(15), Description("四隅の丸み幅を設定します"), Category("Extend - 表示")]
        public int CornerSize
        {
            get { return _cornerSize; }
            set { _cornerSize = value; }
        }

        [Browsable(true), DefaultValue(false), Description("四隅を丸くする場合はTrueを設定します"), Category("Extend - 表示")]
        public bool IsCornerArc
        {
            get { return _isCornerArc; }
            set { _isCornerArc = value; }
        }

        [Browsable(true), DefaultValue(10), Description("吹き出し矢印の長さを設定します"), Category("Extend - 表示")]
        public int ArrowHeight
        {
            get { return _arrowHeight; }
            set { _arrowHeight = value; }
        }

        [Browsable(true), DefaultValue(10), Description("吹き出し矢印の幅を設定します"), Category("Extend - 表示")]
        public int ArrowWidth
        {
            get { return _arrowWidth; }
            set { _arrowWidth = value; }
        }

        [Browsable(true), DefaultValue(typeof(Color), "Maroon"), Description("線の色を設定します"), Category("Extend - 表示")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        [Browsable(true), DefaultValue(2), Description("線の幅を設定します"), Category("Extend - 表示")]
        public int BorderSize
        {
            get { return _borderSize; }
            set { _borderSize = value; }
        }

        [Browsable(true), DefaultValue(typeof(Color), "LavenderBlush"), Description("背景色を設定します"), Category("Extend - 表示")]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [Browsable(true), DefaultValue(typeof(Color), "Maroon"), Description("文字色を設定します"), Category("Extend - 表示")]
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        /// <summary>
        /// Changing this after ShowInit does not affect a popup form that already exists.
        /// </summary>
        [Browsable(true), DefaultValue(0.9d), Description("背景の透過率を設定します。[ ShowInitメソッド ]で初期化時に設定されます"), Category("Extend - 表示")]
        public double Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }


        /// <summary>
        /// Must be called before ShowPopup or PopupHide will do anything, since both return early
        /// while there is no owner. The popup stays shown for its whole life and is hidden only by
        /// moving it off-screen. Showing it later therefore needs no Show call, and as an owned
        /// form it stays in front of its owner.
        /// </summary>
        public void ShowInit(Form owner)
        {
            _popupForm = new Form();

            _popupForm.ControlBox = false;
            _popupForm.FormBorderStyle = FormBorderStyle.None;

            // The form never changes size after this, so anything painted beyond 1000 by 1000
            // pixels is cut off.
            _popupForm.Width = 1000;
            _popupForm.Height = 1000;

            _popupForm.StartPosition = FormStartPosition.Manual;
            // With the 1000-pixel size this gives -1200 for both Left and Top, placing the form
            // 1200 pixels left of and above the screen origin.
            _popupForm.Left = (_popupForm.Width + 200) * -1;
            _popupForm.Top = (_popupForm.Height + 200) * -1;

            _popupForm.Opacity = _opacity;
            _popupForm.ShowInTaskbar = false;

            _popupForm.Show(owner);
            _ownerForm = owner;
            // Show activates the popup, so focus is handed back to the owner.
            owner.Activate();
        }



        /// <summary>
        /// Shows the balloon for the control itself rather than for a cell.
        /// </summary>
        public void ShowPopup(string text, Control ctl)
        {
            ShowPopup(text, ctl, (DataGridViewCell)null);
        }

        /// <summary>
        /// Does nothing before ShowInit. The position found here is the target's screen position;
        /// the balloon's own placement is computed later in the popup's Paint handler. Passing a
        /// cell requires ctl to be a DataGridViewExBase, because otherwise the cast throws.
        /// </summary>
        public void ShowPopup(string text, Control ctl, DataGridViewCell cell)
        {
            if (_ownerForm != null)
            {
                _drawText = text;
                _trgControl = ctl;
                _trgCell = cell;

                _drawControlPos = new Point(0, 0);
                CreatePointToFrom(ref ctl, ref _drawControlPos);
                _drawControlSize = new Size(ctl.Width, ctl.Height);

                if (cell != null)
                {
                    // The cell rectangle is relative to the grid, so it is added to the grid's
                    // screen position and replaces the grid size as the target size. For example,
                    // a grid at (200,300) with a cell at (50,22) sized 100 by 22 gives a target at
                    // (250,322) sized 100 by 22.
                    var cRect = ((DataGridViewExBase)ctl).GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
                    _drawControlPos = new Point(_drawControlPos.X + cRect.Left, _drawControlPos.Y + cRect.Top);
                    _drawControlSize = new Size(cRect.Width, cRect.Height);
                }

                // Refresh repaints the popup form, and its Paint handler places and draws the
                // balloon.
                _popupForm.Refresh();
                _isShowPopup = true;
            }
        }

        /// <summary>
        /// Hides the balloon by moving the form off-screen instead of calling Hide. It also empties
        /// the text, so any later paint draws nothing until ShowPopup runs again. Clearing the flag
        /// stops owner moves and resizes from bringing the balloon back.
        /// </summary>
        public void PopupHide()
        {
            if (_ownerForm != null)
            {
                _popupForm.Left = (_popupForm.Width + 200) * -1;
                _popupForm.Top = (_popupForm.Height + 200) * -1;
                _drawText = "";

                _ownerForm.Activate();
                
                _isShowPopup = false;
            }
        }

        /// <summary>
        /// The owner is cleared first, which detaches its Move and Resize handlers, and then the
        /// popup form is closed and disposed.
        /// </summary>
        private void SameToolTip_Disposed(object sender, EventArgs e)
        {
            _ownerForm = null;

            if (_popupForm != null)
            {
                _popupForm.Close();
                _popupForm.Dispose();
            }
        }

        private void _popupForm_Paint(object sender, PaintEventArgs e)
        {
            // Draws nothing while the text is empty, so a hidden tooltip leaves the form blank.
            if (_ownerForm != null && _drawText != null && _drawText.Length > 0)
            {
                SizeF drawAreaSize = new SizeF();
                using (var drawFont = CreateDrawTextFont())
                {
                    // The text size decides the balloon size. A new font is made here and again
                    // for drawing, and each is disposed after use.
                    drawAreaSize = e.Graphics.MeasureString(_drawText, drawFont);
                }

                Rectangle calcDrawRect = new Rectangle();
                int calcMode = 0;
                int calcBPos = 0;
                GetPopupBaseInfo(drawAreaSize, ref calcDrawRect, ref calcMode, ref calcBPos);

                // The form is moved from inside its own Paint handler, because its placement
                // depends on the text size measured with this Graphics.
                _popupForm.Location = new Point(calcDrawRect.X, calcDrawRect.Y);

                // The shadow is the same outline shifted 4 pixels right and down, and it is filled
                // first. The body painted next covers all of it except its lower and right edges.
                GraphicsPath gp_Shadow = CreateBallonPath(calcDrawRect.Width, calcDrawRect.Height, calcMode, calcBPos, DRAW_SHADOW_POS, DRAW_SHADOW_POS);
                using (var rg_S = new Region(gp_Shadow))
                {
                    e.Graphics.FillRegion(Brushes.Silver, rg_S);
                }

                GraphicsPath gp_Draw = CreateBallonPath(calcDrawRect.Width, calcDrawRect.Height, calcMode, calcBPos, 0, 0);
                using (var rg_D = new Region(gp_Draw))
                {
                    using (var brs = new SolidBrush(this.BackColor))
                    {
                        e.Graphics.FillRegion(brs, rg_D);
                    }
                }

                using (var pen = new Pen(_borderColor, _borderSize))
                {
                    // Inset draws the stroke inside the outline, so it stays within the window
                    // region set below.
                    pen.Alignment = PenAlignment.Inset;
                    e.Graphics.DrawPath(pen, gp_Draw);
                }

                using (var drawFont = CreateDrawTextFont())
                {
                    using (var fBrs = new SolidBrush(this.ForeColor))
                    {
                        // Text starts 10 pixels in from the form's edge. The arrow height is added
                        // when the arrow sits on the left (mode 0) or top (mode 1), where it
                        // pushes the body over. With the default arrow height of 10, mode 1 draws
                        // the text at (10,20).
                        int dPosX = 10;
                        int dPosY = 10;
                        if (calcMode == 0)
                        {
                            dPosX += _arrowHeight;
                        }
                        else if (calcMode == 1)
                        {
                            dPosY += _arrowHeight;
                        }
                        e.Graphics.DrawString(_drawText, drawFont, fBrs, dPosX, dPosY);
                    }
                }

                // The window region becomes the union of body and shadow, so the rest of the
                // 1000-pixel form is neither shown nor clickable. A clone is assigned because cgp
                // is disposed when this block ends.
                using (var cgp = new Region(gp_Draw))
                {
                    using (var rg = new Region(gp_Shadow))
                    {
                        cgp.Union(rg);
                        _popupForm.Region = cgp.Clone();
                    }
                }
            }
        }

        private void _popupForm_Click(object sender, EventArgs e)
        {
            // Clicking the balloon hides it the same way PopupHide does.
            PopupHide();
        }


        /// <summary>
        /// Builds the balloon outline clockwise. The order is: top-left corner, arrow on the top
        /// edge for btype 1, top-right corner, arrow on the right edge for btype 2, bottom-right
        /// corner, arrow on the bottom edge for btype 3, bottom-left corner, arrow on the left edge
        /// for btype 0. CloseFigure then joins the ends. bpos is the arrow tip's distance along its
        /// edge, and the arrow's base spans bpos plus or minus ArrowWidth. addX and addY shift the
        /// whole shape, which is how the shadow is drawn.
        /// </summary>
        private GraphicsPath CreateBallonPath(int width, int height, int btype, int bpos, int addX, int addY)
        {
            GraphicsPath gp = new GraphicsPath();

            int ofsX = 0;
            int ofsY = 0;

            gp.StartFigure();

            if (btype == 0)
            {
                ofsX = _arrowHeight;
            }

            if (btype == 1)
            {
                ofsY = _arrowHeight;
            }


            if (_isCornerArc == true)
            {
                gp.AddArc(new Rectangle(ofsX + addX, ofsY + addY, _cornerSize, _cornerSize), (float)180, (float)90);
            }
            else
            {
                // Without rounded corners, each corner adds a zero-length line at the corner
                // point, so the path meets in sharp corners.
                gp.AddLine(ofsX + addX, ofsY + addY, ofsX + addX, ofsY + addY);
            }



            if (btype == 1)
            {
                gp.AddLine(bpos - _arrowWidth + addX, ofsY + addY, bpos + addX, ofsY - _arrowHeight + addY);
                gp.AddLine(bpos + addX, ofsY - _arrowHeight + addY, bpos + _arrowWidth + addX, ofsY + addY);
            }

            ofsX = ofsX + width - _cornerSize;

            // For side arrows the width includes the arrow. The body's right edge therefore ends
            // at width for btype 0, which undoes the shift made at the start. For btype 2 it ends
            // at width minus the arrow height, leaving room for the arrow.
            if (btype == 0 || btype == 2)
            {
                ofsX = ofsX - _arrowHeight;
            }


            if (_isCornerArc == true)
            {
                gp.AddArc(new Rectangle(ofsX + addX, ofsY + addY, _cornerSize, _cornerSize), (float)-90, (float)90);
            }
            else
            {
                gp.AddLine(ofsX + addX + _cornerSize, ofsY + addY, ofsX + addX + _cornerSize, ofsY + addY);
            }

            if (btype == 2)
            {
                gp.AddLine(ofsX + _cornerSize + addX, bpos - _arrowWidth + addY, ofsX + _cornerSize + _arrowHeight + addX, bpos + addY);
                gp.AddLine(ofsX + _cornerSize + _arrowHeight + addX, bpos + addY, ofsX + _cornerSize + addX, bpos + _arrowWidth + addY);
            }


            // Worked example with width 100, height 50, CornerSize 15, ArrowHeight 10 and btype 1.
            // The top-right corner box starts at x 0 + 100 - 15 = 85, and the bottom corner box
            // starts at y 10 + 50 - 15 - 10 = 35. The body therefore fills y 10 to 50, and the
            // arrow fills y 0 to 10.
            ofsY = ofsY + height - _cornerSize;

            if (btype == 1 || btype == 3)
            {
                ofsY = ofsY - _arrowHeight;
            }

            if (_isCornerArc == true)
            {
                gp.AddArc(new Rectangle(ofsX + addX, ofsY + addY, _cornerSize, _cornerSize), (float)0, (float)90);
            }
            else
            {
                gp.AddLine(ofsX + addX + _cornerSize, ofsY + addY + _cornerSize, ofsX + addX + _cornerSize, ofsY + addY + _cornerSize);
            }

            if (btype == 3)
            {
                gp.AddLine(bpos + _arrowWidth + addX, ofsY + _cornerSize + addY, bpos + addX, ofsY + _cornerSize + _arrowHeight + addY);
                gp.AddLine(bpos + addX, ofsY + _cornerSize + _arrowHeight + addY, bpos - _arrowWidth + addX, ofsY + _cornerSize + addY);
            }


            // The left edge returns to x 0, or to the arrow height when the arrow is on the left.
            ofsX = 0;

            if (btype == 0)
            {
                ofsX = _arrowHeight;
            }


            if (_isCornerArc == true)
            {
                gp.AddArc(new Rectangle(ofsX + addX, ofsY + addY, _cornerSize, _cornerSize), (float)90, (float)90);
            }
            else
            {
                gp.AddLine(ofsX + addX, ofsY + addY + _cornerSize, ofsX + addX, ofsY + addY + _cornerSize);
            }


            if (btype == 0)
            {
                // The left arrow runs upward, from below the tip to the tip at x 0 and back to the
                // edge, which continues the clockwise order.
                gp.AddLine(ofsX + addX, bpos + _arrowWidth + addY, 0 + addX, bpos + addY);
                gp.AddLine(0 + addX, bpos + addY, ofsX + addX, bpos - _arrowWidth + addY);
            }
            gp.CloseFigure();

            return gp;
        }

        // 指定したコントロールが居る場所（ウィンドウからの相対位置）を再帰的に計算する
        private void CreatePointToFrom( ref Control ctl, ref Point pos )
        {
            // Adds each control's Left and Top to pos, then repeats for its parent until there is
            // none. For a Form it also adds the distance from its outer bounds to its client area,
            // found by converting its own location to client coordinates. Example: a text box at
            // (30,40) on a top-level form at (100,200) whose client area starts 8 and 31 pixels
            // inside gives (138,271), the box's screen position.
            if( ctl != null )
            {
                if( ctl is Form )
                {
                    Control cCtl = (Control)ctl;
                    var cBnd = ctl.Bounds;
                    var cPos = cCtl.PointToClient(cBnd.Location);
                    pos = Point.Add( pos, new Size( cPos.X * -1, cPos.Y * -1 ) );
                }

                pos = Point.Add( pos, new Size( ctl.Left, ctl.Top ) );
                Control parentCtl = ctl.Parent;
                CreatePointToFrom( ref parentCtl, ref pos );
            }
        }


        private Font CreateDrawTextFont()
        {
            // Each call returns a new 9-point font that the caller must dispose; both callers wrap
            // it in using.
            return new Font("ＭＳ ゴシック", 9f);
        }

        // ---------------------------
        // 引き数：描画エリアのサイズ
        // 戻り値：表示に使用する情報
        // -----
        // 条件：ShowAlignプロパティの優先順位を可変にし、画面内にポップアップする情報を返す
        // -----
        // 引き数：戻り用 Rect(mode，bPos)
        // 戻り値：mode = 0（左，吹き出し下）
        // 　　　　mode = 1（上，吹き出し右）
        // 　　　　mode = 2（右，吹き出し上）
        // 　　　　mode = 3（下，吹き出し右）
        //         bPos = 吹き出し位置
        // ---------------------------
        private void GetPopupBaseInfo(SizeF drawAreaSize, ref Rectangle resultDrawRect, ref int resultMode, ref int resultArrowPos)
        {
            //画面に表示可能かをチェックする「Functionのようなもの」
            var fCheckView = new Func<Rectangle, bool>((rect) =>
                                                         {
                                                             // A placement fits only if its whole rectangle lies
                                                             // inside the owner form's outer bounds, in screen
                                                             // coordinates.
                                                             return
                                                                 (rect.X >= _ownerForm.Left &
                                                                  rect.Y >= _ownerForm.Top &
                                                                  rect.Bottom <= _ownerForm.Bottom &
                                                                  rect.Right <= _ownerForm.Right);
                                                         }
                                                      );

            // The preferred ShowAlign placement is stored first and is kept when no other
            // placement fits. Otherwise the remaining alignments are tried in enum order, and the
            // first that fits wins. For example, BottomLeft under a target near the owner's bottom
            // edge falls back to TopLeft if that fits, since TopLeft comes first.
            var calcDrawRect = new Rectangle();
            int calcMode = 0;
            int arrowPos = 0;

            //Enumで定義した値での最優先位置で処理し、表示可能条件なら値をセットする
            GetPopupBaseInfo(_showAlign, drawAreaSize, ref calcDrawRect, ref calcMode, ref arrowPos);
            resultDrawRect = calcDrawRect;
            resultMode = calcMode;
            resultArrowPos = arrowPos;

            if (fCheckView.Invoke(calcDrawRect) == false)
            {
                //最優先位置が表示不可ならば、他のEnumで定義した位置で処理し、表示可能な位置探しを実行
                foreach (ShowAlignList alignVal in Enum.GetValues(typeof(ShowAlignList)))
                {
                    if (alignVal != _showAlign)
                    {
                        GetPopupBaseInfo(alignVal, drawAreaSize, ref calcDrawRect, ref calcMode, ref arrowPos);

                        if (fCheckView.Invoke(calcDrawRect) == true)
                        {
                            //表示可能な位置が見つかったので値をセットして処理を抜ける
                            resultDrawRect = calcDrawRect;
                            resultMode = calcMode;
                            resultArrowPos = arrowPos;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sizes and places the balloon for one alignment. The body is the measured text plus 20 in
        /// each direction. The arrow height is then added to the height for top and bottom
        /// placements, or to the width for side placements. The returned arrow position is measured
        /// along the edge that carries the arrow, from the balloon's top-left corner.
        /// </summary>
        private void GetPopupBaseInfo(ShowAlignList align, SizeF drawAreaSize, ref Rectangle resultDrawRect, ref int resultMode, ref int resultArrowPos)
        {
            var drawAreaMargin = DRAW_AREA_MARGIN;
            int calcDrawRectWidth = Convert.ToInt32(drawAreaSize.Width) + drawAreaMargin;
            int calcDrawRectHeight = Convert.ToInt32(drawAreaSize.Height) + drawAreaMargin;

            int calcMode = 0;
            // Default arrow offset from the start of its edge: 15 + 10 / 2 + 5 = 25 with default
            // settings. Middle alignments replace it with half the edge, and Right or Bottom
            // alignments mirror it from the far end.
            int calcArrowPos = _cornerSize + _arrowWidth / 2 + DRAW_ARROW_MARGIN;
            Point calcLocPos = new Point();

            int minWidth = _cornerSize * 2 + DRAW_ARROW_MARGIN + _arrowWidth;
            // calcMode is still 0 here, so only the width is clamped. With defaults the minimum is
            // 15 * 2 + 5 + 10 = 45, so text measuring 20 wide (40 with padding) becomes 45.
            if (calcMode == 0 || calcMode == 2)
            {
                if (calcDrawRectWidth < minWidth)
                {
                    calcDrawRectWidth = minWidth;
                }
            }

            if (calcMode == 1 || calcMode == 3)
            {
                if (calcDrawRectHeight < minWidth)
                {
                    calcDrawRectHeight = minWidth;
                }
            }

            // Worked example with defaults, a target at (100,200) sized 80 by 20, and text
            // measuring 60 by 12, giving an 80 by 32 body. BottomLeft gives mode 1, height 42,
            // location (100,220), and the arrow at x 25. RightMiddle gives mode 0, width 90, the
            // arrow at y 16, and location (180, 200 + 10 - 16 = 194), so the arrow tip meets the
            // target's vertical middle.
            switch (align)
            {
                case ShowAlignList.TopLeft:
                    calcMode = 3;
                    calcDrawRectHeight += _arrowHeight;
                    calcLocPos = new Point(_drawControlPos.X, _drawControlPos.Y - calcDrawRectHeight);
                    break;

                case ShowAlignList.TopMiddle:
                    calcMode = 3;
                    calcDrawRectHeight += _arrowHeight;
                    calcArrowPos = calcDrawRectWidth / 2;
                    calcLocPos = new Point(_drawControlPos.X + _drawControlSize.Width / 2 - calcDrawRectWidth / 2, _drawControlPos.Y - calcDrawRectHeight);
                    break;

                // Right alignments line the balloon's right edge up with the target's right edge,
                // and put the arrow 25 pixels (by default) in from that edge.
                case ShowAlignList.TopRight:
                    calcMode = 3;
                    calcDrawRectHeight += _arrowHeight;
                    calcArrowPos = calcDrawRectWidth - calcArrowPos;
                    calcLocPos = new Point(_drawControlPos.X - calcDrawRectWidth + _drawControlSize.Width, _drawControlPos.Y - calcDrawRectHeight);
                    break;

                case ShowAlignList.BottomLeft:
                    calcMode = 1;
                    calcDrawRectHeight += _arrowHeight;
                    calcLocPos = new Point(_drawControlPos.X, _drawControlPos.Y + _drawControlSize.Height);
                    break;

                case ShowAlignList.BottomMiddle:
                    calcMode = 1;
                    calcDrawRectHeight += _arrowHeight;
                    calcArrowPos = calcDrawRectWidth / 2;
                    calcLocPos = new Point(_drawControlPos.X + _drawControlSize.Width / 2 - calcDrawRectWidth / 2, _drawControlPos.Y + _drawControlSize.Height);
                    break;

                case ShowAlignList.BottomRight:
                    calcMode = 1;
                    calcDrawRectHeight += _arrowHeight;
                    calcArrowPos = calcDrawRectWidth - calcArrowPos;
                    calcLocPos = new Point(_drawControlPos.X - calcDrawRectWidth + _drawControlSize.Width, _drawControlPos.Y + _drawControlSize.Height);
                    break;

                // Side placements set Y so that the arrow offset lands on the target's vertical
                // middle. With the example above, LeftTop gives Y = 200 + 10 - 25 = 185.
                case ShowAlignList.LeftTop:
                    calcMode = 2;
                    calcDrawRectWidth += _arrowHeight;
                    calcLocPos = new Point(_drawControlPos.X - calcDrawRectWidth, _drawControlPos.Y + _drawControlSize.Height / 2 - calcArrowPos);
                    break;

                case ShowAlignList.LeftMiddle:
                    calcMode = 2;
                    calcDrawRectWidth += _arrowHeight;
                    calcArrowPos = calcDrawRectHeight / 2;
                    calcLocPos = new Point(_drawControlPos.X - calcDrawRectWidth, _drawControlPos.Y + _drawControlSize.Height / 2 - calcDrawRectHeight / 2);
                    break;

                case ShowAlignList.LeftBottom:
                    calcMode = 2;
                    calcDrawRectWidth += _arrowHeight;
                    calcArrowPos = calcDrawRectHeight - calcArrowPos;
                    calcLocPos = new Point(_drawControlPos.X - calcDrawRectWidth, _drawControlPos.Y + _drawControlSize.Height / 2 - calcArrowPos);
                    break;

                case ShowAlignList.RightTop:
                    calcMode = 0;
                    calcDrawRectWidth += _arrowHeight;
                    calcLocPos = new Point(_drawControlPos.X + _drawControlSize.Width, _drawControlPos.Y + _drawControlSize.Height / 2 - calcArrowPos);
                    break;

                case ShowAlignList.RightMiddle:
                    calcMode = 0;
                    calcDrawRectWidth += _arrowHeight;
                    calcArrowPos = calcDrawRectHeight / 2;
                    calcLocPos = new Point(_drawControlPos.X + _drawControlSize.Width, _drawControlPos.Y + _drawControlSize.Height / 2 - calcDrawRectHeight / 2);
                    break;

                case ShowAlignList.RightBottom:
                    calcMode = 0;
                    calcDrawRectWidth += _arrowHeight;
                    calcArrowPos = calcDrawRectHeight - calcArrowPos;
                    calcLocPos = new Point(_drawControlPos.X + _drawControlSize.Width, _drawControlPos.Y + _drawControlSize.Height / 2 - calcArrowPos);
                    break;

            }

            // Placements to the left of or above the target move 4 more pixels away. The shadow,
            // which extends 4 pixels right and down, then ends at the target's edge instead of
            // covering it.
            if (calcMode == 2)
            {
                calcLocPos = new Point(calcLocPos.X - DRAW_SHADOW_POS, calcLocPos.Y);
            }

            if (calcMode == 3)
            {
                calcLocPos = new Point(calcLocPos.X, calcLocPos.Y - DRAW_SHADOW_POS);
            }

            resultDrawRect.X = calcLocPos.X;
            resultDrawRect.Y = calcLocPos.Y;
            resultDrawRect.Width = calcDrawRectWidth;
            resultDrawRect.Height = calcDrawRectHeight;
            resultMode = calcMode;
            resultArrowPos = calcArrowPos;
        }

        // Ownerフォームの移動、サイズ変更時のイベント
        // 再表示を実行する
        private void OwnerFormMove(object sender, EventArgs e)
        {
            // Moving the owner changes the target's screen position, so ShowPopup recomputes it
            // from the stored target and repaints. Nothing happens while the balloon is hidden.
            if (_isShowPopup == true)
            {
                ShowPopup(_drawText, _trgControl, _trgCell);
            }
        }

        private void OwnerFormResize(object sender, EventArgs e)
        {
            // Same as OwnerFormMove, but for size changes of the owner.
            if (_isShowPopup == true)
            {
                ShowPopup(_drawText, _trgControl, _trgCell);
            }
        }


        /// <summary>
        /// Backing stores read and written only through the _popupForm and _ownerForm properties,
        /// so event handlers move with each assignment.
        /// </summary>
        private Form __popupForm;

        private Form __ownerForm;
    }
}
