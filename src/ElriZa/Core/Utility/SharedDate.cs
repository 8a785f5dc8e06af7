#nullable disable
using System;
using Microsoft.VisualBasic;

namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// Date strings are expected as "yyyyMMdd" or "yyyy/MM/dd". Slashes are removed before parsing,
    /// so the output format follows the input's length.
    /// </summary>
    public class SharedDate
    {
        #region 付加処理

        /// <summary>
        /// 文字日付を日付型へ変換する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <returns></returns>
        public static DateTime ConvertDate(string source)
        {
            // After the slashes are removed, at least eight digits must remain. Shorter input
            // makes Substring throw, and non-digits make Convert throw. An invalid month or day
            // makes the DateTime constructor throw.
            source = source.Replace("/", "");

            var yy = Convert.ToInt32(source.Substring(0, 4));
            var mm = Convert.ToInt32(source.Substring(4, 2));
            var dd = Convert.ToInt32(source.Substring(6, 2));
            return new DateTime(yy, mm, dd);
        }

        /// <summary>
        /// 指定した日付フォーマットの文字列（yyyyMMdd or yyyy/MM/dd）から指定した日数を計算する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <param name="days">計算する日数</param>
        /// <returns></returns>
        public static string AddDay(string source, int days)
        {
            return AddDates(source, days, tdate => tdate.AddDays(days));
        }

        /// <summary>
        /// 指定した日付フォーマットの文字列（yyyyMMdd or yyyy/MM/dd）から指定した月数を計算する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <param name="months">計算する月数</param>
        /// <returns></returns>
        public static string AddMonths(string source, int months)
        {
            return AddDates(source, months, tdate => tdate.AddMonths(months));
        }

        /// <summary>
        /// 指定した日付フォーマットの文字列（yyyyMMdd or yyyy/MM/dd）から指定した年数を計算する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <param name="years">計算する年数</param>
        /// <returns></returns>
        public static string AddYears(string source, int years)
        {
            return AddDates(source, years, tdate => tdate.AddYears(years));
        }

        /// <summary>
        /// 指定した日付フォーマットの文字列（yyyyMMdd or yyyy/MM/dd）を指定した計算処理で計算する
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dates"></param>
        /// <param name="fcAdd"></param>
        /// <returns></returns>
        protected internal static string AddDates(string source, int dates, Func<DateTime, DateTime> fcAdd)
        {
            var tdate = ConvertDate(source);
            tdate = fcAdd(tdate);
            // The output keeps the source's style. An 8-character source gives "yyyyMMdd" and any
            // other length gives "yyyy/MM/dd".
            return FormatDate(source, tdate);
        }

        /// <summary>
        /// 文字列日付をフォーマットする
        /// </summary>
        /// <param name="charDate">変換元文字列</param>
        /// <param name="target">変換対象</param>
        /// <returns></returns>
        protected internal static string FormatDate(string charDate, DateTime target)
        {
            //日付(文字列)が文字数が８文字の場合
            if (charDate.Length == 8) return target.ToString("yyyyMMdd");

            return target.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// 文字列日付から月末日の数値を取得する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <returns></returns>
        public static int GetLastDayNumber(string source)
        {
            var tDate = ConvertLastDate(source);
            return tDate.Day;
        }

        /// <summary>
        /// 文字列日付から月末文字列を取得する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <returns></returns>
        public static string GetLastDayChar(string source)
        {
            var tDate = ConvertLastDate(source);
            return tDate.Day.ToString("00");
        }

        /// <summary>
        /// 文字列日付から末日付オブジェクトを取得する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <returns></returns>
        public static DateTime ConvertLastDate(string source)
        {
            var work = source;
            // A year-month value gets day 01 appended. For example, "202002" becomes "20200201"
            // and "2020/02" becomes "2020/02/01".
            if (source.Length == 6) work = work + "01";
            if (source.Length == 7) work = work + "/01";
            var tDate = ConvertDate(work);
            // Moving to the first of the next month and subtracting one day gives the month end.
            // For example, 2020-02-01 becomes 2020-03-01 and then 2020-02-29.
            var tDateMonth = tDate.AddDays(1 - tDate.Day).AddMonths(1);
            return tDateMonth.AddDays(-1);
        }

        /// <summary>
        /// 文字列日付から末日付文字列を取得する
        /// </summary>
        /// <param name="source">変換元文字列</param>
        /// <returns></returns>
        public static string ConvertLastFormatDate(string source)
        {
            var tDate = ConvertLastDate(source);
            if (source.Contains("/")) return tDate.ToString("yyyy/MM/dd");
            return tDate.ToString("yyyyMMdd");
        }

        #endregion
    }
}
