/*
 * Tests the library's file utilities, logging and exception handling by checking real files on
 * disk. The encryption, XML and zip tests each write their own inputs and then check the results
 * or the raw bytes. The two log tests run through WithLogConfig, which swaps the shared
 * LogWriter.Config.xml in the base directory and restores it afterwards. The xUnit collection
 * attribute keeps these tests from running in parallel with others in the same collection, which
 * matters because they share that config file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norroto.Elriza.Logger;
using Norroto.ElriZa.Core.DataAccess;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Exceptions;
using Norroto.ElriZa.Core.Utility;
using Norroto.Yubin7OfflineUpdater.Smartcat.Utility;
using Xunit;
using static Norroto.Tests.LibraryDataTests;

namespace Norroto.Tests
{
    /// <summary>Files (job 11), logging and errors (job 12).</summary>
    [Collection("UI")]
    public class LibraryFileTests
    {
        [Fact]
        public void EncryptedFileDecryptsBackWithDefaultAndGivenKey()
        {
            string src = Temp("plain.txt"), enc = Temp("enc.bin"), dec = Temp("dec.txt");
            File.WriteAllText(src, "郵便番号 1000001", Sjis);
            // Old key files are removed first so the next assertion shows that encrypting with the
            // default key writes no Key.txt into this folder.
            File.Delete(Temp("Key.txt")); File.Delete(Temp("Iv.txt"));
            RijndaelEncryptedFile.EncryptFile(src, enc);
            Assert.False(File.Exists(Temp("Key.txt")));
            // The ciphertext has to differ from the Shift-JIS plaintext bytes, so the round trip
            // below cannot pass by plain copying.
            Assert.NotEqual(File.ReadAllBytes(src), File.ReadAllBytes(enc));
            RijndaelEncryptedFile.DecryptFile(enc, dec);
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(dec));

            // The given key is 32 characters and the IV is 16.
            string key = "0123456789abcdef0123456789ABCDEF", iv = "iv-iv-iv-iv-iv-1";
            RijndaelEncryptedFile.EncryptFile(src, enc, key, iv);
            Assert.False(File.Exists(Temp("Key.txt")) || File.Exists(Temp("Iv.txt")));
            RijndaelEncryptedFile.DecryptFile(enc, dec, key, iv);
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(dec));
            // Decrypting a file that does not exist must throw, but any exception type is
            // accepted.
            Assert.ThrowsAny<Exception>(() => RijndaelEncryptedFile.DecryptFile(Temp("none.bin"), dec));
        }

        [Fact]
        public void XmlReaderReturnsNodeById()
        {
            string path = Temp("conf.xml");
            File.WriteAllText(path, "<root><item id='a'>一</item><item id='b'><v>2</v></item></root>");
            using (var x = new Norroto.ElriZa.Core.IO.XmlReader(path))
            {
                Assert.Equal("一", x.GetNodeValue("item", "a"));
                // An element with child nodes returns its inner markup rather than its text, and
                // an unknown id returns an empty string rather than null.
                Assert.Equal("<v>2</v>", x.GetNodeValue("item", "b"));
                Assert.Equal("", x.GetNodeValue("item", "c"));
            }
        }

        [Fact]
        public void ZipKeepsShiftJisEntryName()
        {
            string dir = Temp("zipsrc"), outDir = Temp("zipout");
            Directory.CreateDirectory(dir);
            // The output folder is cleared so the file read at the end can only come from this
            // extraction.
            if (Directory.Exists(outDir)) Directory.Delete(outDir, true);
            string src = Path.Combine(dir, "郵便データ.xml"), zip = Temp("data.zip");
            File.WriteAllText(src, "<a/>");
            File.Delete(zip);
            new LibZip().compressZip(src, zip);
            byte[] raw = File.ReadAllBytes(zip);
            byte[] name = Sjis.GetBytes("郵便データ.xml");
            // Searches every offset of the archive for the Shift-JIS bytes of the entry name,
            // which shows the name is stored in that encoding.
            Assert.Contains(Enumerable.Range(0, raw.Length - name.Length), i => raw.Skip(i).Take(name.Length).SequenceEqual(name));
            new LibZip().extractZip(zip, outDir);
            Assert.Equal("<a/>", File.ReadAllText(Path.Combine(outDir, "郵便データ.xml")));
        }

        /// <summary>
        /// Saves the current config text, points logging at a freshly deleted logs folder with
        /// two-file retention and the given level, then runs the body. The finally block restores
        /// the saved text even when an assertion in the body fails.
        /// </summary>
        private static void WithLogConfig(string level, Action<string> run)
        {
            string conf = AppDomain.CurrentDomain.BaseDirectory + "LogWriter.Config.xml", keep = File.ReadAllText(conf);
            string dir = Temp("logs");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            File.WriteAllText(conf, $"<LogWriterSettings><LogOutputFolder>{dir}</LogOutputFolder><LogOutputFormat>yyyyMMdd</LogOutputFormat><LogRetention>2</LogRetention><LogOutputLevel>{level}</LogOutputLevel></LogWriterSettings>");
            try { run(dir); }
            finally { File.WriteAllText(conf, keep); }
        }

        [Fact]
        public void LogWritesFromConfiguredLevelWithItsKeys()
        {
            // At level 2 the asserts expect info and debug to be dropped and warn, error and fatal
            // to be written.
            WithLogConfig("2", dir =>
            {
                LogWriterUtility.LogInfo("info");
                LogWriterUtility.LogLineDebug("debug");
                // The settings are read while another reader holds the file open.
                using (new FileStream(AppDomain.CurrentDomain.BaseDirectory + "LogWriter.Config.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
                    LogWriterUtility.LogWarn("警告", LogWriterUtility.LogAddButtonName("実行", LogWriterUtility.LogAddFormTitle("画面")));
                LogWriterUtility.LogLineError("エラー行");
                // The anonymous object's null Name must be left out entirely, while Code is
                // written indented with two full-width spaces.
                LogWriterUtility.LogFatal("致命", LogWriterUtility.LogAddProperties(new { Code = "01", Name = (string)null }));
                Assert.Equal(2, LogWriterUtility.GetLogLevel());
                // GetLogFileName reports the date plus ".log", but the lines checked here are read
                // from the date plus "-TRC.log" file in the same folder.
                Assert.Equal(DateTime.Now.ToString("yyyyMMdd") + ".log", LogWriterUtility.GetLogFileName());
                string text = File.ReadAllText(Path.Combine(LogWriterUtility.GetLogFolder(), DateTime.Now.ToString("yyyyMMdd") + "-TRC.log"), Sjis);
                Assert.DoesNotContain("info", text);
                Assert.DoesNotContain("debug", text);
                Assert.Contains("画面名 : 画面", text);
                Assert.Contains("ボタン名 : 実行", text);
                Assert.Contains("ログ出力レベル : WARN", text);
                Assert.Matches(@"\] エラー行", text);
                Assert.Contains("ログ出力レベル : FATAL", text);
                Assert.Contains("　　[Code] 01", text);
                Assert.DoesNotContain("[Name]", text);
            });
        }

        [Fact]
        public void LogCleanKeepsNewestFilesPerPattern()
        {
            WithLogConfig("", dir =>
            {
                Directory.CreateDirectory(dir);
                foreach (var ext in new[] { "-TRC.log", "-SQL.log" })
                    for (int d = 1; d <= 4; d++)
                    {
                        // Builds four dated files for each of the two suffixes, eight in all, with
                        // write times matching the dates in their names.
                        string p = Path.Combine(dir, "2026010" + d + ext);
                        File.WriteAllText(p, "");
                        File.SetLastWriteTime(p, new DateTime(2026, 1, d));
                    }
                File.WriteAllText(Path.Combine(dir, "other.txt"), "");
                // With the config gone, the next assert expects level 1 and an empty folder, and
                // the count of 9 (eight logs plus other.txt) shows that this clean removed
                // nothing.
                File.Delete(AppDomain.CurrentDomain.BaseDirectory + "LogWriter.Config.xml");
                LogWriterUtility.LogClean();
                LogWriterUtility.LogLineFatal("x");
                Assert.Equal(new object[] { 1, "" }, new object[] { LogWriterUtility.GetLogLevel(), LogWriterUtility.GetLogFolder() });
                Assert.Equal(9, Directory.GetFiles(dir).Length);
                // This config gives a retention of 2 but no level or format. The expected list
                // keeps the two newest files of each suffix, 03 and 04, and leaves other.txt
                // alone. The ordinal sort puts "-SQL" before "-TRC".
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "LogWriter.Config.xml", $"<LogWriterSettings><LogOutputFolder>{dir}</LogOutputFolder><LogRetention>2</LogRetention></LogWriterSettings>");
                LogWriterUtility.LogClean();
                Assert.Equal(new[] { "20260103-SQL.log", "20260103-TRC.log", "20260104-SQL.log", "20260104-TRC.log", "other.txt" },
                    Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            });
        }

        [Fact]
        public void WrappedMessageDropsOnlyTheWholeSuffix()
        {
            // A message ending in "エラー", part of the suffix, still gets the whole suffix added.
            // The third case shows that a message already ending in the full suffix does not get
            // it twice.
            Assert.Equal("データベースエラー（内部エラーあり）", new BaseException(new Exception("データベースエラー"), false).Message);
            Assert.Equal("エラー（内部エラーあり）", new BaseException(new Exception("エラー"), false).Message);
            Assert.Equal("外（内部エラーあり）", new BaseException(new Exception("外（内部エラーあり）"), false).Message);
        }

        [Fact]
        public void UnhandledErrorIsLoggedAndShown()
        {
            string log = Temp("error.log");
            Exception ex = null;
            try
            {
                // "SELECT 7" in the log is the same text SharedSql's BindMode conversion produces
                // for an unquoted non-string value of 7.
                try { throw new DataAccessBaseException("DB失敗", "SELECT :ID", DbExecuteMode.BindMode, new List<SqlBindInfo> { new SqlBindInfo("ID", 7) }, null, "補足"); }
                catch (Exception inner) { throw new BaseException("外側", inner, true); }
            }
            catch (Exception e) { ex = e; }
            var seen = Ui.Run(() =>
            {
                // The handler instance is not stored. The exception is then raised directly
                // through Application.OnThreadException.
                new ExceptionHandler { IsExportLog = true, LogFilePath = log };
                Application.OnThreadException(ex);
            });
            // The message shown uses the inner database message rather than "外側". Line endings are
            // normalized so the comparison does not depend on "\r\n".
            Assert.Contains($"データベースの操作等で例外が発生しました。\n※エラーの詳細は[ {log} ]を参照してください。\n\n[ システム定義のメッセージ ]\nDB失敗", seen.Select(m => m.Replace("\r\n", "\n")));
            string text = File.ReadAllText(log);
            // The log file starts with the outer exception's message under its heading and then
            // carries the inner details checked below.
            Assert.StartsWith("[ システム定義のエラーメッセージ ]" + Environment.NewLine + "外側", text);
            Assert.Contains("DB失敗", text);
            Assert.Contains("補足", text);
            Assert.Contains("SELECT 7", text);
        }
    }
}
