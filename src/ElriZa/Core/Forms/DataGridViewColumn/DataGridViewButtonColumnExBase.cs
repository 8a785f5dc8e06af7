/*
 * A DataGridView button column that implements IInputGridColumn and carries three extra settings:
 * a tab-stop flag for the Enter key, a header alignment and a search icon display mode. The
 * constructor gives each setting the value its DefaultValue attribute declares. Clone copies all
 * three onto the framework's clone, so a duplicated column keeps them.
 */
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Intfs;

using System.Drawing;
using System.Windows.Forms;


namespace Norroto.ElriZa.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// DataGridViewButtonColumnExのベースクラス
    /// 
    /// 用途：
    /// 　主にコントロールセーブ関連のプロパティを追加しています。
    /// </summary>
    [ToolboxBitmap(typeof(DataGridViewButtonColumn))]
    public class DataGridViewButtonColumnExBase : DataGridViewButtonColumn, IInputGridColumn
    {
        private bool _cellTabStop;
        private DataGridViewContentAlignment _alignmentHead;
        private DataGridViewColumnShowSearchIcon _showSearchIcon;

        /// <summary>
        /// These start values must match the DefaultValue attributes (true, NotSet, Auto). If one
        /// differs, the designer sees the property as changed and writes it into the form code.
        /// </summary>
        public DataGridViewButtonColumnExBase() : base()
        {
            _cellTabStop = true;
            _alignmentHead = DataGridViewContentAlignment.NotSet;
            _showSearchIcon = DataGridViewColumnShowSearchIcon.Auto;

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
        public bool CellTabStop
        {
            get { return _cellTabStop; }
            set { _cellTabStop = value; }
        }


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
        public DataGridViewColumnShowSearchIcon ShowSearchIcon
        {
            get { return _showSearchIcon; }
            set { _showSearchIcon = value; }
        }
        #endregion


        #region "オーバーライド"

        public override object Clone()
        {
            // The cast relies on base.Clone returning an instance of this column's own runtime
            // type. A subclass that adds its own fields needs its own Clone override that copies
            // them.
            var myClone = (DataGridViewButtonColumnExBase)base.Clone();

            // The framework clone copies only the standard column properties. Without these three
            // assignments, a copied column would fall back to the constructor defaults.
            myClone.CellTabStop = CellTabStop;
            myClone.AlignmentHead = AlignmentHead;
            myClone.ShowSearchIcon = ShowSearchIcon;

            return myClone;
        }
        #endregion
    }
}
