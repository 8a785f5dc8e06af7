/*
 * Holds one column's settings as a plain object editable in the property grid: a display title,
 * the property name on the bound entity, and a display width.
 */
using System.ComponentModel;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    /// <summary>
    /// ExpandableObjectConverter lets the property grid show this object as an expandable node,
    /// with its three properties as children.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ViewWindowParamItems
    {
        //---------フィールド変数定義開始---------
        private string _text;  //表示タイトル
        private string _dataPropertyName;  //DB項目名
        private int _width;  //表示幅
                             //---------フィールド変数定義終了---------

        public ViewWindowParamItems()
        {
            _text = "";
            _dataPropertyName = "";
            // Width defaults to 100, and Text and DataPropertyName to empty strings. These match
            // each DefaultValue attribute, so the designer leaves unchanged values out.
            _width = 100;
        }

        //---------プロパティ開始---------
        [Browsable(true)]
        [DefaultValue("")]
        [Description("検索キーワード・表示項目の論理タイトルを取得または設定します")]
        [Category("Extend - その他")]
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        [Browsable(true)]
        [DefaultValue("")]
        [Description("検索ソースに指定されたエンティティのプロパティ名を取得または設定します")]
        [Category("Extend - その他")]
        public string DataPropertyName
        {
            get
            {
                return _dataPropertyName;
            }
            set
            {
                _dataPropertyName = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(100)]
        [Description("項目の表示幅を取得または設定します")]
        [Category("Extend - その他")]
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        //---------プロパティ終了---------
    }
}
