/*
 * Extends the WinForms Label with optional custom-painted shapes, a clickable search icon and a
 * cancellable clear operation. When LabelStyle is anything but None, OnPaint hands off to one of
 * five painters. Each painter copies the pattern colors into a MyPaintWorks snapshot, picks a flat
 * or two-half gradient fill through GetFillMode, builds outline paths with SharedGraphics and then
 * lays out the text with MyDrawString. The pattern and style setters call MyRefresh, which
 * repaints only in the designer or after the label has received a parent. The icon's drawn
 * position and its click hit-test use the same size formula, and a click raises SearchIconClick
 * with the names gathered by SetSearchLinkControl. ControlClear raises ControlClearing, may reset
 * Text to ClearText, and then raises ControlCleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms
{
    //
    // LabelEx
    // 基本的に、ラベルに二色を追加しただけです。
    //

    /// <summary>
    /// ラベル
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class LabelExBase : System.Windows.Forms.Label, IControlClear
    {
        /// <summary>
        /// コントロールクリア開始イベントハンドラを実装します。
        /// </summary>
        private IControlClear.ControlClearingEventHandler ControlClearingEvent;

        /// <summary>
        /// コントロールクリア完了イベントハンドラを実装します。
        /// </summary>
        private IControlClear.ControlClearedEventHandler ControlClearedEvent;

        /// <summary>
        /// 検索アイコンクリックハンドラ
        /// </summary>
        private SearchIconClickEventHandler SearchIconClickEvent;

        /// <summary>
        /// [LoadParent]プロパティ値
        /// </summary>
        private Control _loadParent;

        /// <summary>
        /// [IsControlClear]プロパティ値
        /// </summary>
        private bool _isControlClear;

        /// <summary>
        /// [ClearText]プロパティ値
        /// </summary>
        private string _clearText;

        /// <summary>
        /// [LabelStyle]プロパティ値
        /// </summary>
        private LabelStyleList _labelStyle;

        /// <summary>
        /// [LabelFillMode]プロパティ値
        /// </summary>
        private LabelFillModeList _labelFillMode;

        /// <summary>
        /// [LabelStringDrawControlMode]プロパティ値
        /// </summary>
        private LabelStringDrawControlModeList _labelStringDrawControlMode;

        /// <summary>
        /// [PatternBackColorAB]プロパティ値
        /// </summary>
        private Color _patternBackColorA;
        /// <summary>
        /// BackColorB ends the top-half gradient that BackColorA starts, and it also fills the mark
        /// circles; C and D run the bottom-half gradient, so flat fill reads only BackColorA.
        /// </summary>
        private Color _patternBackColorB;
        private Color _patternBackColorC;
        private Color _patternBackColorD;

        /// <summary>
        /// [PatternBorderColorAB]プロパティ値
        /// </summary>
        private Color _patternBorderColorA;
        /// <summary>
        /// BorderColorB ends the top-half outline gradient that BorderColorA starts, and C to D
        /// colour the bottom-half outline; flat fill reads only BorderColorA.
        /// </summary>
        private Color _patternBorderColorB;
        private Color _patternBorderColorC;
        private Color _patternBorderColorD;

        /// <summary>
        /// [PatternForeColorAB]プロパティ値
        /// </summary>
        private Color _patternForeColorA;
        private Color _patternForeColorB;
        private Color _patternForeColorC;

        /// <summary>
        /// [PatternBorderSizeAB]プロパティ値
        /// </summary>
        private float _patternBorderSizeA;
        private float _patternBorderSizeB;
        private float _patternBorderSizeC;

        /// <summary>
        /// [PatternCornerSizeAB]プロパティ値
        /// </summary>
        private float _patternCornerSizeA;
        private float _patternCornerSizeB;
        private float _patternCornerSizeC;

        /// <summary>
        /// [ShowSearchIcon]プロパティ値
        /// </summary>
        private bool _showSearchIcon;

        /// <summary>
        /// [SearchLinkControls]プロパティ値
        /// </summary>
        private List<string> _searchLinkControls;

        /// <summary>
        /// 初期化完了フラグ
        /// </summary>
        private bool _isInitComplete;

        /// <summary>
        /// ユーザーイベントを拡張したLabelExのインスタンスを初期化します。
        /// </summary>
        public LabelExBase() : base()
        {
            // The control listens to its own events. An Enabled or TextAlign change repaints
            // because the painters read both, and the first ParentChanged marks initialization
            // complete so that MyRefresh starts repainting.
            EnabledChanged += LabelExBase_EnabledChanged;
            ParentChanged += LabelExBase_ParentChanged;
            TextAlignChanged += LabelExBase_TextAlignChanged;

            // These defaults must match the DefaultValue attributes on the properties below,
            // because the designer skips serializing any value equal to its attribute default; a
            // mismatch would make a reloaded form silently take the constructor value instead.
            _loadParent = null;
            _isControlClear = false;
            _clearText = "";
            _labelStyle = LabelStyleList.None;
            _labelFillMode = LabelFillModeList.Normal;
            _labelStringDrawControlMode = LabelStringDrawControlModeList.Normal;
            _patternBackColorA = Color.White;
            _patternBackColorB = Color.White;
            _patternBackColorC = Color.White;
            _patternBackColorD = Color.White;
            _patternBorderColorA = Color.White;
            _patternBorderColorB = Color.White;
            _patternBorderColorC = Color.White;
            _patternBorderColorD = Color.White;
            _patternForeColorA = Color.Black;
            _patternForeColorB = Color.Black;
            _patternForeColorC = Color.Black;
            // A border size of 1 is the smallest that gets an outline, since the painters draw
            // borders only when PatternBorderSizeA - 1 >= 0. Exactly 1 also turns on the one-pixel
            // overlap of the gradient halves.
            _patternBorderSizeA = 1.0F;
            _patternBorderSizeB = 1.0F;
            _patternBorderSizeC = 1.0F;
            // A corner size of 4 goes unchanged to the bevel paths but is doubled to 8 for the
            // rounded-rectangle paths.
            _patternCornerSizeA = 4.0F;
            _patternCornerSizeB = 4.0F;
            _patternCornerSizeC = 4.0F;
            _showSearchIcon = false;
            // The list is created once here and only grows through SetSearchLinkControl;
            // SearchLinkControls exposes this same instance, and each SearchIconClickEventArgs is
            // built from it.
            _searchLinkControls = new List<string>();
            // Stays false until the first ParentChanged, so property sets made before the label is
            // placed in a container do not force synchronous repaints.
            _isInitComplete = false;
        }

        /// <summary>
        /// 検索アイコンクリックイベントハンドラ
        /// </summary>
        public delegate void SearchIconClickEventHandler(object sender, SearchIconClickEventArgs e);

        /// <summary>
        /// コントロールクリア時に発生します。
        /// </summary>
        public event IControlClear.ControlClearingEventHandler ControlClearing
        {
            // Subscriptions are kept in the private delegate fields so ControlClear can invoke
            // them directly; Delegate.Combine with a null field simply yields the new handler.
            add
            {
                ControlClearingEvent = (IControlClear.ControlClearingEventHandler)Delegate.Combine(ControlClearingEvent, value);
            }
            // Delegate.Remove leaves the field null once the last handler is gone, and the
            // ?.Invoke calls in ControlClear and OnMouseClick then skip raising.
            remove
            {
                ControlClearingEvent = (IControlClear.ControlClearingEventHandler)Delegate.Remove(ControlClearingEvent, value);
            }
        }

        /// <summary>
        /// コントロールクリア完了時に発生します。
        /// </summary>
        public event IControlClear.ControlClearedEventHandler ControlCleared
        {
            // These handlers are called by ControlClear after any text reset, and not at all when
            // a ControlClearing handler sets Cancel.
            add
            {
                ControlClearedEvent = (IControlClear.ControlClearedEventHandler)Delegate.Combine(ControlClearedEvent, value);
            }
            remove
            {
                ControlClearedEvent = (IControlClear.ControlClearedEventHandler)Delegate.Remove(ControlClearedEvent, value);
            }
        }

        /// <summary>
        /// 検索アイコンクリック時に発生します。
        /// </summary>
        public event SearchIconClickEventHandler SearchIconClick
        {
            // Handlers stored here are invoked from OnMouseClick only when the left button lands
            // inside the icon rectangle while ShowSearchIcon is true.
            add
            {
                SearchIconClickEvent = (SearchIconClickEventHandler)Delegate.Combine(SearchIconClickEvent, value);
            }
            remove
            {
                SearchIconClickEvent = (SearchIconClickEventHandler)Delegate.Remove(SearchIconClickEvent, value);
            }
        }

        /// <summary>
        /// ロード時に親コンテナとするコントロール
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Control), "Nothing")]
        [Description("ロード時に親コンテナとするコントロールを設定します。設定は拡張フォームで実行されます。")]
        [Category("Extend - 初期化")]
        public Control LoadParent
        {
            get { return _loadParent; }
            set { _loadParent = value; }
        }

        /// <summary>
        /// 自動クリアフラグ
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("自動でクリア処理を行う場合はTrueを設定します。")]
        [Category("Extend - 初期化")]
        public bool IsControlClear
        {
            // Decides only whether ControlClear overwrites Text; the clearing and cleared events
            // fire whatever this flag holds.
            get { return _isControlClear; }
            set { _isControlClear = value; }
        }

        /// <summary>
        /// クリア時の文字
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("自動でクリア処理が行われた場合に設定される文字です")]
        [Category("Extend - 初期化")]
        public string ClearText
        {
            // Copied into Text by ControlClear only when IsControlClear is true; setting it has no
            // immediate visible effect.
            get { return _clearText; }
            set { _clearText = value; }
        }

        /// <summary>
        /// パターン化されたスタイル
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(LabelStyleList), "None")]
        [Description("パターン化されたスタイルを使用する場合はNone以外を選択してください。")]
        [Category("Extend - デザインパターン")]
        public LabelStyleList LabelStyle
        {
            get { return _labelStyle; }
            set
            {
                _labelStyle = value;
                // Repaints immediately once initialized, because OnPaint chooses the painter from
                // this value on every paint.
                MyRefresh();
            }
        }

        /// <summary>
        /// Each value other than None selects a painter in OnPaint. CircleRect, CircleRectR and
        /// CircleRectB use the SharedGraphics CircleRectL, CircleRectR and CircleRectLR paths
        /// respectively. The WithMark variants add a 10-pixel filled circle on the left, right or
        /// both sides.
        /// </summary>
        public enum LabelStyleList : int
        {
            None,
            CircleRect,
            CircleRectWithMark,
            CircleRectR,
            CircleRectRWithMark,
            CircleRectB,
            CircleRectBWithMarkL,
            /// <summary>
            /// Named WithMarR; OnPaint maps it to DoPaintCircleRectB with only the right-hand mark.
            /// </summary>
            CircleRectBWithMarR,
            CircleRectBWithMarkB,
            BevelRect,
            RoundRect
        }

        /// <summary>
        /// 塗り潰しモード
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(LabelFillModeList), "Normal")]
        [Description("パターン化されたスタイルの塗り潰しモードを選択してください。")]
        [Category("Extend - デザインパターン")]
        public LabelFillModeList LabelFillMode
        {
            get { return _labelFillMode; }
            set
            {
                _labelFillMode = value;
                // Fill mode is read only by the styled painters, through GetFillMode; with
                // LabelStyle None it has no visible effect.
                MyRefresh();
            }
        }

        /// <summary>
        /// Normal draws one flat color, while WebGradation splits the shape into top and bottom
        /// halves with separate vertical gradients; GetFillMode falls back to Normal whenever the
        /// control is disabled.
        /// </summary>
        public enum LabelFillModeList : int
        {
            Normal,       //通常単色
            WebGradation  //Web風グラデーション
        }

        /// <summary>
        /// 文字描画制御モード
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(LabelStringDrawControlModeList), "Normal")]
        [Description("文字描画制御モードを選択してください。Normal以外を選択する場合は、テキストの位置を左寄せにしてください")]
        [Category("Extend - デザインパターン")]
        public LabelStringDrawControlModeList LabelStringDrawControlMode
        {
            get { return _labelStringDrawControlMode; }
            set
            {
                _labelStringDrawControlMode = value;
                // MyDrawString reads this mode, and MyDrawString runs only under a styled painter;
                // with LabelStyle None the base Label draws the text and this mode does nothing.
                MyRefresh();
            }
        }

        /// <summary>
        /// WordWrap makes MyDrawString drop trailing characters until the text's unconstrained
        /// measured width fits the text rectangle; Normal passes Text to DrawString untouched.
        /// </summary>
        public enum LabelStringDrawControlModeList : int
        {
            Normal, //通常
            WordWrap
        }

        /// <summary>
        /// 拡張背景色１
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張背景色１を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBackColorA
        {
            get { return _patternBackColorA; }
            set
            {
                _patternBackColorA = value;
                // Each pattern setter stores the value and calls MyRefresh, and the next paint
                // rebuilds the MyPaintWorks snapshot from the new value.
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張背景色２
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張背景色２を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBackColorB
        {
            get { return _patternBackColorB; }
            set
            {
                _patternBackColorB = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張背景色３
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張背景色３を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBackColorC
        {
            get { return _patternBackColorC; }
            set
            {
                _patternBackColorC = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張背景色４
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張背景色４を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBackColorD
        {
            get { return _patternBackColorD; }
            set
            {
                _patternBackColorD = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張線色１
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張線色１を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBorderColorA
        {
            get { return _patternBorderColorA; }
            set
            {
                _patternBorderColorA = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張線色２
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張線色２を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBorderColorB
        {
            get { return _patternBorderColorB; }
            set
            {
                _patternBorderColorB = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張線色３
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張線色３を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBorderColorC
        {
            get { return _patternBorderColorC; }
            set
            {
                _patternBorderColorC = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張線色４
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("拡張線色４を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternBorderColorD
        {
            get { return _patternBorderColorD; }
            set
            {
                _patternBorderColorD = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張前景色１
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("拡張前景色１を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternForeColorA
        {
            get { return _patternForeColorA; }
            set
            {
                _patternForeColorA = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張前景色２
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("拡張前景色２を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternForeColorB
        {
            get { return _patternForeColorB; }
            set
            {
                _patternForeColorB = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張前景色３
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("拡張前景色３を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public Color PatternForeColorC
        {
            get { return _patternForeColorC; }
            set
            {
                _patternForeColorC = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張線サイズ１
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1f)]
        [Description("拡張線サイズ１を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public float PatternBorderSizeA
        {
            get { return _patternBorderSizeA; }
            set
            {
                // Border size A sets the pen width for both flat and gradient outlines. It is
                // passed to SharedGraphics.CreateRectangleF for the drawing area and shifts the
                // text rectangle and the mark positions.
                _patternBorderSizeA = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張線サイズ２
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1f)]
        [Description("拡張線サイズ２を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public float PatternBorderSizeB
        {
            get { return _patternBorderSizeB; }
            set
            {
                _patternBorderSizeB = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張線サイズ３
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1f)]
        [Description("拡張線サイズ３を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public float PatternBorderSizeC
        {
            get { return _patternBorderSizeC; }
            set
            {
                _patternBorderSizeC = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張角のサイズ１
        /// </summary>
        [Browsable(true)]
        [DefaultValue(4f)]
        [Description("拡張角のサイズ１を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public float PatternCornerSizeA
        {
            get { return _patternCornerSizeA; }
            set
            {
                // Only the bevel and rounded-rectangle painters read corner size A; the circle
                // styles do not.
                _patternCornerSizeA = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張角のサイズ２
        /// </summary>
        [Browsable(true)]
        [DefaultValue(4f)]
        [Description("拡張角のサイズ２を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public float PatternCornerSizeB
        {
            get { return _patternCornerSizeB; }
            set
            {
                _patternCornerSizeB = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 拡張角のサイズ３
        /// </summary>
        [Browsable(true)]
        [DefaultValue(4f)]
        [Description("拡張角のサイズ３を取得／設定します。")]
        [Category("Extend - デザインパターン")]
        public float PatternCornerSizeC
        {
            get { return _patternCornerSizeC; }
            set
            {
                _patternCornerSizeC = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 検索アイコン表示フラグ
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("検索アイコンの表示する場合はTrueを設定します。")]
        [Category("Extend - アイコン")]
        public bool ShowSearchIcon
        {
            get { return _showSearchIcon; }
            set
            {
                // Toggling the icon repaints so OnPaint adds or removes it; OnMouseClick checks
                // this flag too, so the area of a hidden icon does not react to clicks.
                _showSearchIcon = value;
                MyRefresh();
            }
        }

        /// <summary>
        /// 検索連動コントロール名配列
        /// </summary>
        [Browsable(false)]
        [Description("検索アイコンクリック時の検索連動するコントロール名を格納した配列を取得します。")]
        [Category("Extend - 検索")]
        public List<string> SearchLinkControls
        {
            // A read-only reference, but the returned list is the live instance that
            // SetSearchLinkControl fills, and it can be modified through it.
            get { return _searchLinkControls; }
        }

        /// <summary>
        /// Click イベントを発生させます。
        /// </summary>
        /// <param name="e"> EventArgs </param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            //検索アイコンのクリック時
            if (ShowSearchIcon && e.Button == MouseButtons.Left)
            {
                // Recomputed on every click from the current size, so the hit area follows
                // resizing. It matches where OnPaint draws because both use the Width - image
                // width - 2 and centered-Y formula.
                Rectangle r = GetDrawSearchIconRect();
                // Both edges are inclusive, so the hit area is one pixel wider and taller than the
                // image. For a 16×16 image on a 100×24 label the rectangle starts at (82, 4), and
                // clicks at X 82 to 98 and Y 4 to 20 count.
                if (r.X <= e.X && e.X <= r.X + r.Width &&
                    r.Y <= e.Y && e.Y <= r.Y + r.Height)
                {
                    // The args are built from the link-control names collected by
                    // SetSearchLinkControl.
                    SearchIconClickEventArgs ex = new SearchIconClickEventArgs(_searchLinkControls);
                    SearchIconClickEvent?.Invoke(this, ex);
                }
            }
            // The base call runs for every click, including those on the icon, so MouseClick
            // subscribers are notified after any SearchIconClick handlers have finished.
            base.OnMouseClick(e);
        }

        /// <summary>
        /// EnabledChangedイベントハンドラ
        /// </summary>
        private void LabelExBase_EnabledChanged(object sender, EventArgs e)
        {
            // Repaints because disabled painting swaps in gray colors and falls back from gradient
            // to flat fill.
            MyRefresh();
        }

        /// <summary>
        /// ParentChanged イベントハンドラ
        /// </summary>
        private void LabelExBase_ParentChanged(object sender, EventArgs e)
        {
            // The flag is never reset, even if the label is later removed from its parent, so from
            // here on MyRefresh repaints on every property change.
            _isInitComplete = true;
        }

        /// <summary>
        /// TextAlignChangedイベントハンドラ
        /// </summary>
        private void LabelExBase_TextAlignChanged(object sender, EventArgs e)
        {
            // MyDrawString maps TextAlign to StringFormat alignment, so a styled label has to
            // repaint when it changes.
            MyRefresh();
        }

        /// <summary>
        /// コントロールをクリアします。
        /// </summary>
        public void ControlClear()
        {
            // New args are created on each call, so a Cancel set during one clear does not carry
            // over to the next; any handler can set Cancel.
            ControlClearingEventArgs ea = new ControlClearingEventArgs();
            ControlClearingEvent?.Invoke(this, ea);

            // A cancel skips both the text reset and the ControlCleared event.
            if (!ea.Cancel)
            {
                // When IsControlClear is false the text is kept, but ControlCleared below still
                // fires.
                if (IsControlClear)
                {
                    Text = _clearText;
                }
                //固有クリア処理後、呼び出し
                ControlClearedEvent?.Invoke(this, new ControlClearedEventArgs());
            }
        }

        /// <summary>
        /// 検索アイコン表示対象コントロールをセットします。
        /// </summary>
        /// <param name="ctl"> 対象コントロール </param>
        protected internal void SetSearchLinkControl(Control ctl)
        {
            // Duplicates are detected by Name, not by reference, so two controls that share a name
            // are stored once. A null ctl throws NullReferenceException when ctl.Name is read.
            if (!_searchLinkControls.Contains(ctl.Name))
            {
                // Names keep the order of their first registration.
                _searchLinkControls.Add(ctl.Name);
            }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With no style the stock Label paint draws the text. The custom painters never call
            // base.OnPaint, so Label's own text drawing is replaced, although OnPaintBackground
            // still paints BackColor first.
            if (_labelStyle == LabelStyleList.None)
            {
                base.OnPaint(e);
            }
            else
            {
                // The CircleRect variants pass their mark flags; for DoPaintCircleRectB the first
                // flag is the left mark and the second the right.
                switch (_labelStyle)
                {
                    case LabelStyleList.CircleRect:
                        DoPaintCircleRect(e, false);
                        break;
                    case LabelStyleList.CircleRectWithMark:
                        DoPaintCircleRect(e, true);
                        break;
                    case LabelStyleList.CircleRectR:
                        DoPaintCircleRectR(e, false);
                        break;
                    case LabelStyleList.CircleRectRWithMark:
                        DoPaintCircleRectR(e, true);
                        break;
                    case LabelStyleList.CircleRectB:
                        DoPaintCircleRectB(e, false, false);
                        break;
                    case LabelStyleList.CircleRectBWithMarkL:
                        DoPaintCircleRectB(e, true, false);
                        break;
                    case LabelStyleList.CircleRectBWithMarR:
                        DoPaintCircleRectB(e, false, true);
                        break;
                    case LabelStyleList.CircleRectBWithMarkB:
                        DoPaintCircleRectB(e, true, true);
                        break;
                    case LabelStyleList.BevelRect:
                        DoPaintBevelRect(e);
                        break;
                    case LabelStyleList.RoundRect:
                        DoPaintRoundRect(e);
                        break;
                }
            }

            //検索アイコンの表示
            if (ShowSearchIcon)
            {
                // The icon is drawn last, on top of whichever style was painted, including
                // LabelStyle None and labels too small for a painter; the image is disposed after
                // drawing.
                using (Image img = GetSearchIcon())
                {
                    // The icon sits 2 pixels from the right edge and is centered vertically with
                    // integer division: Height 25 and image height 16 give Y = (25 - 16) / 2 = 4.
                    Point sp = GetDrawSearchIconPoint(img);
                    if (this.Enabled)
                    {
                        e.Graphics.DrawImage(img, sp);
                    }
                    else
                    {
                        // A disabled label gets the system's grayed rendering of the icon, blended
                        // against BackColor rather than the pattern colors.
                        ControlPaint.DrawImageDisabled(e.Graphics, img, sp.X, sp.Y, BackColor);
                    }
                }
            }
        }

        /// <summary>
        /// 上下にグラデーションを行う
        /// </summary>
        private void MyFillPathGradient(Graphics g, GraphicsPath ps,
                Color colorA, Color colorB)
        {
            // The gradient spans the path's own bounding box, so colorA lies at the path's top
            // edge and colorB at its bottom, wherever that half sits in the control.
            using (LinearGradientBrush brush = new LinearGradientBrush(ps.GetBounds(), colorA, colorB, LinearGradientMode.Vertical))
            {
                g.FillPath(brush, ps);
            }
        }

        /// <summary>
        /// 上下にグラデーションを行う
        /// </summary>
        private void MyDrawPathGradient(Graphics g, RectangleF rect, GraphicsPath ps,
                Color colorA, Color colorB)
        {
            // The gradient here spans the rectangle the caller passes in, not the path bounds. The
            // pen width is always PatternBorderSizeA, whichever half is drawn.
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, colorA, colorB, LinearGradientMode.Vertical))
            {
                using (Pen pen = new Pen(brush, PatternBorderSizeA))
                {
                    g.DrawPath(pen, ps);
                }
            }
        }

        /// <summary>
        /// 文字列描画
        /// </summary>
        private void MyDrawString(Graphics g, RectangleF dRect, Color dColor)
        {

            // The padding adjustments below work on this copy, so the caller's rectangle is not
            // changed.
            RectangleF r = new RectangleF(dRect.X, dRect.Y, dRect.Width, dRect.Height);
            // Takes the current Text, which WordWrap mode may shorten below; the control's Text
            // property itself is never modified.
            string s = Text;
            //パディングの考慮
            r.X = r.X + Padding.Left;
            r.Y = r.Y + Padding.Top;
            // Padding shrinks the area on each side: a 100-wide rectangle with Padding.Left 3 and
            // Right 5 becomes 92 wide and starts 3 pixels further right. If padding exceeds the
            // width, WordWrap strips the text to empty.
            r.Width = r.Width - (Padding.Left + Padding.Right);
            r.Height = r.Height - (Padding.Top + Padding.Bottom);

            using (SolidBrush brush = new SolidBrush(dColor))
            {

                //位置設定
                using (StringFormat sf = new StringFormat())
                {

                    //横方向の位置設定
                    switch (TextAlign)
                    {
                        // Left-aligned values map to Near and centered ones to Center; the
                        // right-aligned values fall to the default, Far.
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                            sf.Alignment = StringAlignment.Near;
                            break;
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            sf.Alignment = StringAlignment.Center;
                            break;
                        default:
                            sf.Alignment = StringAlignment.Far;
                            break;
                    }

                    //文字幅
                    g.MeasureString(this.Text, this.Font);

                    //縦方向の位置設定
                    switch (TextAlign)
                    {
                        // Middle alignments center vertically and bottom alignments use Far; the
                        // top alignments fall to the default, Near.
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.MiddleRight:
                            sf.LineAlignment = StringAlignment.Center;
                            break;
                        case ContentAlignment.BottomLeft:
                        case ContentAlignment.BottomCenter:
                        case ContentAlignment.BottomRight:
                            sf.LineAlignment = StringAlignment.Far;
                            break;
                        default:
                            sf.LineAlignment = StringAlignment.Near;
                            break;
                    }

                    //文字列描画制御
                    if (_labelStringDrawControlMode != LabelStringDrawControlModeList.Normal)
                    {
                        switch (_labelStringDrawControlMode)
                        {
                            case LabelStringDrawControlModeList.WordWrap:
                                // Each pass measures the whole remaining string and drops one
                                // trailing character until the width fits r.Width. If "ABCDE"
                                // measured 60 against a width of 50, it would try "ABCD", then
                                // "ABC", and stop at the first that fits, or at the empty string
                                // if none does.
                                while (s.Length != 0)
                                {
                                    //指定の範囲に収まる幅を取得
                                    SizeF sf2 = g.MeasureString(s, this.Font);
                                    //収まるまで末尾の文字を削る
                                    if (sf2.Width <= r.Width)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        s = s.Remove(s.Length - 1);
                                    }
                                }
                                break;
                        }

                    }

                    //描画
                    g.DrawString(s, this.Font, brush, r, sf);
                }

            }

        }

        /// <summary>
        /// 塗り潰しモード取得
        /// </summary>
        /// <returns></returns>
        private LabelFillModeList GetFillMode()
        {
            // Disabled gradient labels paint flat. As a result the disabled gray overrides, which
            // exist only in the Normal branches, apply to every style.
            LabelFillModeList fillMode;
            if (!this.Enabled && LabelFillMode == LabelFillModeList.WebGradation)
            {
                //無効でグラデーションの場合は通常
                fillMode = LabelFillModeList.Normal;
            }
            else
            {
                //それ以外
                fillMode = LabelFillMode;
            }
            return fillMode;
        }

        /// <summary>
        /// 検索アイコンを取得します
        /// </summary>
        private Image GetSearchIcon()
        {
            // Each call reads the resource property again, and each caller wraps the result in
            // using and disposes the image after use.
            return My.Resources.Resources.search16;
        }

        /// <summary>
        /// 検索アイコンの描画開始位置を取得します
        /// </summary>
        private Point GetDrawSearchIconPoint()
        {
            using (Image img = GetSearchIcon())
            {
                return GetDrawSearchIconPoint(img);
            }
        }

        /// <summary>
        /// 検索アイコンの描画開始位置を取得します
        /// </summary>
        private Point GetDrawSearchIconPoint(Image img)
        {
            // Must stay in step with GetDrawSearchIconRect, which OnMouseClick uses for
            // hit-testing.
            return new Point(this.Width - img.Width - 2, (this.Height - img.Height) / 2);
        }

        /// <summary>
        /// 検索アイコンの矩形を取得します
        /// </summary>
        private Rectangle GetDrawSearchIconRect()
        {
            using (Image img = GetSearchIcon())
            {
                return GetDrawSearchIconRect(img);
            }
        }

        /// <summary>
        /// 検索アイコンの矩形を取得します
        /// </summary>
        private Rectangle GetDrawSearchIconRect(Image img)
        {
            // Same origin as GetDrawSearchIconPoint plus the image size; a 16×16 image on a 100×24
            // label gives (82, 4, 16, 16).
            return new Rectangle(
                                this.Width - img.Width - 2,
                                (this.Height - img.Height) / 2,
                                img.Width,
                                img.Height);
        }

        /// <summary>
        /// 両端円形の拡張ラベルを追加します
        /// </summary>
        private void DoPaintCircleRect(PaintEventArgs e, bool isMark)
        {

            // A label 10 pixels or smaller in either dimension gets no shape or text from this
            // painter, so a 10×50 label shows only the background and any search icon.
            if (this.Height > 10 && this.Width > 10)
            {

                //スムージングモード
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                //表示パターン
                MyPaintWorks mw = new MyPaintWorks(this);

                //表示エリア
                RectangleF rect = SharedGraphics.CreateRectangleF(Width, Height, PatternBorderSizeA);

                //塗り潰しモード
                LabelFillModeList fillMode = GetFillMode();

                // GetFillMode has already turned disabled gradients into Normal, so only the
                // Normal branch needs disabled colors.
                switch (fillMode)
                {
                    case LabelFillModeList.Normal:
                        {
                            //表示パターン変更
                            if (!this.Enabled)
                            {
                                // The overrides go into the MyPaintWorks copy rather than the
                                // Pattern properties, so re-enabling restores the configured
                                // colors. BackColorB becomes Gray because the mark circle is
                                // filled with it.
                                mw.BackColorA = Color.Silver;
                                mw.BackColorB = Color.Gray;
                                mw.BorderColorA = Color.Gray;
                                mw.ForeColorA = Color.Gray;
                            }

                            //描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathCircleRectL(rect);

                            //背景の塗りつぶし
                            using (SolidBrush myBrush = new SolidBrush(mw.BackColorA))
                            {
                                e.Graphics.FillPath(myBrush, ps);
                            }

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                // The outline is drawn only when PatternBorderSizeA is at least 1,
                                // with that value as the pen width; a size of 0 or 0.5 leaves the
                                // shape without a border.
                                using (Pen pen = new Pen(mw.BorderColorA, PatternBorderSizeA))
                                {
                                    e.Graphics.DrawPath(pen, ps);
                                }
                            }
                            break;
                        }
                    // The shape is cut at half the drawing rectangle's height into two
                    // gradient-filled halves. In each half the path built with true is filled and
                    // the path built with false is stroked as the outline.
                    case LabelFillModeList.WebGradation:
                        {
                            //ここから上半分------------------------------------------------
                            //上半分の塗りつぶしエリア
                            RectangleF rectTop = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 2);

                            //上半分の描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathCircleRectLForTop(rectTop, true);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorA, mw.BackColorB);

                            //上半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectLForTop(rectTop, false);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                //上半分の枠線用エリア作成
                                RectangleF rectTop2 = new RectangleF(0, 0, rectTop.Width + rectTop.X, rectTop.Height + rectTop.Y);

                                // The top outline gradient spans from the control origin to the
                                // bottom-right corner of the top half and runs from BorderColorA
                                // to BorderColorB.
                                MyDrawPathGradient(e.Graphics, rectTop2, ps, mw.BorderColorA, mw.BorderColorB);
                            }
                            //ここまで上半分------------------------------------------------


                            //ここから下半分------------------------------------------------
                            //下半分の塗りつぶしエリア
                            RectangleF rectBottom = new RectangleF(rect.X, rectTop.Height, rect.Width, rect.Height - rectTop.Height);

                            //下半分はラベルの領域が中途半端な場合は1px補正
                            if (PatternBorderSizeA == 1)
                            {
                                // With a 1-pixel border the bottom half moves up one pixel and
                                // grows by one, so the halves overlap. A drawing rectangle 21 high
                                // gives a top half of 10.5 and a bottom half at Y 9.5, 11.5 high.
                                rectBottom.Y = rectBottom.Y - 1;
                                rectBottom.Height = rectBottom.Height + 1;
                            }

                            //下半分の描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectLForBottom(rectBottom, true);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorC, mw.BackColorD);

                            //下半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectLForBottom(rectBottom, false);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                // The bottom outline gradient keeps the bottom half's origin, with
                                // width and height widened by X and Y, and runs from BorderColorC
                                // to BorderColorD.
                                RectangleF rectBottom2 = new RectangleF(rectBottom.X, rectBottom.Y, rectBottom.Width + rectBottom.X, rectBottom.Height + rectBottom.Y);
                                //枠線の描画
                                MyDrawPathGradient(e.Graphics, rectBottom2, ps, mw.BorderColorC, mw.BorderColorD);
                            }
                            //ここまで下半分------------------------------------------------
                            break;
                        }
                }

                // The mark uses BackColorB in both fill modes, which is Gray when disabled.
                if (isMark)
                {
                    //左の丸のアスタリスク表示を描画
                    using (SolidBrush myBrush = new SolidBrush(mw.BackColorB))
                    {
                        // x is the vertical center, so the 10×10 circle drawn at x - 5 is
                        // centered: Height 25 gives x = 12, and the circle spans Y 7 to 17.
                        float x = (this.Height - 1) / 2f;
                        // The circle starts 3 pixels inside the border, so with PatternBorderSizeA
                        // 1 it spans X 4 to 14.
                        e.Graphics.FillEllipse(myBrush, 1 + PatternBorderSizeA + 2, x - 5, 10, 10);
                    }
                }

                //文字列描画
                RectangleF rect2 = new RectangleF();
                // n reserves 10 pixels on the left for the mark circle, or nothing when there is
                // no mark.
                float n = 10;
                if (!isMark)
                {
                    n = 0;
                }
                // With border 1 and a mark, X = 10 + 1 + 1 + 4 = 16 and Width = W - 1 - 16 - 2 = W
                // - 19. Without a mark, X = 6 and Width = W - 9.
                rect2.X = n + PatternBorderSizeA + 1 + 4;
                rect2.Y = 1;
                rect2.Width = Width - PatternBorderSizeA - rect2.X - 2;
                rect2.Height = Height;

                // The text color is ForeColorA from the snapshot, which is Gray when disabled.
                MyDrawString(e.Graphics, rect2, mw.ForeColorA);

            }

        }

        /// <summary>
        /// 両端円形の拡張ラベルを追加します
        /// </summary>
        private void DoPaintCircleRectR(PaintEventArgs e, bool isMark)
        {

            // Follows the same flow as DoPaintCircleRect; only the SharedGraphics path builders,
            // the mark position and the text rectangle differ.
            if (this.Height > 10 && this.Width > 10)
            {

                //スムージングモード
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                //表示パターン
                MyPaintWorks mw = new MyPaintWorks(this);

                //表示エリア
                RectangleF rect = SharedGraphics.CreateRectangleF(Width, Height, PatternBorderSizeA);

                //塗り潰しモード
                LabelFillModeList fillMode = GetFillMode();

                switch (fillMode)
                {
                    case LabelFillModeList.Normal:
                        {
                            //表示パターン変更
                            if (!this.Enabled)
                            {
                                // Same disabled overrides as the left variant; BackColorB again
                                // feeds the mark circle, here on the right.
                                mw.BackColorA = Color.Silver;
                                mw.BackColorB = Color.Gray;
                                mw.BorderColorA = Color.Gray;
                                mw.ForeColorA = Color.Gray;
                            }

                            //描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathCircleRectR(rect);

                            //背景の塗りつぶし
                            using (SolidBrush myBrush = new SolidBrush(mw.BackColorA))
                            {
                                e.Graphics.FillPath(myBrush, ps);
                            }

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                using (Pen pen = new Pen(mw.BorderColorA, PatternBorderSizeA))
                                {
                                    e.Graphics.DrawPath(pen, ps);
                                }
                            }
                            break;
                        }
                    case LabelFillModeList.WebGradation:
                        {
                            //ここから上半分------------------------------------------------
                            //上半分の塗りつぶしエリア
                            RectangleF rectTop = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 2);

                            //上半分の描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathCircleRectRForTop(rectTop, true);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorA, mw.BackColorB);

                            //上半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectRForTop(rectTop, false);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                //上半分の枠線用エリア作成
                                RectangleF rectTop2 = new RectangleF(0, 0, rectTop.Width + rectTop.X, rectTop.Height + rectTop.Y);

                                MyDrawPathGradient(e.Graphics, rectTop2, ps, mw.BorderColorA, mw.BorderColorB);
                            }
                            //ここまで上半分------------------------------------------------


                            //ここから下半分------------------------------------------------
                            //下半分の塗りつぶしエリア
                            RectangleF rectBottom = new RectangleF(rect.X, rectTop.Height, rect.Width, rect.Height - rectTop.Height);

                            //下半分はラベルの領域が中途半端な場合は1px補正
                            if (PatternBorderSizeA == 1)
                            {
                                // Same one-pixel overlap of the halves, applied to the
                                // right-rounded paths.
                                rectBottom.Y = rectBottom.Y - 1;
                                rectBottom.Height = rectBottom.Height + 1;
                            }

                            //下半分の描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectRForBottom(rectBottom, true);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorC, mw.BackColorD);

                            //下半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectRForBottom(rectBottom, false);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                RectangleF rectBottom2 = new RectangleF(rectBottom.X, rectBottom.Y, rectBottom.Width + rectBottom.X, rectBottom.Height + rectBottom.Y);
                                //枠線の描画
                                MyDrawPathGradient(e.Graphics, rectBottom2, ps, mw.BorderColorC, mw.BorderColorD);
                            }
                            //ここまで下半分------------------------------------------------
                            break;
                        }
                }

                if (isMark)
                {
                    //右の丸のアスタリスク表示を描画
                    using (SolidBrush myBrush = new SolidBrush(mw.BackColorB))
                    {
                        float x = (this.Height - 1) / 2f;
                        // The right mark ends 3 pixels plus the border inside the right edge. With
                        // Width 120 and border 1 it spans X 106 to 116.
                        e.Graphics.FillEllipse(myBrush, (this.Width - 10f) - PatternBorderSizeA - 3, x - 5, 10, 10);
                    }
                }

                //文字列描画
                RectangleF rect2 = new RectangleF();
                // Here n reserves the mark space on the right, so it reduces the width rather than
                // moving X.
                float n = 10;
                if (!isMark)
                {
                    n = 0;
                }
                // With border 1 and a mark, X = 3 and Width = W - 1 - 10 - 2 - 3 = W - 16. Without
                // a mark, Width = W - 6.
                rect2.X = PatternBorderSizeA + 1 + 1;
                rect2.Y = 1;
                rect2.Width = Width - PatternBorderSizeA - n - 2 - rect2.X;
                rect2.Height = Height;

                MyDrawString(e.Graphics, rect2, mw.ForeColorA);

            }

        }

        /// <summary>
        /// 両端円形の拡張ラベルを追加します
        /// </summary>
        private void DoPaintCircleRectB(PaintEventArgs e, bool isMarkL, bool isMarkR)
        {

            // Variant with both ends: a left mark, a right mark, both or neither can show. Each
            // mark is placed as in DoPaintCircleRect and DoPaintCircleRectR respectively.
            if (this.Height > 10 && this.Width > 10)
            {

                //スムージングモード
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                //表示パターン
                MyPaintWorks mw = new MyPaintWorks(this);

                //表示エリア
                RectangleF rect = SharedGraphics.CreateRectangleF(Width, Height, PatternBorderSizeA);

                //塗り潰しモード
                LabelFillModeList fillMode = GetFillMode();

                switch (fillMode)
                {
                    case LabelFillModeList.Normal:
                        {
                            //表示パターン変更
                            if (!this.Enabled)
                            {
                                // Same disabled overrides; BackColorB is Gray here too, so either
                                // mark follows the disabled look.
                                mw.BackColorA = Color.Silver;
                                mw.BackColorB = Color.Gray;
                                mw.BorderColorA = Color.Gray;
                                mw.ForeColorA = Color.Gray;
                            }

                            //描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathCircleRectLR(rect);

                            //背景の塗りつぶし
                            using (SolidBrush myBrush = new SolidBrush(mw.BackColorA))
                            {
                                e.Graphics.FillPath(myBrush, ps);
                            }

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                using (Pen pen = new Pen(mw.BorderColorA, PatternBorderSizeA))
                                {
                                    e.Graphics.DrawPath(pen, ps);
                                }
                            }
                            break;
                        }
                    case LabelFillModeList.WebGradation:
                        {
                            //ここから上半分------------------------------------------------
                            //上半分の塗りつぶしエリア
                            RectangleF rectTop = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 2);

                            //上半分の描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathCircleRectLRForTop(rectTop, true);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorA, mw.BackColorB);

                            //上半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectLRForTop(rectTop, false);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                //上半分の枠線用エリア作成
                                RectangleF rectTop2 = new RectangleF(0, 0, rectTop.Width + rectTop.X, rectTop.Height + rectTop.Y);

                                MyDrawPathGradient(e.Graphics, rectTop2, ps, mw.BorderColorA, mw.BorderColorB);
                            }
                            //ここまで上半分------------------------------------------------


                            //ここから下半分------------------------------------------------
                            //下半分の塗りつぶしエリア
                            RectangleF rectBottom = new RectangleF(rect.X, rectTop.Height, rect.Width, rect.Height - rectTop.Height);

                            //下半分はラベルの領域が中途半端な場合は1px補正
                            if (PatternBorderSizeA == 1)
                            {
                                rectBottom.Y = rectBottom.Y - 1;
                                rectBottom.Height = rectBottom.Height + 1;
                            }

                            //下半分の描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectLRForBottom(rectBottom, true);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorC, mw.BackColorD);

                            //下半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathCircleRectLRForBottom(rectBottom, false);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                RectangleF rectBottom2 = new RectangleF(rectBottom.X, rectBottom.Y, rectBottom.Width + rectBottom.X, rectBottom.Height + rectBottom.Y);
                                //枠線の描画
                                MyDrawPathGradient(e.Graphics, rectBottom2, ps, mw.BorderColorC, mw.BorderColorD);
                            }
                            //ここまで下半分------------------------------------------------
                            break;
                        }
                }

                // The left and right marks are checked separately, so CircleRectBWithMarkB draws
                // both.
                if (isMarkL)
                {
                    //左の丸のアスタリスク表示を描画
                    using (SolidBrush myBrush = new SolidBrush(mw.BackColorB))
                    {
                        float x = (this.Height - 1) / 2f;
                        e.Graphics.FillEllipse(myBrush, 1 + PatternBorderSizeA + 2, x - 5, 10, 10);
                    }
                }

                if (isMarkR)
                {
                    //右の丸のアスタリスク表示を描画
                    using (SolidBrush myBrush = new SolidBrush(mw.BackColorB))
                    {
                        float x = (this.Height - 1) / 2f;
                        e.Graphics.FillEllipse(myBrush, (this.Width - 10f) - PatternBorderSizeA - 3, x - 5, 10, 10);
                    }
                }

                //文字列描画
                RectangleF rect2 = new RectangleF();
                // n and m reserve 10 pixels each for the left and right marks. With border 1 and
                // both marks, X = 16 and Width = W - 1 - 10 - 2 - 16 = W - 29.
                float n = 10;
                float m = 10;
                if (!isMarkL)
                {
                    n = 0;
                }
                if (!isMarkR)
                {
                    m = 0;
                }
                rect2.X = n + PatternBorderSizeA + 1 + 4;
                rect2.Y = 1;
                rect2.Width = Width - PatternBorderSizeA - m - 2 - rect2.X;
                rect2.Height = Height;

                MyDrawString(e.Graphics, rect2, mw.ForeColorA);

            }

        }

        /// <summary>
        /// 面取り長方形の拡張ラベルを追加します
        /// </summary>
        private void DoPaintBevelRect(PaintEventArgs e)
        {

            // This style has no mark circles, so nothing here reads BackColorB outside the
            // gradient.
            if (this.Height > 10 && this.Width > 10)
            {

                //表示エリア
                RectangleF rect = SharedGraphics.CreateRectangleF(Width, Height, PatternBorderSizeA);

                //表示パターン
                MyPaintWorks mw = new MyPaintWorks(this);

                //塗り潰しモード
                LabelFillModeList fillMode = GetFillMode();

                //上下二等分表示
                switch (fillMode)
                {
                    // The bevel paths take PatternCornerSizeA unchanged, whereas DoPaintRoundRect
                    // doubles it.
                    case LabelFillModeList.Normal:
                        {
                            //表示パターン変更
                            if (!this.Enabled)
                            {
                                // Only the A colors are overridden, because with no mark the
                                // Normal branch reads nothing else.
                                mw.BackColorA = Color.Silver;
                                mw.BorderColorA = Color.Gray;
                                mw.ForeColorA = Color.Gray;
                            }

                            //描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathBevelRect(rect, PatternCornerSizeA);

                            //背景の塗りつぶし
                            using (SolidBrush myBrush = new SolidBrush(mw.BackColorA))
                            {
                                e.Graphics.FillPath(myBrush, ps);
                            }

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                using (Pen pen = new Pen(mw.BorderColorA, PatternBorderSizeA))
                                {
                                    e.Graphics.DrawPath(pen, ps);
                                }
                            }
                            break;
                        }
                    case LabelFillModeList.WebGradation:
                        {
                            //ここから上半分------------------------------------------------
                            //上半分の塗りつぶしエリア
                            RectangleF rectTop = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 2);

                            //上半分の描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathBevelRectForTop(rectTop, true, PatternCornerSizeA);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorA, mw.BackColorB);

                            //上半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathBevelRectForTop(rectTop, false, PatternCornerSizeA);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                //上半分の枠線用エリア作成
                                RectangleF rectTop2 = new RectangleF(0, 0, rectTop.Width + rectTop.X, rectTop.Height + rectTop.Y);

                                MyDrawPathGradient(e.Graphics, rectTop2, ps, mw.BorderColorA, mw.BorderColorB);
                            }
                            //ここまで上半分------------------------------------------------


                            //ここから下半分------------------------------------------------
                            //下半分の塗りつぶしエリア
                            RectangleF rectBottom = new RectangleF(rect.X, rectTop.Height, rect.Width, rect.Height - rectTop.Height);

                            //下半分はラベルの領域が中途半端な場合は1px補正
                            if (PatternBorderSizeA == 1)
                            {
                                // Same one-pixel overlap of the gradient halves as the circle
                                // styles, when the border is exactly 1.
                                rectBottom.Y = rectBottom.Y - 1;
                                rectBottom.Height = rectBottom.Height + 1;
                            }

                            //下半分の描画パス作成
                            ps = SharedGraphics.CreatePathBevelRectForBottom(rectBottom, true, PatternCornerSizeA);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorC, mw.BackColorD);

                            //下半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathBevelRectForBottom(rectBottom, false, PatternCornerSizeA);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                RectangleF rectBottom2 = new RectangleF(rectBottom.X, rectBottom.Y, rectBottom.Width + rectBottom.X, rectBottom.Height + rectBottom.Y);
                                //枠線の描画
                                MyDrawPathGradient(e.Graphics, rectBottom2, ps, mw.BorderColorC, mw.BorderColorD);
                            }
                            //ここまで下半分------------------------------------------------
                            break;
                        }
                }

                //文字列描画
                RectangleF rect2 = new RectangleF(rect.X + 2, 1, rect.Width - 4, Height);

                // The text area is the drawing rectangle inset 2 pixels on each side horizontally,
                // from Y 1 at full control height. A drawing rectangle at X 1 and 98 wide gives X
                // 3 and width 94.
                MyDrawString(e.Graphics, rect2, mw.ForeColorA);

            }

        }

        /// <summary>
        /// 角丸長方形の拡張ラベルを追加します
        /// </summary>
        private void DoPaintRoundRect(PaintEventArgs e)
        {

            // Same size guard and fill flow as the bevel painter, plus antialiasing for the curved
            // corners.
            if (this.Height > 10 && this.Width > 10)
            {

                //スムージングモード
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                //表示パターン
                MyPaintWorks mw = new MyPaintWorks(this);

                //表示エリア
                RectangleF rect = SharedGraphics.CreateRectangleF(Width, Height, PatternBorderSizeA);

                //塗り潰しモード
                LabelFillModeList fillMode = GetFillMode();

                //上下二等分表示
                switch (fillMode)
                {
                    // The corner size is doubled before it reaches SharedGraphics, so the default
                    // 4 becomes 8 for both the flat and the gradient paths.
                    case LabelFillModeList.Normal:
                        {
                            //表示パターン変更
                            if (!this.Enabled)
                            {
                                mw.BackColorA = Color.Silver;
                                mw.BorderColorA = Color.Gray;
                                mw.ForeColorA = Color.Gray;
                            }

                            //描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathRoundRect(rect, PatternCornerSizeA * 2);

                            //背景の塗りつぶし
                            using (SolidBrush myBrush = new SolidBrush(mw.BackColorA))
                            {
                                e.Graphics.FillPath(myBrush, ps);
                            }

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                using (Pen pen = new Pen(mw.BorderColorA, PatternBorderSizeA))
                                {
                                    e.Graphics.DrawPath(pen, ps);
                                }
                            }
                            break;
                        }
                    // The gradient halves follow the same scheme as the other styles, using the
                    // rounded top-only and bottom-only paths.
                    case LabelFillModeList.WebGradation:
                        {
                            //ここから上半分------------------------------------------------
                            //上半分の塗りつぶしエリア
                            RectangleF rectTop = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 2);

                            //上半分の描画パス作成
                            GraphicsPath ps = SharedGraphics.CreatePathRoundRectForTop(rectTop, true, PatternCornerSizeA * 2);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorA, mw.BackColorB);

                            //上半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathRoundRectForTop(rectTop, false, PatternCornerSizeA * 2);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                //上半分の枠線用エリア作成
                                RectangleF rectTop2 = new RectangleF(0, 0, rectTop.Width + rectTop.X, rectTop.Height + rectTop.Y);

                                MyDrawPathGradient(e.Graphics, rectTop2, ps, mw.BorderColorA, mw.BorderColorB);
                            }
                            //ここまで上半分------------------------------------------------


                            //ここから下半分------------------------------------------------
                            //下半分の塗りつぶしエリア
                            RectangleF rectBottom = new RectangleF(rect.X, rectTop.Height, rect.Width, rect.Height - rectTop.Height);

                            //下半分はラベルの領域が中途半端な場合は1px補正
                            if (PatternBorderSizeA == 1)
                            {
                                rectBottom.Y = rectBottom.Y - 1;
                                rectBottom.Height = rectBottom.Height + 1;
                            }

                            //下半分の描画パス作成
                            ps = SharedGraphics.CreatePathRoundRectForBottom(rectBottom, true, PatternCornerSizeA * 2);

                            //背景の塗りつぶし
                            MyFillPathGradient(e.Graphics, ps, mw.BackColorC, mw.BackColorD);

                            //下半分の枠線描画パス作成
                            ps = SharedGraphics.CreatePathRoundRectForBottom(rectBottom, false, PatternCornerSizeA * 2);

                            //枠線描画
                            if (PatternBorderSizeA - 1 >= 0)
                            {
                                RectangleF rectBottom2 = new RectangleF(rectBottom.X, rectBottom.Y, rectBottom.Width + rectBottom.X, rectBottom.Height + rectBottom.Y);
                                //枠線の描画
                                MyDrawPathGradient(e.Graphics, rectBottom2, ps, mw.BorderColorC, mw.BorderColorD);
                            }
                            //ここまで下半分------------------------------------------------
                            break;
                        }
                }


                //文字列描画
                RectangleF rect2 = new RectangleF(rect.X + 2, 1, rect.Width - 4, Height);

                // Text layout is the same as in DoPaintBevelRect.
                MyDrawString(e.Graphics, rect2, mw.ForeColorA);

            }

        }

        /// <summary>
        /// 再描画
        /// </summary>
        private void MyRefresh()
        {
            //初期化完了なら行う
            if (this.DesignMode || _isInitComplete)
            {
                // Refresh invalidates and paints synchronously. DesignMode lets the designer show
                // changes at once, while at run time changes made before the label has a parent
                // are not painted here.
                this.Refresh();
            }
        }

        /// <summary>
        /// ペイント専用クラス
        /// </summary>
        private class MyPaintWorks
        {
            /// <summary>
            /// Color is a value type, so these fields are independent copies that the painters can
            /// override for the disabled look without touching the control's properties.
            /// </summary>
            public Color BackColorA;
            public Color BackColorB;
            public Color BackColorC;
            public Color BackColorD;
            public Color BorderColorA;
            public Color BorderColorB;
            public Color BorderColorC;
            public Color BorderColorD;
            public Color ForeColorA;
            public Color ForeColorB;
            public Color ForeColorC;

            /// <summary>
            /// A new instance is built in each painter call, so property changes take effect on the
            /// next paint.
            /// </summary>
            public MyPaintWorks(LabelExBase lbl)
            {
                BackColorA = lbl.PatternBackColorA;
                BackColorB = lbl.PatternBackColorB;
                BackColorC = lbl.PatternBackColorC;
                BackColorD = lbl.PatternBackColorD;
                BorderColorA = lbl.PatternBorderColorA;
                BorderColorB = lbl.PatternBorderColorB;
                BorderColorC = lbl.PatternBorderColorC;
                BorderColorD = lbl.PatternBorderColorD;
                ForeColorA = lbl.PatternForeColorA;
                ForeColorB = lbl.PatternForeColorB;
                ForeColorC = lbl.PatternForeColorC;
            }
        }

    }
}
