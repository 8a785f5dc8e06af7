namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>伝票プリンター印刷環境クラス</remarks>
    public class PrintSettingInfo
    {
        /// <summary>
        /// 発払いの名称
        /// </summary>
        public const string YosiNameHatu = "発払い";

        /// <summary>
        /// コレクトの名称
        /// </summary>
        public const string YosiNameCollect = "コレクト";

        /// <summary>
        /// 給紙の名称：連続ロール
        /// </summary>
        public const string KyusiNameRenzokuRoll = "連続ロール";

        /// <summary>
        /// 給紙の名称：標準
        /// </summary>
        public const string KyusiNameNormal = "標準";

        /// <summary>
        /// サーマルプリントの変更先
        /// </summary>
        public const string UseThermalPrintOkabe = "Okabe";

        /// <summary>
        /// サーマルプリントの変更先
        /// </summary>
        public const string UseThermalPrintSato = "SATO";
    }
}
