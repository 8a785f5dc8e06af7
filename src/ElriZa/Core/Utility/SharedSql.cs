/*
 * Builds a log text from an SQL statement and its bind values. The string overload collects each
 * emitted line into a StringBuilder and hands off to the callback overload. The callback overload
 * writes the original SQL, then branches on the execute mode. In BindMode it writes each single
 * bind value and then the SQL with those values written inline. In ArrayBindMode it writes the
 * array bind values record by record, passing them on in blocks of up to 1000 records.
 * AppendBindParamString formats every name-value pair the same way.
 */
namespace Norroto.ElriZa.Core.Utility
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using Norroto.ElriZa.Core.DataAccess;
    using Norroto.ElriZa.Core.EnumType;

    public class SharedSql
    {
        public static string ConvertSqlCharacter(string sql, DbExecuteMode sqlMode, List<SqlBindInfo> bindInfo, Dictionary<string, SqlBindArrayInfo> bindArrayInfo)
        {
            StringBuilder sb = new StringBuilder();
            // Each string passed to the callback becomes one line of the result through
            // AppendLine, so the returned text ends with a line break.
            ConvertSqlCharacter(sql, sqlMode, bindInfo, bindArrayInfo, (Action<string>) (a => sb.AppendLine(a)));
            return sb.ToString();
        }

        public static void ConvertSqlCharacter(string sql, DbExecuteMode sqlMode, List<SqlBindInfo> bindInfo, Dictionary<string, SqlBindArrayInfo> bindArrayInfo, Action<string> expAct)
        {
            // A null or empty sql produces no output at all, even when bind information is
            // supplied.
            if ((sql != null) && (sql.Length > 0))
            {
                // sqlWork receives the substitutions while sql keeps the text as it was logged
                // above.
                string sqlWork = sql;
                expAct("[ 実行されたＳＱＬ文 ]");
                expAct(sql);
                expAct("");
                switch (sqlMode)
                {
                    case DbExecuteMode.BindMode:
                    {
                        expAct("[ バインド情報(単一) ]");
                        if (bindInfo == null)
                        {
                            // A null list returns right after the header, so no substituted SQL is
                            // written in that case.
                            return;
                        }
                        foreach (SqlBindInfo info in bindInfo)
                        {
                            StringBuilder sbuf = new StringBuilder();
                            AppendBindParamString(ref sbuf, info.BindParamName, RuntimeHelpers.GetObjectValue(info.BindParamValue));
                            expAct(sbuf.ToString());
                            // The match evaluator later returns this string as is, so a '$' inside
                            // a value is inserted literally rather than read as a group reference.
                            string replaceString = "";
                            if (info.BindParamValue == null)
                            {
                                replaceString = "NULL";
                            }
                            else if (info.BindParamValue.GetType() == typeof(string))
                            {
                                // Only an exact string type is quoted, and embedded quotes are
                                // doubled, e.g. O'Neil becomes 'O''Neil'; null becomes NULL.
                                replaceString = "'" + info.BindParamValue.ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                // Other types use ToString, so numbers and dates appear in the
                                // current culture's format.
                                replaceString = info.BindParamValue.ToString();
                            }
                            // Each name is replaced whole: ":ID" leaves ":ID2" alone.
                            sqlWork = Regex.Replace(sqlWork, ":" + Regex.Escape(info.BindParamName) + @"(?!\w)", m => replaceString);
                        }
                        expAct("");
                        expAct("[ バインド変換ＳＱＬ文 ]");
                        expAct(sqlWork);
                        break;
                    }
                    case DbExecuteMode.ArrayBindMode:
                    {
                        if (bindArrayInfo == null)
                        {
                            break;
                        }
                        // The row count comes from the first entry the dictionary enumerates, and
                        // every entry is indexed with the same idx, so each list must hold at
                        // least that many values; First throws on an empty dictionary.
                        KeyValuePair<string, SqlBindArrayInfo> kvp = bindArrayInfo.First<KeyValuePair<string, SqlBindArrayInfo>>();
                        int rows = kvp.Value.BindParamValue.Count;
                        StringBuilder sbuf = new StringBuilder();
                        int lastIndex = rows - 1;
                        int idx = 0;
                        while (idx <= lastIndex)
                        {
                            sbuf.Append("[ バインド情報(配列)　");
                            // Record numbers are 1-based and zero-padded to five digits, e.g. the
                            // third of 1200 records prints 00003/01200.
                            sbuf.Append((idx + 1).ToString("00000"));
                            sbuf.Append("/");
                            sbuf.Append(rows.ToString("00000"));
                            sbuf.AppendLine(" レコード ]");
                            foreach (string name in bindArrayInfo.Keys)
                            {
                                SqlBindArrayInfo info = bindArrayInfo[name];
                                AppendBindParamString(ref sbuf, info.BindParamName, RuntimeHelpers.GetObjectValue(info.BindParamValue[idx]));
                                sbuf.AppendLine();
                            }
                            // 0x3e8 is 1000, so the buffer is passed on after every 1000th record
                            // and after the last one, e.g. 2500 rows give three blocks of 1000,
                            // 1000 and 500 records; zero rows give no output.
                            if (((idx + 1) % 0x3e8 == 0) || (idx == (rows - 1)))
                            {
                                expAct(sbuf.ToString());
                                expAct("");
                                // A fresh builder keeps each block from repeating earlier records.
                                sbuf = new StringBuilder();
                            }
                            idx++;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the name padded to 40 columns, a full-width colon, then the value, with "[
        /// Nothing ]" standing in for a null name or value; a name longer than 40 is not cut, and
        /// no line break is added here.
        /// </summary>
        private static void AppendBindParamString(ref StringBuilder sbuf, string name, object value)
        {
            if (name == null)
            {
                name = "[ Nothing ]";
            }
            sbuf.Append(name.PadRight(40, ' '));
            sbuf.Append("：");
            if (value == null)
            {
                sbuf.Append("[ Nothing ]");
            }
            else
            {
                sbuf.Append(value.ToString());
            }
        }
    }
}
