/*
 * A DataGridView check box column that implements IInputGridColumn and stores seven extra
 * settings: a tab-stop flag, a flag to recolour the row when checked, a flag that makes an
 * all-unchecked column an error, a header alignment, a search icon mode, and the on and off
 * colours. This class only holds these values and does not act on them. The constructor seeds each
 * value to match its DefaultValue attribute. Clone carries every value over to the copy.
 */
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Intfs;

using System.Drawing;
using System.Windows.Forms;


namespace Norroto.ElriZa.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// DataGridViewCheckBoxColumnExのベースクラス
    /// 
    /// 用途：
    /// 　主にコントロールセーブ関連のプロパティを追加しています。
    /// </summary>
    [ToolboxBitmap(typeof(DataGridViewCheckBoxColumn))]
    public class DataGridViewCheckBoxColumnExBase : DataGridViewCheckBoxColumn, IInputGridColumn
    {
        private bool _cellTabStop;
        /// <summary>
        /// Described as turning on row recolouring by check state. When it applies, the row uses
        /// CheckColorON or CheckColorOFF.
        /// </summary>
        private bool _isChangeCheckColor;
        /// <summary>
        /// Described as making the grid invalid when no row in this column is checked.
        /// </summary>
        private bool _isMustCheck;
        private DataGridViewContentAlignment _alignmentHead;
        private DataGridViewColumnShowSearchIcon _showSearchIcon;
        /// <summary>
        /// Named colours. The DefaultValue attributes give them as the strings "Orange" and
        /// "White", which the designer converts to the same Color values set in the constructor.
        /// </summary>
        private Color _checkColorON;
        private Color _checkColorOFF;


        /// <summary>
        /// Every default here pairs with a DefaultValue attribute below. Change both together, or
        /// the designer will serialize the property as changed.
        /// </summary>
        public DataGridViewCheckBoxColumnExBase() : base()
        {
            _cellTabStop = true;            //デフォルトはTrue
            _isChangeCheckColor = false;    //デフォルトはFalse
            _isMustCheck = false;           //デフォルトはFalse
            _alignmentHead = DataGridViewContentAlignment.NotSet;             //デフォルトはNotSet 
            _showSearchIcon = DataGridViewColumnShowSearchIcon.Auto;          //デフォルトはAuto;
            _checkColorON = Color.Orange;   //デフォルトはOrange
            _checkColorOFF = Color.White;   //デフォルトはWhite

            return;
        }


        #region "プロパティ"

        /// <summary>
        /// Enterキー押下時のセルTabStop情報を取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true),
        System.ComponentModel.Description("Enterキー押下時のセルTabStop情報を設定します。"),
            System.ComponentModel.Category("Extend - 動作")]
        public bool CellTabStop { get { return _cellTabStop; } set { _cellTabStop = value; } }

        /// <summary>
        /// チェックＯＮとＯＦＦで行のカラーを変更するか情報を取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("チェックＯＮ／ＯＦＦで行のカラーを変更する場合はTrueを設定します。"),
            System.ComponentModel.Category("Extend - 動作")]
        public bool IsChangeCheckColor { get { return _isChangeCheckColor; } set { _isChangeCheckColor = value; } }

        /// <summary>
        /// 全体ですべて未チェックならエラーか条件情報を取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("全体ですべて未チェックならエラーとするかを設定します。エラーとする場合はTrueに設定してください。"),
            System.ComponentModel.Category("Extend - エラーチェック")]
        public bool IsMustCheck { get { return _isMustCheck; } set { _isMustCheck = value; } }

        /// <summary>
        /// ヘッダの表示位置を取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(DataGridViewContentAlignment), "NotSet"),
        System.ComponentModel.Description("ヘッダの表示位置を設定します。"),
            System.ComponentModel.Category("Extend - 表示")]
        public DataGridViewContentAlignment AlignmentHead { get { return _alignmentHead; } set { _alignmentHead = value; } }

        /// <summary>
        /// 検索アイコンの表示方法を取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(DataGridViewColumnShowSearchIcon), "Auto"),
        System.ComponentModel.Description("検索アイコンの表示方法を設定します。"),
            System.ComponentModel.Category("Extend - 表示")]
        public DataGridViewColumnShowSearchIcon ShowSearchIcon { get { return _showSearchIcon; } set { _showSearchIcon = value; } }

        /// <summary>
        /// チェックＯＮとした場合の表示色を取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(Color), "Orange"),
        System.ComponentModel.Description("チェックＯＮとされた場合の背景色を設定します。"),
            System.ComponentModel.Category("Extend - 表示")]
        public Color CheckColorON { get { return _checkColorON; } set { _checkColorON = value; } }

        /// <summary>
        /// チェックＯＦＦとした場合の表示色を取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(Color), "White"),
        System.ComponentModel.Description("チェックＯＦＦとされた場合の背景色を設定します。"),
            System.ComponentModel.Category("Extend - 表示")]
        public Color CheckColorOFF { get { return _checkColorOFF; } set { _checkColorOFF = value; } }
        #endregion


        #region "オーバーライド"

        public override object Clone()
        {
            // The cast holds because the framework clone is created with this column's runtime
            // type.
            var myClone = (DataGridViewCheckBoxColumnExBase)base.Clone();

            // Each of the seven extra properties is copied by hand. A new property left out of
            // this list would reset to its constructor default on every clone.
            myClone.CellTabStop = CellTabStop;
            myClone.IsChangeCheckColor = IsChangeCheckColor;
            myClone.IsMustCheck = IsMustCheck;
            myClone.AlignmentHead = AlignmentHead;
            myClone.ShowSearchIcon = ShowSearchIcon;
            myClone.CheckColorON = CheckColorON;
            myClone.CheckColorOFF = CheckColorOFF;

            return myClone;
        }
        #endregion        
    }
}
