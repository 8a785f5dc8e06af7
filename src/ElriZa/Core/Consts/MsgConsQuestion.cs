namespace Norroto.ElriZa.Core.Consts
{
    ///===============================================================
    /// <summary>
    /// クエスチョンメッセージの定義情報を管理するクラス
    /// </summary>
    ///===============================================================
    public class MsgConsQuestion
    {
        /// <summary>処理を開始します。実行してもよろしいですか？</summary>
        public const string Excute = "処理を開始します。\r\n実行してもよろしいですか？";

        /// <summary>新規登録を行います。実行してもよろしいですか？</summary>
        public const string DataAddNew = "新規登録を行います。\r\n実行してもよろしいですか？";

        /// <summary>更新を行います。実行してもよろしいですか？</summary>
        public const string DataUpdate = "更新を行います。\r\n実行してもよろしいですか？";

        /// <summary>削除を行います。実行してもよろしいですか？</summary>
        public const string DataDelete = "削除を行います。\r\n実行してもよろしいですか？";

        /// <summary>印刷を開始します。実行してもよろしいですか？</summary>
        public const string Print = "印刷を開始します。\r\n実行してもよろしいですか？";

        /// <summary>指定されたファイルは既に存在します。上書きしてもよろしいですか？</summary>
        public const string FileWrite = "指定されたファイルは既に存在します。\r\n上書きしてもよろしいですか？";
    }
}
