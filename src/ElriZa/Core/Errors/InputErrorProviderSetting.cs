/*
 * Holds per-form, designer-editable choices for the error icon: its padding from the control and
 * its alignment. Both values are nullable, and the constructor leaves them null, meaning no value
 * has been picked; this class applies neither one itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Errors
{
/// <summary>
/// エラープロバイダの設定クラス
/// エラープロバイダの設定を行うコンポーネントです。
/// このクラスはフォーム単位で使用されます。
/// </summary>
///--------------------------------------------------
[TypeConverter(typeof(ExpandableObjectConverter))]
public class InputErrorProviderSetting
{
    /// <summary>
    /// メンバー変数
    /// </summary>
    private int? _iconPadding;
    private ErrorIconAlignment? _iconAlignment;

    /// <summary>
    /// コンストラクタ
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public InputErrorProviderSetting()
    {
        _iconPadding = null;
        _iconAlignment = null;
    }

    /// <summary>
    /// プロパティ群
    /// 設定内容の参照／代入を行います。
    /// </summary>
    ///--------------------------------------------------
    [Browsable(true), DefaultValue(typeof(int?), "Nothing"), Description("標準でエラーアイコンを表示するコントロールとの間隔を指定します。"), Category("Extend - 表示")]
    public int? IconPadding { get { return _iconPadding; } set { _iconPadding = value; } }

    /// <summary>
    /// ErrorIconAlignment is the Windows Forms enum for where the icon sits next to its control.
    /// </summary>
    [Browsable(true), DefaultValue(typeof(ErrorIconAlignment?), "Nothing"), Description("標準でエラーアイコンの配置される位置を指定します。"), Category("Extend - 表示")]
    public ErrorIconAlignment? IconAlignment { get { return _iconAlignment; } set { _iconAlignment = value; } }
}
}
