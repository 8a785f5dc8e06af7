namespace Norroto.ElriZa.Core.Consts
{
    ///===============================================================
    /// <summary>
    /// ワーニングメッセージの定義情報を管理するクラス
    /// </summary>
    ///===============================================================
    public class MsgConsWarning
    {
        /// <summary>既に指定されたファイルは存在します。上書きしますか？</summary>
        public const string FileOverWrite = "指定されたファイルは既に存在します。\r\n上書きしますか？";
    }
}
