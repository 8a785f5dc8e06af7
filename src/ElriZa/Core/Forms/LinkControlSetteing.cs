/*
 * Describes one Enabled/Visible link to another control: the target and two flags choosing which
 * of those two states to link. PanelExBase keeps a list of these in its LinkControl property. The
 * class itself only stores the values and does nothing when they change; ExpandableObjectConverter
 * lets a property grid edit the three values in place.
 */
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// 連動情報設定Enumを格納する構造体
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LinkControlSetteing
    {
        private System.Windows.Forms.Control _linkControl;
        private bool _linkEnabled;
        private bool _linkVisible;

        /// <summary>
        /// Both link flags start true, so a new entry links Enabled and Visible until one is
        /// switched off; the target starts null.
        /// </summary>
        public LinkControlSetteing()
        {
            _linkControl = null;
            _linkEnabled = true;
            _linkVisible = true;
        }

        /// <summary>
        /// リンクするコントロールを設定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(System.Windows.Forms.Control), "Nothing"),
        Description("リンクするコントロールを設定します"),
        Category("Extend - その他")
        ]
        public System.Windows.Forms.Control LinkControl
        {
            get
            {
                return _linkControl;
            }
            set
            {
                // Stored by reference; the setting does not subscribe to or otherwise observe the
                // target control.
                _linkControl = value;
            }
        }

        /// <summary>
        /// Enabledを連動させる場合はTrueを設定してください
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true),
        Description("Enabledをリンクする場合はTrueを設定してください"),
        Category("Extend - その他")
        ]
        public bool LinkEnabled
        {
            get
            {
                return _linkEnabled;
            }
            set
            {
                // Changing the flag has no immediate effect here; it is only read by code that
                // applies the link.
                _linkEnabled = value;
            }
        }

        /// <summary>
        /// Visibleを連動させる場合はTrueを設定してください
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true),
        Description("Visibleをリンクする場合はTrueを設定してください"),
        Category("Extend - その他")
        ]
        public bool LinkVisible
        {
            get
            {
                return _linkVisible;
            }
            set
            {
                _linkVisible = value;
            }
        }
    }
}
