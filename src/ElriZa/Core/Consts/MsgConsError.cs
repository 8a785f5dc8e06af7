namespace Norroto.ElriZa.Core.Consts
{
    ///===============================================================
    /// <summary>
    /// エラーメッセージの定義情報を管理するクラス
    /// </summary>
    ///===============================================================
    public class MsgConsError
    {
        /// <summary>対象データが存在しません。</summary>
        public const string NotFoundData = "対象データが存在しません。";

        /// <summary>指定されたファイルに読み取り可能なデータが存在しません。</summary>
        public const string NotFoundReadFileData = "指定されたファイルに読み取り可能なデータが存在しません。";
    }
}
