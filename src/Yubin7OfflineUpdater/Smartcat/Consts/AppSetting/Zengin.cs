namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.AppSetting
{
    /// <remarks>全銀伝送関連クラス</remarks>
    public class Zengin
    {
        /// <summary>
        /// 処理区分（照会）
        /// </summary>
        public const string SYORI_KBN_SYOTEI = "0";

        /// <summary>
        /// 全銀伝送exe名
        /// </summary>
        public const string EXE_NAME = "ZTPAGTSH.EXE";

        /// <summary>
        /// エラーコードファイル
        /// </summary>
        public const string ERR_FILE_NAME = "Errinfo.TXT";

        /// <summary>
        /// ステータスファイル
        /// </summary>
        public const string STAT_FILE_NAME = "ZTPAGTRC.TXT";

        /// <summary>
        /// 環境設定ファイル
        /// </summary>
        public const string SETTING_FILE_NAME = "Zengin.xml";

        /// <summary>
        /// レジストリキー名
        /// </summary>
        public const string REG_KEY_NAME = "SOFTWARE\\CJS\\ZGTCP";

        /// <summary>
        /// レジストリの値名
        /// </summary>
        public const string REG_VAL_NAME = "SystemInstallPath";
    }
}
