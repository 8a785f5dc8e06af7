/*
 * Defines the print-condition codes "0" to "5" for the shipping-label print screen and turns each
 * into the label shown to users. Any other value gives an empty string.
 */
namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>伝票印刷（送り状）画面クラス</remarks>
    public class PrintCondition
    {

        /// <summary>
        /// 未発行
        /// </summary>
        public const string MIHAKO = "0";

        /// <summary>
        /// 再印刷（履歴選択）
        /// </summary>
        public const string REPRINT_RIREKI = "1";

        /// <summary>
        /// 再印刷（条件指定）
        /// </summary>
        public const string REPRINT_INPUT = "2";

        /// <summary>
        /// 追加・買い足し発行
        /// </summary>
        public const string ADD_PRINT = "3";

        /// <summary>
        /// 個別印刷（マスタ）
        /// </summary>
        public const string KOBETU_PRINT = "4";

        /// <summary>
        /// 個別印刷（データ取込）
        /// </summary>
        public const string KOBETU_NEW_PRINT = "5";

        /// <summary>
        /// 印刷条件完全一致区分
        /// </summary>
        /// <param name="printConditon"></param>
        /// <returns></returns>
        public static string GetName(string printConditon)
        {
            // Each constant maps to exactly one label. For example, "3" (ADD_PRINT) gives the
            // additional-issue text, while "9" or null falls through to the default.
            switch (printConditon)
            {
                case MIHAKO:
                    return "新規発行";

                case REPRINT_RIREKI:
                    return "印刷履歴より選択して再印刷";

                case REPRINT_INPUT:
                    return "詳細条件を指定して再印刷";

                case ADD_PRINT:
                    return "追加発行";

                // The two individual-print codes differ only in where the rows come from: master
                // data for "4" and imported data for "5". The text in parentheses keeps the two
                // labels apart.
                case KOBETU_PRINT:
                    return "個別発行（マスタ）";

                case KOBETU_NEW_PRINT:
                    return "個別発行（データ取込）";

                default:
                    return "";
            }
        }
    }
}
