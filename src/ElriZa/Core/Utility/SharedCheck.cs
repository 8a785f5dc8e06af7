/*
 * Static predicates that validate input strings: integers and decimals with digit limits, dates in
 * several layouts, letter case, character width, phone and postal code formats, and file or
 * directory paths. Compact date forms get separators inserted and are passed to the separated-date
 * checks, and file paths are checked by shape first and then for existence on disk. No state is
 * shared; only the path checks test for null, and most other checks throw on it.
 */
using Microsoft.VisualBasic;
using System;
using System.Text.RegularExpressions;

namespace Norroto.ElriZa.Core.Utility
{
    public class SharedCheck
    {


        // 指定した文字が符号なし整数であるかを返す
        public static bool IsNumeric(string src)
        {
            return IsNumeric(src, false);
        }

        // 指定した文字が整数であるかを返す
        public static bool IsNumeric(string src, bool minus)
        {
            // 符号、整数以外のものは除外したもの
            if (minus == true)
            {
                if (Regex.IsMatch(src, "^-{0,1}[0-9]+$") == false)
                {
                    return false;
                }
            }
            else
            {
                if (Regex.IsMatch(src, "^[0-9]+$") == false)
                {
                    return false;
                }
            }

            // 符号を削除したもの
            src = src.Replace("-", "");

            // 最初の文字が0であり、最後ではない場合、符号やゼロ埋め、16進数などが混在するのを回避
            if (src.Length >= 2 && src.Substring(0, 1) == "0")
            {
                // Leading zeros are rejected once the sign is gone, so "007" and "-05" fail while
                // "0" and "-0" pass.
                return false;
            }

            // 整数
            return true;
        }

        // 指定した文字が整数であるかを返す(左と右の桁数インチェックあり)
        public static bool IsNumeric(string src, bool minus, int lnum, int rnum)
        {
            // 数値型の正規表現によるチェック
            bool flg = IsNumeric(src, minus);
            // Whole numbers take this branch whatever rnum is, and with rnum of zero or less any
            // input failing the integer check is rejected here; only a positive rnum lets a
            // decimal reach the pattern below. Example: "12" with lnum 2 passes, "123" with lnum 2
            // fails on digit count.
            if (rnum <= 0 || flg)
            {
                // 符号付き、整数以外のものは除外
                if (flg == false)
                {
                    return false;
                }

                // 符号を削除したもの
                src = src.Replace("-", "");

                // 左の桁数
                if (src.Length > lnum)
                {
                    return false;
                }

                // 最初の文字が0であり、最後ではない場合、符号やゼロ埋め、16進数などが混在するのを回避
                if (src.Length >= 2 && src.Substring(0, 1) == "0")
                {
                    return false;
                }

                // ここでtrueならば無問題
                return true;
            }

            // 正規表現によるチェック
            System.Text.StringBuilder patternBuilder = new System.Text.StringBuilder();
            patternBuilder.Append("^");
            if (minus)
            {
                patternBuilder.Append("-{0,1}");
            }
            patternBuilder.Append("[0-9]+\\.[0-9]+");
            patternBuilder.Append("$");
            // Both sides of the point need at least one digit. Example: "-12.345" with minus true,
            // lnum 2, rnum 2 matches, then fails on its three fraction digits; "-12.34" passes,
            // and "0.5" passes because a lone zero before the point is allowed.
            if (Regex.IsMatch(src, patternBuilder.ToString()) == false)
            {
                return false;
            }

            // 右の桁数
            if (src.Substring(src.IndexOf(".", 0) + 1).Length > rnum)
            {
                return false;
            }

            // 左の桁数
            string c = src.Substring(0, src.IndexOf(".", 0)).Replace("-", "");
            if (c.Length > lnum)
            {
                return false;
            }

            // 最初の文字が0であり、最後ではない場合、符号やゼロ埋め、16進数などが混在するのを回避
            if (c.Length >= 2 && c.Substring(0, 1) == "0")
            {
                return false;
            }

            // ここでtrueならば無問題
            return true;
        }




















        // 指定した文字が日付であるかを返す(YYYYMMDD)
        public static bool IsLongDateUf(string src)
        {
            // The slashes go in at index 6 first so that index 4 still falls between year and
            // month: "20240229" becomes "202402/29" and then "2024/02/29".
            if (src.Length != 8)
            {
                return false;
            }

            return IsLongDateF(src.Insert(6, "/").Insert(4, "/"));
        }


        // 指定した文字が日付であるかを返す(YYYYMM01)
        public static bool IsShortDateUf(string src)
        {
            return IsLongDateUf(src + "01");
        }


        // 指定した文字が日付であるかを返す(MMDD)
        public static bool IsMonthDateUf(string src)
        {
            if (src.Length != 4)
            {
                return false;
            }

            // "0229" becomes "02/29", which the month-day check accepts because it judges February
            // by a leap year.
            return IsMonthDateF(src.Insert(2, "/"));
        }

        // 指定した文字が日付であるかを返す(YYYY/MM/DD)
        public static bool IsLongDateF(string src)
        {
            return IsLongDateF(src, "/");
        }

        // 指定した文字が日付であるかを返す(YYYY/MM/01)
        public static bool IsShortDateF(string src)
        {
            return IsLongDateF(src + "/01", "/");
        }

        // 指定した文字が日付であるかを返す(MM/DD)
        public static bool IsMonthDateF(string src)
        {
            return IsMonthDateF(src, "/");
        }

        // 指定した文字を年/月/日(YYYY/MM/DD)としてチェック

        public static bool IsLongDateF(string src, string separate)
        {
            // A separator found in this list of regex metacharacters gets a backslash so the
            // pattern matches it literally; "/" and "-" are not in the list and pass through
            // unchanged.
            if (separate != "" && ".^$[]*+?|()".IndexOf(separate) > -1)
            {
                separate = "\\" + separate;
            }

            // 正規表現によるチェック
            System.Text.StringBuilder patternBuilder = new System.Text.StringBuilder();
            patternBuilder.Append("^");
            // 年 まずはこちらとの比較
            patternBuilder.Append("([0-9]{3}[0-9]|1000|2000|3000|4000|5000|6000|7000|8000|9000)").Append(separate);
            // 月 1月9月以下の先頭にはかならず0がつくことにして網羅
            patternBuilder.Append("(0[1-9]|10|11|12)").Append(separate);
            // 日
            patternBuilder.Append("(31|[123]0|[012][1-9])");
            patternBuilder.Append("$");
            // The pattern fixes only the shape: any four-digit year, month 01 to 12 and day 01 to
            // 31, so "2023/02/31" matches here and is rejected by Information.IsDate below, which
            // checks the real calendar.
            if (Regex.IsMatch(src, patternBuilder.ToString()) == false)
            {
                return false;
            }
            else
            {
                // 入力されている値が日付型であるか確認
                if (Information.IsDate(src) == false)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsShortDateF(string src, string separate)
        {
            // The raw separator is appended before IsLongDateF escapes it for its pattern, so
            // "2024-02" with "-" is checked as "2024-02-01".
            return IsLongDateF(src + separate + "01", separate);
        }

        public static bool IsMonthDateF(string src, string separate)
        {
            if (separate != "" && ".^$[]*+?|()".IndexOf(separate) > -1)
            {
                separate = "\\" + separate;
            }

            // 正規表現によるチェック
            System.Text.StringBuilder patternBuilder = new System.Text.StringBuilder();
            patternBuilder.Append("^");
            // 月 1月9月以下の先頭にはかならず0がつくことにして網羅
            patternBuilder.Append("(0[1-9]|10|11|12)").Append(separate);
            // 日
            patternBuilder.Append("(31|[123]0|[012][1-9])");
            patternBuilder.Append("$");
            // Once the pattern passes, the first two characters are the month and the last two the
            // day for any separator length; the day is compared with that month's length in 2000,
            // a leap year, so "02/29" passes while "02/30" and "04/31" fail.
            if (Regex.IsMatch(src, patternBuilder.ToString()) == false)
            {
                return false;
            }
            // 月ごとの日数を確認(年の指定がないため2月29日を許容する閏年で判定)
            if (int.Parse(src.Substring(src.Length - 2)) > DateTime.DaysInMonth(2000, int.Parse(src.Substring(0, 2))))
            {
                return false;
            }
            return true;
        }

        // 指定した文字がアルファベット大文字のみであるかを返す
        public static bool IsUpperChar(string src)
        {
            // Compares with the current culture's upper-case form, so strings without letters such
            // as "123" also return true; IsLowerChar works the same way.
            return src.Equals(src.ToUpper());
        }

        // 指定した文字がアルファベット小文字のみであるかを返す
        public static bool IsLowerChar(string src)
        {
            return src.Equals(src.ToLower());
        }

        // 指定した文字が半角形式であるかを返す
        public static bool IsNarrowChar(string src)
        {
            // True when SharedString.GetByteCount reports one byte per character; IsWideChar below
            // instead requires the byte count to be exactly twice the length.
            return src.Length == SharedString.GetByteCount(src);
        }

        // 指定した文字が全角形式であるかを返す
        public static bool IsWideChar(string src)
        {
            return src.Length * 2 == SharedString.GetByteCount(src);
        }

        // 指定した文字がハイフン付きの電話番号形式であるかを返す
        public static bool IsTelHaihun(string src)
        {
            // ハイフンを削除した文字列で数値になっているか
            if (SharedCheck.IsNumber(src.Replace("-", "")))
            {
                // 数値だったらOK
                return true;
            }
            else
            {
                // ここで終了なら拡張文字があるので条件面より弾く
                return false;
            }
        }

        // 指定した文字が郵便番号形式であるかを返す
        public static bool IsZipHaihun(string src)
        {
            // 正規表現によるチェック
            if (Regex.IsMatch(src, "^[0-9]{3}[\\-][0-9]{4}$") == false)
            {
                return false;
            }

            // ここまでtrueならば無問題
            return true;
        }

        // 指定した文字が正しいファイルパスであるかを返す
        public static bool IsFilePath(string src)
        {
            // ファイルパスの文字数チェック + 最低限のチェック
            if (IsDirectoryPathWithFile(src) == false)
            {
                return false;
            }
            else
            {
                if (System.IO.File.Exists(src) == false)
                {
                    return false;
                }

                return true;
            }
        }

        // 指定した文字が正しいディレクトリパスであるかを返す
        public static bool IsDirectoryPath(string src)
        {
            // ディレクトリパスの文字数チェック
            if (src == null || src.Length <= 1)
            {
                // Null and one-character strings fail at once. The doubled-backslash test below
                // skips the first two characters, so a UNC prefix like \\server\share is allowed
                // while "C:\a\\b" is rejected.
                return false;
            }

            // 先頭以外に連続した\\が含まれていないことを確認する
            if (src.Length >= 2 && (src.Substring(2).IndexOf("\\\\")) != -1)
            {
                return false;
            }

            // 存在チェック
            if (System.IO.Directory.Exists(src) == false)
            {
                return false;
            }

            // ここまでtrueならば無問題
            return true;
        }

        // 指定した文字がファイルを含むディレクトリパスであるかを返す
        public static bool IsDirectoryPathWithFile(string src)
        {
            // ファイルパスの文字数チェック
            if (src == null || src.Length <= 3)
            {
                return false;
            }

            // 末尾が\\の場合はファイルを含まないので除外
            if ((src.Substring(src.Length - 1)) == "\\")
            {
                return false;
            }

            // ファイルがあるかを軽判定する
            if (src.Substring(2).IndexOf("\\") == -1)
            {
                // No backslash after the first two characters means no directory part, as in
                // "C:a.txt"; "C:\a.txt" passes because its backslash sits at index 2.
                return false;
            }

            // 最終の"\\"を取り出してから、以降を除いたディレクトリパスとファイル名を取得する
            int index = src.LastIndexOf("\\");
            // The directory keeps its trailing backslash: "C:\dir\a.txt" is checked as "C:\dir\",
            // which must exist on disk even though the file itself is not looked up here.
            return IsDirectoryPath(src.Substring(0, index + 1));
        }

        // 指定した文字が数字のみであるかを返す
        public static bool IsNumber(string src)
        {
            // 正規表現によるチェック
            if (Regex.IsMatch(src, "^[0-9]+$") == false)
            {
                // Unlike IsNumeric, leading zeros are accepted, so "007" passes; signs, points and
                // an empty string do not.
                return false;
            }

            // ここまでtrueならば無問題
            return true;
        }
    }
}
