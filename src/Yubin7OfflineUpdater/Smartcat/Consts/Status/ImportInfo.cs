namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>取込クラス</remarks>
    public class ImportInfo
    {
        /// <summary>
        /// 改行コード
        /// </summary>
        public const string WORK_NEW_LINE_MARK = "<BR>";
    }
}
