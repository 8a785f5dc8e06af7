/*
 * A ToolStrip that can swap in a ToolStripProfessionalRenderer built either with the stock colours
 * or with its own CustomProfessionalRenderer colour table, with a switch for rounded edges.
 * SetMyRenderer reads the two flags, builds a new renderer and assigns it to Renderer. The
 * property setters call it only in design mode, so at run time a change to the flags or colours
 * shows only after SetMyRenderer is called.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// ToolStripExBaseベースクラス
    /// 
    /// 機能：
    /// 　[1]カスタムレンダリング機能
    /// 　　ｼｽﾃﾑの色の設定は、[KnownColor]を参照してください。
    /// 
    /// 　[2]コントロールの角を丸めて表示する場合はTrueを設定することができます。
    /// </summary>
    [ToolboxBitmap(typeof(ToolStrip))]
    public class ToolStripExBase : ToolStrip
    {
        private bool _useCustomRenderer;        
        private bool _roundedEdges;
        /// <summary>
        /// The colour table owned by this strip. It is passed to SetMyRenderer as a
        /// ProfessionalColorTable. Content serialization lets the designer save its colour settings
        /// into the form code.
        /// </summary>
        private CustomProfessionalRenderer _myRenderer;


        /// <summary>
        /// The constructor does not assign Renderer. The strip keeps the framework's default
        /// rendering until SetMyRenderer is called, for example from form load.
        /// </summary>
        public ToolStripExBase() : base()
        {
            _useCustomRenderer = false;     //デフォルトは通常使用なし。
            _roundedEdges = true;           //デフォルトは角を丸める。
            _myRenderer = new CustomProfessionalRenderer();

            return;
        }
        /// <summary>
        /// Uses the same defaults as the parameterless constructor. The two must be kept in step.
        /// </summary>
        public ToolStripExBase(params ToolStripItem[] items) : base(items)
        {
            _useCustomRenderer = false;     //デフォルトは通常使用なし。
            _roundedEdges = true;           //デフォルトは角を丸める。
            _myRenderer = new CustomProfessionalRenderer();

            return;
        }


        #region "プロパティ"

        /// <summary>
        /// カスタムレンダリングを使用するかを取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("カスタムレンダリングを使用する場合はTrueを設定します。また、実行時のフォームロード中にデザインを変更した場合は明示的にSetMyRendererメソッドを呼び出さないとデザインは反映されません。"),
            System.ComponentModel.Category("Extend - 表示")]
        public bool UseCustomRenderer
        {
            get { return _useCustomRenderer; }
            // The renderer is rebuilt right away only in design mode, so the designer preview
            // follows the setting. At run time, SetMyRenderer must be called.
            set { _useCustomRenderer = value; if (DesignMode) SetMyRenderer(); }
        }

        /// <summary>
        /// RoundedEdgesを取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true),
        System.ComponentModel.Description("コントロールの角を丸めて表示する場合はTrueを設定します。"),
            System.ComponentModel.Category("Extend - 表示")]
        public bool RoundedEdges { get { return _roundedEdges; } set { _roundedEdges = value; if (DesignMode) SetMyRenderer(); } }



        /// <summary>
        /// CustomProfessionalRenderer情報を取得します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        System.ComponentModel.Description("toolStrip関連のデザイン情報を設定します"),
            System.ComponentModel.Category("Extend - 表示")]
        public CustomProfessionalRenderer MyRenderer { get { return _myRenderer; } }

        #endregion

        #region "メソッド"

        /// <summary>
        /// レンダリング色とスタイルを設定します。
        /// </summary>
        public void SetMyRenderer()
        {
            // Uses this strip's own colour table. The overload below lets a caller pass a
            // different table.
            SetMyRenderer(_myRenderer);

            return;
        }
        /// <summary>
        /// レンダリング色とスタイルを設定します。
        /// </summary>
        public void SetMyRenderer(ProfessionalColorTable myRenderer)
        {
            // With the custom renderer off, the passed table is ignored and only RoundedEdges is
            // carried over to a stock professional renderer.
            if (_useCustomRenderer == false)
            {
                var f = new ToolStripProfessionalRenderer();
                f.RoundedEdges = _roundedEdges;
                Renderer = f;
            }
            else
            {
                // A new renderer object is built on every call. Colour table changes made after
                // this call are seen only when the table is read while drawing, or after the next
                // call.
                var f = new ToolStripProfessionalRenderer(myRenderer);
                f.RoundedEdges = _roundedEdges;
                Renderer = f;
            }

            return;
        }
        #endregion        
    }
}
