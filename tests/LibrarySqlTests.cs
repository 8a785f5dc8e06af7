/*
 * Tests SQL building, bound execution, SQL logging and transaction bookkeeping. RecordingDb stands
 * in for a real connection and appends a string for each hook the base manager calls, so a test
 * can compare the whole call order with one expected array. LoggingDb gives a manager that appends
 * its SQL log to a file named per test, which the test reads back after executing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Norroto.ElriZa.Core.DataAccess;
using Norroto.ElriZa.Core.EnumType;
using Xunit;
using static Norroto.Tests.LibraryDataTests;

namespace Norroto.Tests
{
    /// <summary>A caller's manager: it records what the base class asks of it.</summary>
    public class RecordingDb : AbstractDataBaseManager
    {
        /// <summary>
        /// Hook records in call order; the tests assert on the whole sequence, so an extra or
        /// missing hook call fails them.
        /// </summary>
        public List<string> Calls = new List<string>();
        protected override void OnOpen() => Calls.Add("open");
        protected override void OnClose() => Calls.Add("close");
        protected override void OnBeginTransaction() => Calls.Add("begin");
        protected override void OnSave(string savepointName) => Calls.Add("save " + savepointName);
        protected override void OnRollback() => Calls.Add("rollback");
        protected override void OnRollback(string savepointName) => Calls.Add("rollback " + savepointName);
        protected override void OnCommit() => Calls.Add("commit");
        protected override AbstractDataReader OnExecuteReader(string sql, DbExecuteMode mode) => null;
        protected override bool OnExecuteLockReader(string sql, DbExecuteMode mode, ref AbstractDataReader reader) => true;
        protected override bool OnExecuteLockNonQuery(string sql, DbExecuteMode mode) => true;
        protected override int OnExecuteNonQuery(string sql, DbExecuteMode mode)
        {
            // Records how many scalar and array binds are present at execution; BindInfo may be
            // null, which counts as 0.
            Calls.Add($"exec {BindInfo?.Count ?? 0} {BindArrayInfo.Count}");
            // The text "FAIL" makes execution throw so the failure path can be tested.
            if (sql == "FAIL") throw new InvalidOperationException();
            return 1;
        }
        protected override void OnDisposable() => Calls.Add("dispose");
        public override string GetSysDateTime(bool isFormat) => "";
        public override string GetSysDate(bool isFormat) => "";
        public override string GetSysTime(bool isFormat) => "";
    }

    /// <summary>SQL (job 10).</summary>
    public class LibrarySqlTests
    {
        /// <summary>
        /// The old file is deleted first because FileAppend would otherwise keep earlier runs; the
        /// directory string ends in a backslash since the file name is appended to it.
        /// </summary>
        private static RecordingDb LoggingDb(string log)
        {
            File.Delete(Temp(log));
            return new RecordingDb { SqlLogExportMode = AbstractDataBaseManager.SqlLogExportModeList.FileAppend, SqlLogFilePath = Path.GetDirectoryName(Temp(log)) + "\\", SqlLogFileName = log };
        }

        [Fact]
        public void BoundSelectRunsInTransactionAndIsLogged()
        {
            var sb = new SqlBuilder();
            sb.AddSqlLine("SELECT * FROM T");
            sb.AddSqlBind("WHERE ID = ", ":ID", 5);
            sb.AddSqlBind("  AND NM = ", ":NM", "O'Neil");
            // A list value expands into numbered placeholders :CD1, :CD2, one bind per item.
            sb.AddSqlBind("  AND CD IN (", ":CD", ")", new List<string> { "a", "b" });
            // Reusing the name :CD gives the same placeholders and adds no binds, so the list
            // below still has four entries.
            sb.AddSqlBind("   OR CE IN (", ":CD", ")", new List<string> { "a", "b" });
            Assert.Equal("SELECT * FROM T\r\nWHERE ID = :ID\r\n  AND NM = :NM\r\n  AND CD IN (:CD1, :CD2)\r\n   OR CE IN (:CD1, :CD2)\r\n", sb.ToSql());
            Assert.Equal(new[] { "ID=5", "NM=O'Neil", "CD1=a", "CD2=b" }, sb.SqlBindInfoList.Select(b => b.BindParamName + "=" + b.BindParamValue));

            var db = LoggingDb("bind-SQL.log");
            db.Open();
            db.BeginTransaction();
            db.AddBindInfo(sb);
            Assert.Equal(1, db.ExecuteNonQuery(sb.ToSql(), DbExecuteMode.BindMode));
            db.Commit();
            db.Dispose();
            // Dispose after Commit still produces "close" before "dispose".
            Assert.Equal(new[] { "open", "begin", "exec 4 0", "commit", "close", "dispose" }, db.Calls);
            string log = File.ReadAllText(Temp("bind-SQL.log"));
            Assert.Contains("[ 実行されたＳＱＬ文 ]", log);
            // The log puts values in place of placeholders: numbers bare, strings quoted with an
            // inner apostrophe doubled, list items joined by ", ".
            Assert.Contains("WHERE ID = 5\r\n  AND NM = 'O''Neil'\r\n  AND CD IN ('a', 'b')", log);
        }

        [Fact]
        public void EasyRegisterBuildsInsertUpdateDeleteAndArrayBinds()
        {
            var sb = new SqlBuilder { EasyRegisterTable = "M_USER" };
            sb.AddSqlEsRgFBind("ID", 1);
            // The Pram form writes the value into the SQL instead of binding it; null becomes the
            // literal NULL, while the Bind form gets a P_ placeholder.
            sb.AddSqlEsRgFPram("NM", (string)null);
            Assert.Equal("INSERT INTO M_USER (\r\n  ID\r\n ,NM\r\n ) VALUES (\r\n  :P_ID\r\n ,NULL\r\n)", sb.ToSqlEsRg());
            // One bound column is enough for BindMode.
            Assert.Equal(DbExecuteMode.BindMode, sb.EsRgDbExecuteMode());

            sb = new SqlBuilder { EasyRegisterTable = "M_USER", EasyRegisterMode = SqlBuilder.EasyRegisterModeList.BindUpdate };
            sb.AddSqlEsRgFBind("NM", "x");
            sb.AddSqlEsRgFPram("AGE", 3);
            sb.AddSqlEsRgLines(" WHERE 1 = 1");
            sb.AddSqlEsRgBinds("   AND ID = ", ":ID", 1);
            Assert.Equal("Update M_USER Set\r\n       NM = :P_NM\r\n      ,AGE = 3\r\n WHERE 1 = 1\r\n   AND ID = :ID\r\n", sb.ToSqlEsRg());

            // With the MDB setting, delete is written as "Delete * From".
            sb = new SqlBuilder { EasyRegisterTable = "M_USER", EasyRegisterMode = SqlBuilder.EasyRegisterModeList.BindDelete, EasyBindDatabase = SqlBuilder.EasyBindDatabaseList.MDB };
            Assert.Equal("Delete * From M_USER\r\n", sb.ToSqlEsRg());

            sb = new SqlBuilder();
            sb.AddInsSqlBind("ID", ":ID", 1, true);
            // A null value with the last argument true adds no bind, so only ID=1 is kept.
            sb.AddInsSqlBind("NM", ":NM", null, true);
            Assert.Equal(new[] { "ID=1" }, sb.SqlBindInfoList.Select(b => b.BindParamName + "=" + b.BindParamValue));

            var db = LoggingDb("array-SQL.log");
            sb = new SqlBuilder(db) { EasyRegisterTable = "M_USER", EasyRegisterMode = SqlBuilder.EasyRegisterModeList.BindArrayInsert };
            foreach (var row in new[] { (1, "a"), (2, "b") })
            {
                sb.AddSqlEsRgFBind("ID", row.Item1);
                sb.AddSqlEsRgFBind("NM", typeof(string), row.Item2);
                // Cleared after the first row; the log below counts two array records.
                sb.EasyRegisterFirst = false;
            }
            Assert.Equal(DbExecuteMode.ArrayBindMode, sb.EsRgDbExecuteMode());
            db.ExecuteNonQuery(sb.ToSqlEsRg(), sb.EsRgDbExecuteMode());
            // Array-insert values go to BindArrayInfo: 0 scalar binds and 2 arrays (P_ID, P_NM).
            Assert.Equal("exec 0 2", db.Calls.Single());
            string log = File.ReadAllText(Temp("array-SQL.log")).Replace("\r\n", "\n").Replace(Environment.NewLine, "\n");
            // Each logged name is padded to 40 characters before the full-width colon; the last
            // record, 2 of 2, holds 2 and b.
            Assert.Contains("[ バインド情報(配列)　00002/00002 レコード ]\nP_ID" + new string(' ', 36) + "：2\nP_NM" + new string(' ', 36) + "：b\n", log);
        }

        [Fact]
        public void LoggedSqlReplacesEachBindWhole()
        {
            var binds = new List<SqlBindInfo> { new SqlBindInfo("P_CD", "001"), new SqlBindInfo("P_CD_NAME", "$1") };
            // P_CD is a prefix of P_CD_NAME, and "$1" must stay literal, so each placeholder is
            // replaced only as a whole name.
            string log = Norroto.ElriZa.Core.Utility.SharedSql.ConvertSqlCharacter("WHERE CD = :P_CD AND CD_NAME = :P_CD_NAME", DbExecuteMode.BindMode, binds, null);
            Assert.EndsWith("WHERE CD = '001' AND CD_NAME = '$1'" + Environment.NewLine, log);
        }

        /// <summary>
        /// Save outside a transaction begins one first; BeginTransaction inside one rolls it back
        /// and begins again; Rollback to a savepoint keeps IsTransaction true.
        /// </summary>
        [Fact]
        public void TransactionRulesAndBindsClearedAfterFailure()
        {
            var db = new RecordingDb();
            db.Open();
            db.Save("s1");
            db.BeginTransaction();
            db.Rollback("s2");
            Assert.True(db.IsTransaction);
            db.AddBindInfo(new List<SqlBindInfo> { new SqlBindInfo("A", 1) });
            db.AddBindArrayInfo("B", 1);
            // "exec 1 1" then "exec 0 0" shows that binds are cleared after a failed execution.
            Assert.Throws<InvalidOperationException>(() => db.ExecuteNonQuery("FAIL", DbExecuteMode.BindMode));
            db.ExecuteNonQuery("X", DbExecuteMode.NoBindMode);
            db.Rollback();
            // Commit after Rollback records no hook call.
            db.Commit();
            // Adding an array bind with the type int? throws BaseException.
            Assert.Throws<Norroto.ElriZa.Core.Exceptions.BaseException>(() => db.AddBindArrayInfo("C", 1, typeof(int?)));
            Assert.Equal(new[] { "open", "begin", "save s1", "rollback", "begin", "rollback s2", "exec 1 1", "exec 0 0", "rollback" }, db.Calls);
        }
    }
}
