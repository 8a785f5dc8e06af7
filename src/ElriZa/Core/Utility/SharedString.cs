/*
 * Measures and cuts strings by their Shift_JIS byte length instead of their character count. The
 * plain methods encode the text with Shift_JIS. The Uni variants first test whether the text
 * round-trips through Shift_JIS. If it does not, they count 2 bytes for each character that fails
 * the test and cut on text elements. The split helpers fill a fixed number of slots by repeatedly
 * taking a prefix within the byte limit.
 */
namespace Norroto.ElriZa.Core.Utility
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text;

    public class SharedString
    {
        /// <summary>
        /// Counts ASCII as 1 byte and kana or kanji as 2, e.g. "Aあ" is 3.
        /// </summary>
        public static int GetByteCount(string src)
        {
            return GetByteCount(src, "Shift_JIS");
        }

        public static int GetByteCountUni(string src)
        {
            // A string that round-trips is counted in one call; otherwise each UTF-16 char is
            // checked alone, and one that fails costs 2, so a surrogate pair counts as 4.
            if (IsConvertShiftJis(src))
            {
                return GetByteCount(src, "Shift_JIS");
            }
            int byteSize = 0;
            int ndx = 0;
            while (ndx <= (src.Length - 1))
            {
                string chr = src.Substring(ndx, 1);
                if (IsConvertShiftJis(chr))
                {
                    byteSize += GetByteCount(chr, "Shift_JIS");
                }
                else
                {
                    byteSize += 2;
                }
                ndx++;
            }
            return byteSize;
        }

        public static int GetByteCount(string src, string enc)
        {
            return Encoding.GetEncoding(enc).GetByteCount(src);
        }

        public static string ByteSubString(string src, int len)
        {
            // A string already within len is returned unchanged.
            if (GetByteCount(src) <= len)
            {
                return src;
            }
            byte[] byteSrc = Encoding.GetEncoding("Shift_JIS").GetBytes(src);
            string tgt = new string(Encoding.GetEncoding("Shift_JIS").GetChars(byteSrc, 0, len));
            // If the decoded prefix re-encodes to more than len bytes, the method retries with one
            // byte less.
            if (GetByteCount(tgt) > len)
            {
                return ByteSubString(src, len - 1);
            }
            string tgtWk = src.Substring(0, tgt.Length);
            // If the cut splits a double-byte character, the decoded prefix differs from the
            // source prefix of equal length, and the last char is dropped, e.g. "あい" at 3 bytes
            // gives "あ".
            if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(tgt, tgtWk, false) == 0)
            {
                return tgt;
            }
            return tgtWk.Substring(0, tgtWk.Length - 1);
        }

        public static string ByteSubStringUni(string src, int len)
        {
            if (IsConvertShiftJis(src))
            {
                return ByteSubString(src, len);
            }
            if (GetByteCountUni(src) <= len)
            {
                return src;
            }
            // Walks text elements so surrogate pairs and combining sequences stay whole; once the
            // running count passes len it stays past, so no later element is appended.
            StringInfo str = new StringInfo(src);
            StringBuilder tgt = new StringBuilder();
            int byteCnt = 0;
            int ndx = 0;
            while (ndx <= (str.LengthInTextElements - 1))
            {
                string chr = str.SubstringByTextElements(ndx, 1);
                byteCnt += GetByteCountUni(chr);
                if (byteCnt <= len)
                {
                    tgt.Append(chr);
                }
                ndx++;
            }
            return tgt.ToString();
        }

        /// <summary>
        /// Always returns exactly splitCount entries, with unused slots left as "" and a null src
        /// leaving all of them empty; every slot but the last holds at most splitByte bytes, and
        /// the last takes the whole remainder, e.g. "ABCDE", 2, 3 gives "AB", "CD", "E".
        /// </summary>
        public static List<string> ByteSplitString(string src, int splitByte, int splitCount)
        {
            List<string> ans = new List<string>();
            int num3 = splitCount;
            for (int i = 1; i <= num3; i++)
            {
                ans.Add("");
            }
            if (src == null)
            {
                return ans;
            }
            string tmp = src;
            int idx = 0;
            while (idx <= (ans.Count - 1))
            {
                if (idx >= (ans.Count - 1))
                {
                    ans[idx] = tmp;
                    break;
                }
                ans[idx] = ByteSubString(tmp, splitByte);
                // When the whole remainder fits, the loop stops and the later slots stay empty.
                if (ans[idx].Length == tmp.Length)
                {
                    break;
                }
                tmp = tmp.Substring(ans[idx].Length);
                idx++;
            }
            return ans;
        }

        /// <summary>
        /// Same slot rules as ByteSplitString, but each cut uses ByteSubStringUni.
        /// </summary>
        public static List<string> ByteSplitStringUni(string src, int splitByte, int splitCount)
        {
            List<string> ans = new List<string>();
            int num3 = splitCount;
            for (int i = 1; i <= num3; i++)
            {
                ans.Add("");
            }
            if (src == null)
            {
                return ans;
            }
            string tmp = src;
            int idx = 0;
            while (idx <= (ans.Count - 1))
            {
                if (idx >= (ans.Count - 1))
                {
                    ans[idx] = tmp;
                    break;
                }
                ans[idx] = ByteSubStringUni(tmp, splitByte);
                if (ans[idx].Length == tmp.Length)
                {
                    break;
                }
                tmp = tmp.Substring(ans[idx].Length);
                idx++;
            }
            return ans;
        }

        public static string ByteSubString(string src, int startIndex, int len)
        {
            if (startIndex > 0)
            {
                string startIdx = ByteSubString(src, startIndex);
                // A byte count below startIndex means the skip ended inside a double-byte
                // character, so that character is skipped too and one byte is taken from len.
                if (GetByteCount(startIdx) != startIndex)
                {
                    src = src.Substring(startIdx.Length + 1);
                    len--;
                }
                else
                {
                    src = src.Substring(startIdx.Length);
                }
            }
            return ByteSubString(src, len);
        }

        /// <summary>
        /// A length of 0 or less gives "", and a length at or past the end gives the whole value,
        /// e.g. ("12345", 2) gives "45".
        /// </summary>
        public static string RightSubstring(string value, int length)
        {
            if (length <= 0)
            {
                return "";
            }
            if (length >= value.Length)
            {
                return value;
            }
            return value.Substring(value.Length - length);
        }

        public static bool IsConvertShiftJis(string value)
        {
            // Null or empty counts as convertible.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            byte[] byt = Encoding.GetEncoding("shift_jis").GetBytes(value);
            string eucString = Encoding.GetEncoding("shift_jis").GetString(byt);
            // The text counts as convertible only if encoding and decoding return it unchanged
            // under a binary comparison; characters Shift_JIS cannot map come back replaced, so
            // the comparison fails.
            if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(value, eucString, false) == 0)
            {
                return true;
            }
            return false;
        }
    }
}
