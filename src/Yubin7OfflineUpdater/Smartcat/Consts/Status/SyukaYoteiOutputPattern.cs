namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>出荷予定出力（伝送）画面・BCAT出荷予定出力画面クラス</remarks>
    public class SyukaYoteiOutputPattern
    {
        /// <summary>
        /// 全データの取り込み
        /// </summary>
        public const int EXPORT_ALL = 0;

        /// <summary>
        /// 出荷日全データの取り込み
        /// </summary>
        public const int EXPORT_ALL_SYUKA_DATE = 1;

        /// <summary>
        /// 出荷日指定で取込
        /// </summary>
        public const int EXPORT_SYUKA_DATE = 2;

        /// <summary>
        /// LOG_SEQ指定で取込
        /// </summary>
        public const int EXPORT_LOG = 3;
    }
}
