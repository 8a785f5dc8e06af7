/*
 * Holds per-control input behavior, namely whether Enter moves focus to the next control and the
 * item name used in error display, as an expandable property-grid object. Values are only stored,
 * with no checks on assignment.
 */
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// InputControlSettingプロパティで使用する構造体
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputControlSetting
    {
        private bool _isMoveEnterKey;
        private string _viewItemName;

        /// <summary>
        /// Enter-key movement defaults to on and the item name to an empty string, matching the
        /// DefaultValue attributes so the designer does not write untouched values.
        /// </summary>
        public InputControlSetting()
        {
            _isMoveEnterKey = true;
            _viewItemName = "";
        }

        /// <summary>
        /// Enterキーで移動するか
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true),
        Description("Enterキーで次のコントロールに移動する場合はTrueを設定してください。"),
        Category("Extend - 動作")
        ]
        public bool IsMoveEnterKey
        {
            get
            {
                return _isMoveEnterKey;
            }
            set
            {
                _isMoveEnterKey = value;
            }
        }

        /// <summary>
        /// エラー発生時に表示される項目名
        /// （ValidateChildrenなど）
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        Description("エラー表示などで使用される項目の論理名を設定します"),
        Category("Extend - 表示")
        ]
        public string ViewItemName
        {
            get
            {
                return _viewItemName;
            }
            set
            {
                // No trimming or null check is done; an empty name is the default state.
                _viewItemName = value;
            }
        }
    }
}
