/*
 * Converts values to display strings and back. Every NumericF overload turns its input into a
 * decimal and hands it to MyNumericF, which builds a composite format with thousands grouping and
 * the requested number of decimals; NumericUnF removes grouping and trailing fractional zeros. The
 * zip, date and time formatters insert separators into fixed-length digit strings and return any
 * other input unchanged, while the matching unformatters remove every separator character.
 * OriginalF fills @ placeholders from a template, and two search helpers normalize text or keep
 * only its digits.
 */
#nullable disable
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Norroto.ElriZa.Core.Utility
{
    public class SharedFormat
    {
        #region フォーマット

        #region 数値

        /// <summary>
        /// 数値項目をフォーマットする（int）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string NumericF(int src)
        {
            // Conversion to decimal is exact for int and long. A precision of 0 gives a whole
            // number with grouping, e.g. 1234567 becomes 1,234,567.
            return MyNumericF(new decimal(src), 0);
        }

        /// <summary>
        /// 数値項目をフォーマットする（long）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string NumericF(long src)
        {
            return MyNumericF(new decimal(src), 0);
        }

        /// <summary>
        /// 数値項目をフォーマットする（double）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string NumericF(double src)
        {
            // The double is converted through its string form and then parsed. Values such as NaN or
            // infinity make decimal.Parse throw.
            return MyNumericF(decimal.Parse(src.ToString(), NumberStyles.Float), 0);
        }

        /// <summary>
        /// 数値項目をフォーマットする（decimal）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string NumericF(decimal src)
        {
            return MyNumericF(src, 0);
        }

        /// <summary>
        /// 数値項目をフォーマットする（string＞数値変換できない場合は入力値を返す）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string NumericF(string src)
        {
            // Parsing follows the current culture. Text that does not parse, such as abc, comes
            // back exactly as given rather than raising an error.
            if (decimal.TryParse(src, out var data) == false)
                return src;

            return MyNumericF(data, 0);
        }

        /// <summary>
        /// 数値項目をフォーマットする（int）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <param name="flt">小数点以下桁数</param>
        /// <returns></returns>
        public static string NumericF(int src, int flt)
        {
            return MyNumericF(new decimal(src), flt);
        }

        /// <summary>
        /// 数値項目をフォーマットする（long）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <param name="flt">小数点以下桁数</param>
        /// <returns></returns>
        public static string NumericF(long src, int flt)
        {
            return MyNumericF(new decimal(src), flt);
        }

        /// <summary>
        /// 数値項目をフォーマットする（double）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <param name="flt">小数点以下桁数</param>
        /// <returns></returns>
        public static string NumericF(double src, int flt)
        {
            // The decimal is built from the double's string form, so it holds the digits that
            // string shows rather than the exact binary value.
            return MyNumericF(decimal.Parse(src.ToString()), flt);
        }

        /// <summary>
        /// 数値項目をフォーマットする（decimal）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <param name="flt">小数点以下桁数</param>
        /// <returns></returns>
        public static string NumericF(decimal src, int flt)
        {
            return MyNumericF(src, flt);
        }

        /// <summary>
        /// 数値項目をフォーマットする（string＞数値変換できない場合は入力値を返す）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <param name="flt">小数点以下桁数</param>
        /// <returns></returns>
        public static string NumericF(string src, int flt)
        {
            if (decimal.TryParse(src, out var data) == false)
                return src;

            return MyNumericF(data, flt);
        }

        /// <summary>
        /// 数値項目を未フォーマットする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string NumericUnF(string src)
        {
            src = src.Replace(",", "");
            if (src.Length == 0)
                return src;
            // Without a decimal point the text is returned as it is, which keeps integer zeros:
            // 1,200 becomes 1200 rather than losing its zeros to the trim below.
            if (src.IndexOf(".") == -1)
                return src;

            // .0に対応するため、末尾の0を取り除き、残った.も取り除く
            src = src.TrimEnd('0');
            // After trimming, a lone trailing point is removed: 12.000 becomes 12. and then 12,
            // while 1,234.500 ends as 1234.5.
            if (string.CompareOrdinal(src.Substring(src.Length - 1, 1), ".") == 0)
                src = src.Replace(".", "");

            return src;
        }

        /// <summary>
        /// 数値項目をフォーマットする（内部）
        /// </summary>
        /// <param name="src">対象値</param>
        /// <param name="flt">小数点以下桁数</param>
        /// <returns></returns>
        private static string MyNumericF(decimal src, int flt)
        {
            // For flt 2 the format is {0:#,##0.00}, so 1234.5 prints as 1,234.50. For flt 0 or
            // below, no decimal part is added and the value is rounded to a whole number, e.g.
            // 1234.56 prints as 1,235.
            var fstyle = new StringBuilder();
            fstyle.Append("{0:#,##0");
            if (flt > 0) fstyle.Append(".").Append("".PadLeft(flt, '0'));
            fstyle.Append("}");

            // string.Format uses the current culture, so the grouping and decimal characters
            // follow the machine's settings.
            return string.Format(fstyle.ToString(), src);
        }

        #endregion

        #region Zip

        /// <summary>
        /// Zipコードをフォーマットする
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string ZipF(string src)
        {
            // Only a seven-character string that passes SharedCheck.IsNumber is split after three
            // characters, e.g. 1234567 becomes 123-4567.
            if (src.Length != 7 || SharedCheck.IsNumber(src) == false)
                return src;

            return src.Substring(0, 3) + "-" + src.Substring(3);
        }

        /// <summary>
        /// Zipコードを未フォーマットする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string ZipUnF(string src)
        {
            // Removes every hyphen, not only the one ZipF inserts.
            return src.Replace("-", "");
        }

        #endregion

        #region Date

        /// <summary>
        /// 年月日をフォーマットする
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string DateYmdF(string src)
        {
            // Checks only length and digits, not whether the result is a real date: 12345678
            // becomes 1234/56/78.
            if (src.Length != 8 || SharedCheck.IsNumber(src) == false)
                return src;

            return src.Substring(0, 4) + "/" + src.Substring(4, 2) + "/" + src.Substring(6, 2);
        }

        /// <summary>
        /// 年月日を未フォーマットする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string DateYmdUnF(string src)
        {
            return src.Replace("/", "");
        }

        /// <summary>
        /// 年月をフォーマットする
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string DateYmF(string src)
        {
            // Six digits are split as four and two, e.g. 123456 becomes 1234/56.
            if (src.Length != 6 || SharedCheck.IsNumber(src) == false)
                return src;

            return src.Substring(0, 4) + "/" + src.Substring(4, 2);
        }

        /// <summary>
        /// 年月を未フォーマットする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string DateYmUnF(string src)
        {
            return src.Replace("/", "");
        }

        /// <summary>
        /// 短年月日をフォーマットする
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string DateSYmdF(string src)
        {
            // Also takes six digits but splits them two, two, two, e.g. 123456 becomes 12/34/56.
            // The same input fits DateYmF, so the caller decides which reading applies.
            if (src.Length != 6 || SharedCheck.IsNumber(src) == false)
                return src;

            return src.Substring(0, 2) + "/" + src.Substring(2, 2) + "/" + src.Substring(4, 2);
        }

        /// <summary>
        /// 短年月日を未フォーマットする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string DateSYmdUnF(string src)
        {
            return src.Replace("/", "");
        }

        /// <summary>
        /// 月日をフォーマットする
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string DateMdF(string src)
        {
            // Four digits become two and two, e.g. 1234 becomes 12/34.
            if (src.Length != 4 || SharedCheck.IsNumber(src) == false)
                return src;

            return src.Substring(0, 2) + "/" + src.Substring(2, 2);
        }

        /// <summary>
        /// 月日を未フォーマットする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string DateMdUnF(string src)
        {
            return src.Replace("/", "");
        }

        #endregion

        #region Time

        /// <summary>
        /// 時分秒をフォーマットする
        /// </summary>
        /// <param name="src">対象値</param>
        /// <returns></returns>
        public static string TimeHmsF(string src)
        {
            // Six digits become two, two, two joined by colons, e.g. 123456 becomes 12:34:56;
            // hour, minute and second ranges are not checked.
            if (src.Length != 6 || SharedCheck.IsNumber(src) == false)
                return src;

            return src.Substring(0, 2) + ":" + src.Substring(2, 2) + ":" + src.Substring(4, 2);
        }

        /// <summary>
        /// 時分秒を未フォーマットする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string TimeHmsUnF(string src)
        {
            return src.Replace(":", "");
        }

        #endregion

        /// <summary>
        /// 任意の文字を使用した書式
        /// </summary>
        /// <param name="src">対象値</param>
        /// <param name="fstyle">書式フォーマット</param>
        /// <returns></returns>
        public static string OriginalF(string src, string fstyle)
        {
            //オリジナルフォーマットに＠文字が含まれていなければ何もしない
            if (fstyle.IndexOf("@") == -1)
                return src;

            //引数srcの文字数と＠文字数に相違があれば何もしない
            if (fstyle.Length - fstyle.Replace("@", "").Length != src.Length)
                return src;

            // Each @ in the template takes the next character of src, and every other template
            // character is copied as is; e.g. src 1234567 with @@@-@@@@ gives 123-4567. The count
            // check above ensures srcNum never runs past the end of src.
            var srcNum = 0;
            var ret = new StringBuilder();
            for (var i = 0; i <= fstyle.Length - 1; i++)
                if (string.CompareOrdinal(fstyle.Substring(i, 1), "@") == 0)
                {
                    ret.Append(src.Substring(srcNum, 1));
                    srcNum = srcNum + 1;
                }
                else
                {
                    ret.Append(fstyle.Substring(i, 1));
                }

            return ret.ToString();
        }

        #endregion

        /// <summary>
        /// 検索用フォーマット（カタカナ半角変換＋小文字→大文字＋スペースの削除＋ハイフンの統一）
        /// </summary>
        /// <param name="value">対象文字列</param>
        public static string SearchFormatString(string value)
        {
            // Hiragana is turned into katakana first and wide characters are narrowed next. The
            // half-width prolonged sound mark produced by narrowing is then caught by the hyphen
            // replacements, and upper-casing and space removal also apply to the narrowed text.
            return Strings.StrConv(
                       Strings.StrConv(value, VbStrConv.Katakana, 0),
                       VbStrConv.Narrow, 0)
                   .ToUpper()
                   .Replace(" ", "")
                   .Replace("ｰ", "-")
                   .Replace("―", "-")
                   .Replace("‐", "-");
        }

        /// <summary>
        /// 検索用フォーマット数値用（数字のみ取り出し）
        /// </summary>
        /// <param name="value">対象文字列</param>
        public static string SearchFormatNumber(string value)
        {
            var strResult = new StringBuilder();
            var chr = value.ToCharArray();
            // Keeps, in order, each character matching the Like pattern #, which stands for a
            // single digit: 12-34 ab5 gives 12345.
            for (var i = 0; i <= chr.Count() - 1; i++)
                if (LikeOperator.LikeString(chr[i].ToString(), "#", CompareMethod.Binary))
                    strResult.Append(chr[i]);

            return strResult.ToString();
        }
    }
}
