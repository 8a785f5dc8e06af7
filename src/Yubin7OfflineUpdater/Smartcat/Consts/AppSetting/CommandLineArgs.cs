namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.AppSetting
{
    /// <remarks>コマンド引数クラス</remarks>
    public class CommandLineArgs
    {
        /// <summary>
        /// 自動ログイン
        /// </summary>
        public const string AUTO_RUN = "AUTO";

        /// <summary>
        /// モード
        /// </summary>
        public const string MODE = "MODE";

        /// <summary>
        /// 会社コード
        /// </summary>
        public const string KAISHA_CD = "KAISHA_CD";

        /// <summary>
        /// 社員コード
        /// </summary>
        public const string SHAIN_CD = "SHAIN_CD";

        /// <summary>
        /// 端末ID
        /// </summary>
        public const string TERM_ID = "TERM_ID";

        /// <summary>
        /// バッチ処理
        /// </summary>
        public const string BATCH = "BATCH";

        /// <summary>
        /// エクスポート
        /// </summary>
        public const string EXPORT = "EXPORT";

        /// <summary>
        /// 出力先フォルダパス
        /// </summary>
        public const string DIR = "DIR";

        /// <summary>
        /// CSVファイル名
        /// </summary>
        public const string FILE = "FILE";

        /// <summary>
        /// 出荷日
        /// </summary>
        public const string SYUKA_DATE = "SYUKA_DATE";

        /// <summary>
        /// LOG_SEQ
        /// </summary>
        public const string LOG_SEQ = "LOG_SEQ";
        /// <summary>
        /// 出荷拠点コード
        /// </summary>
        public const string SYUKA_KYOTEN = "SYUKA_KYOTEN";
    }
}
