/*
 * Pairs an input-area panel with a flag saying whether it takes part in the UserModified check,
 * and exposes the pair as an expandable property-grid object with plain stored values.
 */
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Forms
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputAreaPanelsSetting
    {
        private PanelExBase _inputPanel;
        private bool _isUserModifiedTarget;

        /// <summary>
        /// Only the flag is set, so _inputPanel keeps its default of null until a panel is
        /// assigned.
        /// </summary>
        public InputAreaPanelsSetting()
        {

            _isUserModifiedTarget = false;
        }

        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(PanelExBase), "Nothing"),
        Description("入力エリアパネルを設定してください"),
        Category("Extend - その他")
        ]
        public PanelExBase InputPanel
        {
            get
            {
                return _inputPanel;
            }
            set
            {
                _inputPanel = value;
            }
        }

        /// <summary>
        /// No Category attribute is given, so a property grid lists this property under its default
        /// category rather than beside InputPanel.
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false),
        Description("UserModifiedの判定対象とする場合はTrueを設定してください")
        ]
        public bool IsUserModifiedTarget
        {
            get
            {
                return _isUserModifiedTarget;
            }
            set
            {
                _isUserModifiedTarget = value;
            }
        }

    }
}
