/*
 * Holds one combo-box link rule as a plain settings object: the target control, which selected
 * value to push into it, the data-source property name used by the DataSourceItemToText case, and
 * the text to use when nothing is selected. ExpandableObjectConverter lets a property grid show
 * the object as an expandable node whose four properties are edited in place. The class only
 * stores values, and none of its setters validate or act on their input, so all link behavior
 * lives in whatever code reads these settings.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// ComboChangeItemLinkプロパティで使用する構造体
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ComboChangeItemLinkSetting
    {

        #region public Enums

        /// <summary>
        /// リンクする対象のコントロールをどのように動作させるかを指定するEnum
        /// </summary>
        public enum LinkActionList
        {
            /// <summary>
            /// リンクコントロールへ[ NullValue or DisplayMember のいずれか選択されている値 ]を挿入
            /// </summary>
            DisplayMemberToText = 0,

            /// <summary>
            /// リンクコントロールへ[ NullValue or ValueMember のいずれか選択されている値 ]を挿入
            /// </summary>
            ValueMemberToText = 1,

            /// <summary>
            /// リンクコントロールへ[ NullValue or MColumn1 のいずれか選択されている値 ]を挿入
            /// </summary>
            MColumn1DisplayMemberToText = 2,

            /// <summary>
            /// リンクコントロールへ[ NullValue or MColumn2 のいずれか選択されている値 ]を挿入
            /// </summary>
            MColumn2DisplayMemberToText = 3,

            /// <summary>
            /// リンクコントロールへ[ NullValue or MColumn3 のいずれか選択されている値 ]を挿入
            /// </summary>
            MColumn3DisplayMemberToText = 4,

            /// <summary>
            /// リンクコントロールへ[ NullValue or MColumn4 のいずれか選択されている値 ]を挿入
            /// </summary>
            MColumn4DisplayMemberToText = 5,

            /// <summary>
            /// リンクコントロールへ[ NullValue or DataSourceItem のいずれか選択されている値 ]を挿入
            /// 
            /// DataSourceのプロパティからの設定が行われます
            /// </summary>
            DataSourceItemToText = 6,

        }

        #endregion

        #region private Fields

        /// <summary>
        /// Target control for the link; it stays null until assigned.
        /// </summary>
        private System.Windows.Forms.Control _linkControl;
        /// <summary>
        /// Selects which value is copied into the target; the cases are the members of
        /// LinkActionList.
        /// </summary>
        private LinkActionList _linkAction;
        /// <summary>
        /// Used only with the DataSourceItemToText action, per the LinkPropertyName documentation;
        /// starts as an empty string, not null.
        /// </summary>
        private string _linkPropertyName;
        /// <summary>
        /// Text for the unselected state; also starts as an empty string rather than null.
        /// </summary>
        private string _nullValue;

        #endregion

        #region public Constrcutor
        /// <summary>
        /// The defaults here must stay in line with the DefaultValue attributes on the properties,
        /// because the Windows Forms designer compares against those attributes to decide which
        /// values to write into generated code and which to show as changed.
        /// </summary>
        public ComboChangeItemLinkSetting()
        {
            _linkControl = null;
            // MColumn2DisplayMemberToText (numeric value 3) is the default, not the enum's zero
            // member DisplayMemberToText, matching the DefaultValue attribute on LinkAction.
            _linkAction = LinkActionList.MColumn2DisplayMemberToText;
            _linkPropertyName = "";
            _nullValue = "";
        }

        #endregion

        #region public Properties

        /// <summary>
        /// リンク動作を行う先のコントロール設定
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(System.Windows.Forms.Control), "Nothing"),
        Description("リンク動作を行うコントロールを設定してください"),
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
                // Stored by reference with no checks; assigning null clears the link target.
                _linkControl = value;
            }
        }

        /// <summary>
        /// リンクするコントロールにどのように動作するかを指定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(ComboChangeItemLinkSetting.LinkActionList.MColumn2DisplayMemberToText),
        Description("リンクするコントロールにどのように動作するかを設定してください"),
        Category("Extend - その他")
        ]
        public LinkActionList LinkAction
        {
            get
            {
                return _linkAction;
            }
            set
            {
                // Any LinkActionList value, including an undefined number cast to the enum, is
                // stored without checking.
                _linkAction = value;
            }
        }

        /// <summary>
        /// DataSourceItemが選択された場合にDataSourceから取得するプロパティ名を設定してください
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        Description("[ LinkAction = DataSourceItemToXXX ]が選択された場合に使用するデータソースのプロパティ名を設定します"),
        Category("Extend - その他")
        ]
        public string LinkPropertyName
        {
            get
            {
                return _linkPropertyName;
            }
            set
            {
                // Accepted as given with no check against any data source.
                _linkPropertyName = value;
            }
        }

        /// <summary>
        /// SelectIndex = -1の場合にリンク先に設定する値を指定します
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        Description("コンボが未選択(SelectIndex=-1)の場合にリンク先に設定する値を設定します"),
        Category("Extend - その他")
        ]
        public string NullValue
        {
            get
            {
                return _nullValue;
            }
            set
            {
                // Code can assign null here even though the default is an empty string, so readers
                // should not assume a non-null value.
                _nullValue = value;
            }
        }

        #endregion

    }

}
