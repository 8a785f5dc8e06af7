namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>納品書クラス</remarks>
    public class NohinsyoInfo
    {
        /// <summary>
        /// パディブ文字列
        /// </summary>
        public const string STR_PAD_MUKOU_KINGAKU = "***********";

        /// <summary>
        /// 表示数
        /// </summary>
        public const int NOHINSYO_DISP_NUM = 12;
    }
}
