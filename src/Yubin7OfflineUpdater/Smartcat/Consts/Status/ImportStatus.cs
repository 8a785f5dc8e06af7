namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>取込結果クラス</remarks>
    public class ImportStatus
    {
        /// <summary>
        /// 警告
        /// </summary>
        /// <remarks></remarks>
        public const string ALERT = "0";

        /// <summary>
        /// 異常
        /// </summary>
        /// <remarks></remarks>
        public const string ERR = "1";

        /// <summary>
        /// 正常
        /// </summary>
        /// <remarks></remarks>
        public const string NOMAL = "2";

        /// <summary>
        /// 要確認
        /// </summary>
        /// <remarks></remarks>
        public const string CONFIRM = "3";

        /// <summary>
        /// コードから名称を取得
        /// </summary>
        /// <param name="importStatus">取込結果区分</param>
        /// <returns>取込結果区分</returns>
        public static string GetName(string importStatus)
        {
            // The codes run "0" alert, "1" error, "2" normal, "3" needs checking, so the numeric
            // order is not a severity order. Unknown codes get an empty label.
            switch (importStatus)
            {
                // Alert
                case ALERT:
                    return "警告";

                case ERR:
                    return "異常(取込)";

                case NOMAL:
                    return "正常";

                case CONFIRM:
                    return "要確認";

                default:
                    return "";
            }
        }
    }
}
