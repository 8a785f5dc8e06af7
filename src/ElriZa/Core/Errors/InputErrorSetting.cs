/*
 * Holds per-control settings for the automatic error check: a ControlErrorCheckMode for how it
 * runs, and three flags that ask for the check to run even when the control is hidden, disabled or
 * read-only. The object expands in the designer property grid so each setting can be edited in
 * place.
 */
using System.ComponentModel;
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.Errors
{
/// <summary>
/// エラーチェックの設定クラス
/// エラーチェックの設定を行うコンポーネントです。
/// このクラスはコントロール単位で使用されます。
/// </summary>
///--------------------------------------------------
[TypeConverter(typeof(ExpandableObjectConverter))]
public class InputErrorSetting
{
    /// <summary>
    /// メンバー変数
    /// </summary>
    private ControlErrorCheckMode _runErrorCheck;
    private bool _isErrorCheckForHide;
    private bool _isErrorCheckForDisabled;
    private bool _isErrorCheckForReadOnly;

    /// <summary>
    /// コンストラクタ
    /// 初期化を行います。
    /// </summary>
    ///--------------------------------------------------
    public InputErrorSetting()
    {
        // These starting values must match the DefaultValue attributes below, AllCheck and false,
        // so that an unchanged setting is treated as the default.
        _runErrorCheck = ControlErrorCheckMode.AllCheck;
        _isErrorCheckForHide = false;
        _isErrorCheckForDisabled = false;
        _isErrorCheckForReadOnly = false;
    }

    /// <summary>
    /// プロパティ群
    /// 各設定内容の参照／代入を行います。
    /// </summary>
    ///--------------------------------------------------
    [Browsable(true), DefaultValue(typeof(ControlErrorCheckMode), "AllCheck"), Description("自動エラーチェックの実行モードを設定してください。また、自動エラーチェックを実行しないことも可能です"), Category("Extend - エラーチェック")]
    public ControlErrorCheckMode RunErrorCheck { get { return _runErrorCheck; } set { _runErrorCheck = value; } }

    /// <summary>
    /// Each flag covers one control state and is set on its own; all three start false.
    /// </summary>
    [Browsable(true), DefaultValue(false), Description("[ Visible=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください"), Category("Extend - エラーチェック")]
    public bool IsErrorCheckForHide { get { return _isErrorCheckForHide; } set { _isErrorCheckForHide = value; } }

    [Browsable(true), DefaultValue(false), Description("[ Enabled=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください"), Category("Extend - エラーチェック")]
    public bool IsErrorCheckForDisabled { get { return _isErrorCheckForDisabled; } set { _isErrorCheckForDisabled = value; } }

    [Browsable(true), DefaultValue(false), Description("[ ReadOnly=True ]の場合に自動エラーチェックを実行する場合はTrueを設定してください"), Category("Extend - エラーチェック")]
    public bool IsErrorCheckForReadOnly { get { return _isErrorCheckForReadOnly; } set { _isErrorCheckForReadOnly = value; } }
}
}
