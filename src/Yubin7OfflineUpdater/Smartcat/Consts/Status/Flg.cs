namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>フラグ区分クラス</remarks>
    public class Flg
    {
        /// <summary>
        /// フラグ「有」
        /// </summary>
        public const string FlgOn = "1";

        /// <summary>
        /// フラグ「無」
        /// </summary>
        public const string FlgOff = "0";

        /// <summary>
        /// コードから ON OFF を取得
        /// </summary>
        /// <param name="flg">フラグ</param>
        /// <returns>ONまたはOFF</returns>
        public static string GetNameONOFF(string flg)
        {
            // Only the exact strings "1" and "0" (FlgOn and FlgOff) map. Null, empty or any other
            // value gets an empty label.
            switch (flg)
            {
                // あり
                case "1":
                    return "ON";

                // なし
                case "0":
                    return "OFF";

                default:
                    return "";
            }
        }

        /// <summary>
        /// コードから あり なしを取得
        /// </summary>
        /// <param name="flg">フラグ</param>
        /// <returns>ありまたはなし</returns>
        public static string GetNameAriNasi(string flg)
        {
            // This uses the same "1"/"0" rule as GetNameONOFF; only the label text differs.
            switch (flg)
            {
                // あり
                case "1":
                    return "あり";

                // なし
                case "0":
                    return "なし";

                default:
                    return "";
            }
        }

        /// <summary>
        /// コードから可否を取得
        /// </summary>
        /// <param name="flg">フラグ</param>
        /// <returns>可または不可</returns>
        public static string GetNameKaFuka(string flg)
        {
            // This uses the same "1"/"0" rule; anything else gets an empty label.
            switch (flg)
            {
                // あり
                case "1":
                    return "可";

                // なし
                case "0":
                    return "不可";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Boolean値からフラグ区分の値を取得
        /// </summary>
        /// <param name="value">Booleam値</param>
        /// <returns>フラグ区分の値</returns>
        /// <remarks></remarks>
        public static string GetFlagValueByBoolean(bool value)
        {
            if (value)
                return Flg.FlgOn;
            else
                return Flg.FlgOff;
        }

        /// <summary>
        /// String値からフラグ区分の値を取得
        /// </summary>
        /// <param name="value">String値</param>
        /// <returns>フラグ区分の値</returns>
        /// <remarks></remarks>
        public static string GetFlagValueByString(string value)
        {
            // Anything that is not exactly "1" becomes "0", including null, empty and " 1". The
            // result is therefore always FlgOn or FlgOff.
            if (value == Flg.FlgOn)
                return Flg.FlgOn;
            else
                return Flg.FlgOff;
        }

        /// <summary>
        /// 指定したフラグがTrueかどうかを判定する。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsFlgOn(string value)
        {
            // Only the exact string "1" is true. Null, empty and every other value are false.
            if (value == Flg.FlgOn)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
