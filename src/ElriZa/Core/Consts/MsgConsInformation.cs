namespace Norroto.ElriZa.Core.Consts
{
    ///===============================================================
    /// <summary>
    /// インフォメーションメッセージの定義情報を管理するクラス
    /// </summary>
    ///===============================================================
    public class MsgConsInformation
    {
        /// <summary>処理が正常に完了しました。</summary>
        public const string ExcuteComp = "処理が正常に完了しました。";

        /// <summary>印刷処理が完了しました。</summary>
        public const string PrintComp = "印刷処理が完了しました。";
    }
}
