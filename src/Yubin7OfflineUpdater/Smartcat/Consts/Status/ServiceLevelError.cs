namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>サービスレベルエラークラス</remarks>
    public class ServicelevelError
    {
        /// <summary>
        /// 時間指定を行わない特別サービスです。
        /// </summary>
        public const string timeSitei_Huka = "9999";
    }
}
