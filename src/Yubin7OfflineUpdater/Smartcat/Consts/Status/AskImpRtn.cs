/*
 * Converts a payment-service import-result code into a display label. "0", "1" and "2" each get a
 * label, and every other value, null included, gets an empty string.
 */
using System;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>あんしん決済取込結果クラス</remarks>
    public class AskImpRtn
    {

        /// <summary>
        /// 正常
        /// </summary>
        /// <remarks></remarks>
        public const string ASK_IMP_NOMAL = "0";

        /// <summary>
        /// 異常
        /// </summary>
        /// <remarks></remarks>
        public const string ASK_IMP_ERR = "1";


        /// <summary>
        /// 0Byteファイル
        /// </summary>
        /// <remarks></remarks>
        public const string ASK_IMP_Z = "2";

        /// <summary>
        /// コードから名称を取得
        /// </summary>
        /// <param name="importStatus">取込結果区分</param>
        /// <returns>名称</returns>
        public static String GetName(string importStatus)
        {
            switch (importStatus)
            {
                case ASK_IMP_NOMAL:
                    return "正常";

                // Code "1" (ASK_IMP_ERR) shows the zero-byte-file text and code "2" (ASK_IMP_Z)
                // shows the error text, as the inline notes state. Callers that compare the shown
                // label must expect this pairing, not the one the constant summaries suggest.
                case ASK_IMP_ERR:
                    return "0バイトファイル";   //あんしんIMPのERRは0Byteファイルと同じ

                case ASK_IMP_Z:
                    return "エラー";            //あんしんIMPのZは異常終了と同じ

                default:
                    return "";
            }
        }
    }
}
