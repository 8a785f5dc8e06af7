/*
 * Turns an error-origin code into its display name. "1" and "2" each get a fixed label, and any
 * other value gets an empty string.
 */
namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Db
{
    /// <remarks>与信エラー発生元区分クラス</remarks>
    public class AskErrorHasseimoto
    {
        /// <summary>
        /// スマートCat
        /// </summary>
        public const string ERR_MOTO_SC = "1";

        /// <summary>
        /// あんしん決済
        /// </summary>
        public const string ERR_MOTO_ASK = "2";

        /// <summary>
        /// コードから名称を取得
        /// </summary>
        /// <param name="askErrorKbn">発生元区分</param>
        /// <returns>発生元区分</returns>
        public static string GetName(string askErrorKbn)
        {
            // A switch on a null string matches no case, so null reaches the default branch and
            // does not throw.
            switch (askErrorKbn)
            {
                case ERR_MOTO_SC:
                    return "スマートＣａｔ";

                case ERR_MOTO_ASK:
                    return "あんしん決済";

                default:
                    return "";
            }
        }
    }
}
