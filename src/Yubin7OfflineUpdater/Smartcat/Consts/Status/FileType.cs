namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>取込ファイルタイプクラス</remarks>
    public class FileType
    {
        /// <summary>
        /// CSV
        /// </summary>
        public const string FileTypeCsv = "0";

        /// <summary>
        /// 固定長
        /// </summary>
        public const string FlgTypeFix = "1";

        /// <summary>
        /// Excel
        /// </summary>
        public const string FlgTypeXls = "2";
    }
}
