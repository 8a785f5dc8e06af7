/*
 * Maps a print-mode code to its label. "0" is preview, "1" is print, and any other value, null
 * included, gives an empty string.
 */
namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>印刷モードクラス</remarks>
    public class PrintMode
    {
        /// <summary>
        /// プレビュー
        /// </summary>
        public const string preview = "0";

        /// <summary>
        /// 印刷
        /// </summary>
        public const string print = "1";

        /// <summary>
        /// コードから名称を取得
        /// </summary>
        /// <param name="printMode">印刷モード</param>
        /// <returns>名称</returns>
        public static string GetName(string printMode)
        {
            // The case labels refer to the lower-case constants, so the codes compared here are
            // exactly "0" and "1".
            switch (printMode)
            {
                case preview:
                    return "プレビュー";

                case print:
                    return "印刷";

                default:
                    return "";
            }
        }
    }
}
