using System.Windows.Forms.Design;

namespace Norroto.ElriZa.Core.Designer
{
    /// <summary>
    /// TextBoxExBase のデザイナ（デザイン時のみ使用）
    /// </summary>
    public class TextBoxExBaseDesigner : ControlDesigner
    {
    }
}
