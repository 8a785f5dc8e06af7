namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>検索用フラグ区分クラス</remarks>
    public class KenpSchFlg
    {
        /// <summary>
        /// 検索用フラグ：「有」
        /// </summary>
        public const string FlgKenpOn = "1";

        /// <summary>
        /// 検索用フラグ：「無」
        /// </summary>
        public const string FlgKenpOff = "0";

        /// <summary>
        /// 検索用フラグ：すべて
        /// </summary>
        public const string FlgKenpAll = "9";

    }
}
