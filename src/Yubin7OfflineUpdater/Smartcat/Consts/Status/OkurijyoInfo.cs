namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>送り状クラス</remarks>
    public class OkurijyoInfo
    {
        /// <summary>
        /// 送り状番号有効日数
        /// </summary>
        public const int OKURIJYO_NO_YUKOU_DAYS = 100;

        /// <summary>
        /// 送り状代引きの最大金額
        /// </summary>
        public const int OKURIJYO_COLLECT_MAX_MONEY = 300000;

        /// <summary>
        /// コレクトのメール便
        /// </summary>
        public const int OKURIJYO_COMPACT_COLLECT_MAX_MONEY = 30000;

        /// <summary>
        /// 送り状の再発行予想
        /// </summary>
        public const string OKURIJYO_SAIHAKKO = "[再]";

        /// <summary>
        /// 品種サイズの文字数チェック用文字列
        /// </summary>
        public const string B2_SHOHINSIZE = "**";
    }
}
