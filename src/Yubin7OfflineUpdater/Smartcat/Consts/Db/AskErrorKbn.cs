namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Db
{
    /// <remarks>与信エラー区分クラス</remarks>
    public class AskErrorKbn
    {
        /// <summary>
        /// 与信・API成功
        /// </summary>
        public const string API_OK = "1";

        /// <summary>
        /// 与信・API拒否
        /// </summary>
        public const string API_NG = "2";

        /// <summary>
        /// 与信・API異常終了
        /// </summary>
        public const string API_ERR = "3";


        /// <summary>
        /// 与信登録
        /// </summary>
        public const string YOSIN_TOROKU = "1";

        /// <summary>
        /// 与信取消
        /// </summary>
        public const string YOSIN_TORIKESI = "2";

        /// <summary>
        /// 出荷登録
        /// </summary>
        public const string SHUKA_TOROKU = "3";

        /// <summary>
        /// コードから名称を取得
        /// </summary>
        /// <param name="askErrorKbn">与信エラー区分</param>
        /// <returns>与信エラー区分</returns>
        public static string GetName(string askErrorKbn)
        {
            // API_OK, API_NG and API_ERR use the same values "1" to "3" as these codes. A value
            // passed here is always read as a process kind, never as an API result.
            switch (askErrorKbn)
            {
                case YOSIN_TOROKU:
                    return "与信登録";

                case YOSIN_TORIKESI:
                    return "与信取消";

                case SHUKA_TOROKU:
                    return "出荷登録";

                default:
                    return "";
            }
        }
    }
}
