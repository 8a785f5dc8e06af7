/*
 * Extends the standard LinkLabel directly, not a shared base class, and adds only the SyoriInfo
 * description string.
 */
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data.SqlClient;
using System.Linq.Expressions;


namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    /// <summary>
    /// SyoriInfo starts as an empty string to match DefaultValue(""), so the designer serializes it
    /// only when it is changed.
    /// </summary>
    public class LinkLabelEx : LinkLabel
    {
        //---------変数宣言開始---------
        private string _syoriInfo;	//処理説明

        //---------変数宣言終了---------

        public LinkLabelEx()
        {
            //---------プロパティ初期値セット開始---------
            _syoriInfo = "";
            //---------プロパティ初期値セット終了---------
        }


        //---------プロパティ開始---------
        [Browsable(true)]
        [DefaultValue("")]
        [Description("処理の説明を設定します。メニュー下部にこの文字列が表示されます。")]
        [Category("Extend - 初期化")]
        public string SyoriInfo
        {
            get
            {
                return _syoriInfo;
            }
            set
            {
                _syoriInfo = value;
            }
        }

        //---------プロパティ終了---------
    }
}
