using System.Drawing;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Entity;

namespace Norroto.ElriZa.Core.Forms
{
    ///<summary>
    ///PictureBoxExBase
    ///  PictureBoxに機能追加するUserControlです。
    ///</summary>
    ///<remarks>
    ///【機能名】
    ///  PictureBoxExBase
    ///  PictureBoxに機能追加するUserControlです。
    ///
    ///
    ///【基底クラス】
    ///  System.Windows.Forms.PictureBox
    ///</remarks>
    [ToolboxBitmap(typeof(PictureBox))]
    public class PictureBoxExBase : PictureBox
    {
        //サンプル用コンポーネント
        public PictureBoxExBase()
            : base()
        {

        }
    }
}
