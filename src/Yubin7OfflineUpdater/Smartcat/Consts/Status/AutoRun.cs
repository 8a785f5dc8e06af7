namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>自動取込関連クラス</remarks>
    public class AutoRun
    {

        /// <summary>
        /// ファイル名チェック
        /// </summary>
        /// <remarks></remarks>
        public const string FILECHK_FILENAME = "1";

        /// <summary>
        /// Byte数チェック
        /// </summary>
        /// <remarks></remarks>
        public const string FILECHK_BYTE = "2";

        /// <summary>
        /// 取込ﾄﾘｶﾞﾌｧｲﾙ
        /// </summary>
        /// <remarks></remarks>
        public const string FILECHK_TRIGGER = "3";

        /// <summary>
        /// 対象ファイル
        /// </summary>
        public const string IMPUNIT_FILE = "1";

        /// <summary>
        /// 対象フォルダ
        /// </summary>
        public const string IMPUNIT_FOLDER = "2";

        /// <summary>
        /// 警告発生時取込方法：取込
        /// </summary>
        public const string WARNING_IMPORT = "1";

        /// <summary>
        /// 警告発生時取込方法：取込スキップ
        /// </summary>
        public const string WARNING_SKIP = "0";
    }
}
