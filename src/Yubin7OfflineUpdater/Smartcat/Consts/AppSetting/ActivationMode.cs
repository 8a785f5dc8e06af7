/*
 * Maps an activation mode code to its display labels. "SP" gets a short label and a long label.
 * Every other value, including the empty NORMAL code, null or an unknown code, gets an empty
 * string.
 */
namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.AppSetting
{
    /// <remarks>アクティベーション起動モード区分クラス</remarks>
    public class ActivationMode
    {
        /// <summary>
        /// SPのみ版
        /// </summary>
        public const string SP_ONRY = "SP";

        /// <summary>
        /// 通常版
        /// </summary>
        public const string NORMAL = "";


        /// <summary>
        /// コードから名称を取得
        /// </summary>
        /// <param name="_activationMode">コード値</param>
        /// <returns>名称</returns>
        public static string GetName(string _activationMode)
        {
            // Matching is exact and case-sensitive, so "sp" or " SP" falls to the default branch
            // and yields an empty name.
            switch (_activationMode)
            {

                // SPのみ版
                case SP_ONRY:
                    return "ＳＰ専用";

                //通常版
                default:
                    return "";
            }
        }



        /// <summary>
        /// コードから名称を取得
        /// </summary>
        /// <param name="_activationMode">コード値</param>
        /// <returns>名称</returns>
        public static string GetFullName(string _activationMode)
        {
            // Takes the same codes as GetName but returns the long form of the SP label.
            switch (_activationMode)
            {

                // SPのみ版
                case SP_ONRY:
                    return "セキュリティパッケージ専用";

                //通常版
                default:
                    return "";
            }
        }


    }
}
