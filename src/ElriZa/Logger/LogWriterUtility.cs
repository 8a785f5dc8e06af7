/*
 * Appends trace entries to a Shift_JIS log file whose name is built from the current time, and
 * prunes old log files. Each write path first calls LoadSetting, which re-reads
 * LogWriter.Config.xml from the application base directory into the shared static configuration.
 * It writes only when that file exists and the configured level is at or below the message level.
 * Callers can build a Hashtable of labelled items with the LogAdd helpers and pass it to LogInfo,
 * LogError and the others, which write a framed multi-line block; the LogLine variants write a
 * single timestamped line instead. LogClean sorts matching files newest first and deletes those
 * beyond the retention count.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace Norroto.Elriza.Logger
{
    public class LogWriterUtility
    {
        /// <summary>
        /// Shared by all callers and replaced on every LoadSetting call, so anything assigned
        /// through MyConfig lasts only until the next logging call re-reads the file.
        /// </summary>
        private static LogWriterSettings _myConfig;

        private enum EventType
        {
            /// <summary>
            /// 画面表示時
            /// </summary>
            FormLoad = 0,

            /// <summary>
            /// 画面終了時
            /// </summary>
            FormClose = 1,

            /// <summary>
            /// 画面初期化時
            /// </summary>
            FormClear = 2,

            /// <summary>
            /// ボタン押下時
            /// </summary>
            ButtonClick = 3
        }

        /// <summary>
        /// The numeric values are the thresholds compared with LogWriterSettings.LogLevel, and they
        /// also index LogLevelName, so their order and values 0 to 4 must stay aligned with that
        /// array.
        /// </summary>
        public enum LogLevel
        {
            DEBUG = 0,
            INFO = 1,
            WARN = 2,
            ERR = 3,
            FATAL = 4
        }

        /// <summary>
        /// Indexed by level number; ERR is written out as "ERROR".
        /// </summary>
        private static readonly string[] LogLevelName = new string[] { "DEBUG", "INFO", "WARN", "ERROR", "FATAL" };

        /// <summary>
        /// ログ出力用設定情報
        /// </summary>
        public static LogWriterSettings MyConfig
        {
            get
            {
                return _myConfig;
            }
            // Any value set here is overwritten the next time LoadSetting reads the configuration
            // file.
            set
            {
                _myConfig = value;
            }
        }

        /// <summary>
        /// ログに出力する情報を保持するコレクションオブジェクトを作成する
        /// </summary>
        /// <returns>ログに出力する情報を保持するコレクションオブジェクト</returns>
        public static Hashtable LogAdd()
        {
            // Starting point for a chain of LogAdd calls; the table stays empty until items are
            // added.
            Hashtable kv = new Hashtable();
            return kv;
        }

        /// <summary>
        /// ログに出力する情報を保持するコレクションオブジェクトに項目を追加する
        /// </summary>
        /// <param name="key">項目名</param>
        /// <param name="value">項目の値</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        /// <returns>ログに出力する情報を保持するコレクションオブジェクト</returns>
        public static Hashtable LogAdd(string key, string value, Hashtable kv = null)
        {
            // When no table is passed, a new one is created, so the caller must keep the returned
            // table and pass it to the next helper in the chain.
            if (kv == null)
            {
                kv = LogAdd();
            }

            // Adding an existing key replaces its value instead of throwing, so the last value for
            // a label wins.
            if (kv.ContainsKey(key))
            {
                kv[key] = value;
            }
            else
            {
                kv.Add(key, value);
            }

            return kv;
        }

        /// <summary>
        /// ログに出力する情報を保持するコレクションオブジェクトに「画面名」を追加する
        /// </summary>
        /// <param name="value">追加値</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        /// <returns>ログに出力する情報を保持するコレクションオブジェクト</returns>
        public static Hashtable LogAddFormTitle(string value, Hashtable kv = null)
        {
            // Uses a fixed label as the key, so a second call replaces the earlier title rather
            // than adding a second line.
            kv = LogAdd("画面名", value, kv);
            return kv;
        }

        /// <summary>
        /// ログに出力する情報を保持するコレクションオブジェクトに「ボタン名」を追加する
        /// </summary>
        /// <param name="value">追加値</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        /// <returns>ログに出力する情報を保持するコレクションオブジェクト</returns>
        public static Hashtable LogAddButtonName(string value, Hashtable kv = null)
        {
            kv = LogAdd("ボタン名", value, kv);
            return kv;
        }

        /// <summary>
        /// ログに出力する情報を保持するコレクションオブジェクトに「イベント名」を追加する
        /// </summary>
        /// <param name="value">追加値</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        /// <returns>ログに出力する情報を保持するコレクションオブジェクト</returns>
        public static Hashtable LogAddEventName(string value, Hashtable kv = null)
        {
            kv = LogAdd("イベント名", value, kv);
            return kv;
        }

        /// <summary>
        /// ログに出力する情報を保持するコレクションオブジェクトに「概要」を追加する
        /// </summary>
        /// <param name="value">追加値</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        /// <returns>ログに出力する情報を保持するコレクションオブジェクト</returns>
        public static Hashtable LogAddTitle(string value, Hashtable kv = null)
        {
            kv = LogAdd("概要", value, kv);
            return kv;
        }

        /// <summary>
        /// ログに出力する情報を保持するコレクションオブジェクトにエンティティの内容を追加する
        /// </summary>
        /// <param name="obj">エンティティ</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        /// <returns>ログに出力する情報を保持するコレクションオブジェクト</returns>
        public static Hashtable LogAddProperties(object obj, Hashtable kv = null)
        {
            //エンティティ内容を出力する文字列の作成用StringBuilderオブジェクト
            StringBuilder sb = new StringBuilder();
            // Header line; one indented line per property follows it.
            sb.AppendLine("以下に表示");

            //obj内のプロパティを走査
            PropertyInfo[] infos = obj.GetType().GetProperties();
            // Walks the public properties of the runtime type, not of the declared parameter type.
            for (int i = 0; i < infos.Length; i++)
            {
                PropertyInfo pi = infos[i];

                //値が取得できないプロパティはスキップ
                if (!pi.CanRead)
                {
                    continue;
                }

                //プロパティの値を取得
                object value = pi.GetValue(obj, null);

                //値が設定されていなければスキップ
                if (value is null)
                {
                    continue;
                }

                //プロパティ名と取得した値を出力する文字列の作成用StringBuilderオブジェクトに設定
                sb.AppendLine("\u3000\u3000[" + pi.Name + "] " + value.ToString());
            }

            //ログに出力する情報を保持するコレクションオブジェクトにエンティティの内容を追加する
            kv = LogAdd("エンティティ内容", sb.ToString(), kv);
            // The whole listing is stored as one multi-line value. For example, Id = 5 and Name =
            // null give the header plus the single line "[Id] 5", because the null Name is
            // dropped.
            return kv;
        }

        /// <summary>
        /// 情報メッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogInfo(string message)
        {
            // Passing null lets Logging create the table, so only the level item and the message
            // are written.
            LogWriterUtility.LogInfo(message, null);
        }

        /// <summary>
        /// 情報メッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        public static void LogInfo(string message, Hashtable kv)
        {
            // The enum is cast to int both for the threshold comparison and as the index into
            // LogLevelName.
            Logging(message, kv, (int)LogLevel.INFO);
        }


        /// <summary>
        /// デバッグメッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogDebug(string message)
        {
            LogWriterUtility.LogDebug(message, null);
        }

        public static void LogDebug(string message, Hashtable kv)
        {
            Logging(message, kv, (int)LogLevel.DEBUG);
        }

        /// <summary>
        /// 注意メッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogWarn(string message)
        {
            LogWriterUtility.LogWarn(message, null);
        }

        public static void LogWarn(string message, Hashtable kv)
        {
            Logging(message, kv, (int)LogLevel.WARN);
        }

        /// <summary>
        /// エラーメッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogError(string message)
        {
            LogWriterUtility.LogError(message, null);
        }

        public static void LogError(string message, Hashtable kv)
        {
            Logging(message, kv, (int)LogLevel.ERR);
        }

        /// <summary>
        /// 重大なエラーメッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogFatal(string message)
        {
            LogWriterUtility.LogFatal(message, null);
        }

        public static void LogFatal(string message, Hashtable kv)
        {
            Logging(message, kv, (int)LogLevel.FATAL);
        }

        /// <summary>
        /// 情報メッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogLineInfo(string message)
        {
            // Line variants take no item table and write a single line to the same trace file as
            // Logging.
            LoggingLine(message, (int)LogLevel.INFO);
        }

        /// <summary>
        /// デバッグメッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogLineDebug(string message)
        {
            LoggingLine(message, (int)LogLevel.DEBUG);
        }

        /// <summary>
        /// 注意メッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogLineWarn(string message)
        {
            LoggingLine(message, (int)LogLevel.WARN);
        }

        /// <summary>
        /// エラーメッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogLineError(string message)
        {
            LoggingLine(message, (int)LogLevel.ERR);
        }

        /// <summary>
        /// 重大なエラーメッセージの出力
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void LogLineFatal(string message)
        {
            LoggingLine(message, (int)LogLevel.FATAL);
        }

        /// <summary>
        /// メモリ情報のログ出力
        /// </summary>
        public static void LogMemDebug()
        {
            // Short-circuit evaluation means _myConfig is read only after LoadSetting has filled
            // it, and the output appears only when the configured level is 0.
            if (LogWriterUtility.LoadSetting() <= 0 && _myConfig.LogLevel <= (int)LogLevel.DEBUG)
            {
                using (PerformanceCounter perfAvailMem = new PerformanceCounter())
                {
                    perfAvailMem.CategoryName = "Memory";
                    perfAvailMem.CounterName = "Available KBytes";

                    //初回の値を初期化
                    perfAvailMem.NextValue();           //初回は0を返すため

                    // The working set is in bytes, so it is divided by 1024 twice; the counter
                    // reports kilobytes, so it is divided once. For example, 2,097,152 KB is shown
                    // as 2,048.0MB, right-aligned in six characters.
                    LogWriterUtility.LoggingLine("メモリ情報 " + string.Format("  使用: {0,6:#,##0.0}MB", Environment.WorkingSet / 1024d / 1024d) + string.Format("  空き: {0,6:#,##0.0}MB", perfAvailMem.NextValue() / 1024.0f), (int)LogLevel.DEBUG);
                }
            }
        }

        /// <summary>
        /// 古いログの削除
        /// </summary>
        public static void LogClean()
        {
            if (LogWriterUtility.LoadSetting() <= 0)
            {
                // Each pattern is pruned on its own, so the retention count applies separately to
                // trace files and to SQL files.
                DeleteLog("*-TRC.log");
                DeleteLog("*-SQL.log");
            }
        }

        private static void DeleteLog(string pattern)
        {
            // The folder is trimmed the same way the writers trim it, so pruning looks in the
            // directory they write to.
            FileInfo[] fi = GetFilesOrderByDate(MyConfig.LogOutputFolder.TrimEnd('\\'), pattern);
            if (fi.Count() > MyConfig.LogRetentionNum)
            {
                int idx = 0;
                // The list is newest first, so deleting from position LogRetentionNum onward
                // removes the oldest files. With retention 10 and 12 files, i runs from 11 to 12,
                // deleting indexes 10 and 11.
                for (int i = MyConfig.LogRetentionNum + 1, loopTo = fi.Count(); i <= loopTo; i++)
                {
                    idx = i - 1;
                    fi[idx].Delete();
                }
            }
        }

        private static FileInfo[] GetFilesOrderByDate(string Path, string pattern)
        {
            var dir = new DirectoryInfo(Path);
            // Matches only files directly in the folder, not in subfolders.
            FileInfo[] FileArray = dir.GetFiles(pattern);             //パターンに一致するファイルをすべて取得

            //ファイル数分の領域を確保
            DateTime[] SortTargetArray = new DateTime[FileArray.Length];

            //確保した個数分のファイル最終更新日時を分類対象の配列にセットする
            for (int i = 0, loopTo = FileArray.Length - 1; i <= loopTo; i++)
                SortTargetArray[i] = FileArray[i].LastWriteTime;

            //第一引数に指定した配列を基準に第二引数に指定した配列をソートする。デフォルトでは昇順となる。
            Array.Sort(SortTargetArray, FileArray);           //最終更新日を使ってソート

            Array.Reverse(FileArray);             //配列を反転

            // Returned newest first, which DeleteLog relies on to keep the leading entries.
            return FileArray;
        }

        /// <summary>
        /// 現在のログレベルを取得
        /// </summary>
        public static int GetLogLevel()
        {
            int type;

            // Without a configuration file this reports 1 (INFO), whatever the file would have
            // said.
            if (LoadSetting() > 0)
                type = 1;
            else
                type = MyConfig.LogLevel;

            return type;
        }

        /// <summary>
        /// 現在のログフォルダを取得
        /// </summary>
        public static string GetLogFolder()
        {
            string type = "";

            // An empty string signals that no configuration file was found.
            if (LoadSetting() > 0)
                type = "";
            else
                type = MyConfig.LogOutputFolder.TrimEnd('\\');

            return type;
        }

        /// <summary>
        /// 現在のログファイル名を取得
        /// </summary>
        public static string GetLogFileName()
        {
            string type = "";

            if (LoadSetting() > 0)
            {
                type = "";
            }
            else
            {
                DateTime d_date = DateTime.Now;
                // Appends only ".log", unlike the "-TRC.log" names that Logging and LoggingLine
                // create.
                type = d_date.ToString(MyConfig.LogOutputFormat) + ".log";
            }

            return type;
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="kv">ログに出力する情報を保持するコレクションオブジェクト</param>
        private static void Logging(string message, Hashtable kv, int loggingLevel)
        {
            // The message is written only when the configured level is at or below its own. With
            // the configured level at 2, LogInfo (1) is dropped and LogError (3) is written.
            if (LoadSetting() <= 0 && MyConfig.LogLevel <= loggingLevel)
            {
                //ログに出力する情報を保持するコレクションオブジェクトにログ出力レベルを追加する
                kv = LogAdd("ログ出力レベル", LogWriterUtility.LogLevelName[loggingLevel], kv);

                //現在のシステム日時を取得
                DateTime d_date = DateTime.Now;

                //ログのファイル名を作成
                string LogFileName = d_date.ToString(MyConfig.LogOutputFormat) + "-TRC.log";

                //ログのフォルダーと作成したファイル名をフルパスに変換
                string LogPath = MyConfig.LogOutputFolder.TrimEnd('\\') + @"\" + LogFileName;

                //ファイルの存在の有無を取得
                bool EsistFlg;
                // Used as the StreamWriter append flag: an existing file is appended to, and a
                // missing one is created.
                if (File.Exists(LogPath))
                    EsistFlg = true;
                else
                    EsistFlg = false;

                //ファイル抑制防止用のカウンタ
                int PermCounter = 0;
                bool written = false;
                // Retries while the file cannot be opened. A failure with the counter at 0 through
                // 30 sleeps 100 ms and tries again, so up to 32 attempts and about 3.1 seconds
                // pass before giving up.
                while (!written)
                {
                    //Shift_JISで書き込み(追加書き込み)
                    try
                    {
                        // The writer is opened inside the loop, so each retry reopens the file
                        // from scratch.
                        using (StreamWriter sw = new StreamWriter(LogPath, EsistFlg, System.Text.Encoding.GetEncoding("shift_jis")))
                        {
                            sw.WriteLine(new string('*', 80));
                            sw.WriteLine("[日時] {0}", d_date.ToString("yyyy/MM/dd HH:mm:ss.fff"));

                            // ログログレベル、画面名、ボタン名等を出力する情報を保持するコレクションオブジェクトに設定されている場合出力
                            if (kv != null)
                            {
                                // Hashtable enumeration order is not the order of insertion, so
                                // item lines may appear in any order.
                                foreach (var key in kv.Keys)
                                {
                                    sw.WriteLine("{0} : {1}", key, kv[key]);
                                }
                            }

                            //ログメッセージを出力
                            sw.WriteLine("[メッセージ]");
                            sw.WriteLine(message);
                        }
                        // Set only after the using block has disposed the writer, which ends the
                        // retry loop.
                        written = true;
                    }
                    catch (IOException ex)
                    {
                        //どうしてもファイルが開けないのであきらめる
                        if (PermCounter > 30)
                        {
                            // Reached on the 32nd consecutive IOException; the original exception
                            // propagates to the caller.
                            throw;
                        }
                        else
                        {
                            //0.1秒待つ
                            Thread.Sleep(100);
                            PermCounter += 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors other than IOException propagate at once, without a retry.
                        throw;
                    }
                }
            }
        }

        private static void LoggingLine(string message, int loggingLevel)
        {
            // Same gate as Logging: a configuration file must exist and the level must pass the
            // threshold.
            if (LoadSetting() <= 0 && MyConfig.LogLevel <= loggingLevel)
            {
                //現在のシステム日時を取得
                DateTime d_date = DateTime.Now;

                //ログのファイル名を作成
                string LogFileName = d_date.ToString(MyConfig.LogOutputFormat) + "-TRC.log";

                //ログのフォルダーと作成したファイル名をフルパスに変換
                string LogPath = MyConfig.LogOutputFolder.TrimEnd('\\') + @"\" + LogFileName;

                //ファイルの存在の有無を取得
                bool EsistFlg;
                if (File.Exists(LogPath))
                    EsistFlg = true;
                else
                    EsistFlg = false;

                //ファイル抑制防止用のカウンタ
                int PermCounter = 0;
                bool written = false;
                while (!written)
                {
                    //Shift_JISで書き込み(追加書き込み)
                    try
                    {
                        using (var sw = new StreamWriter(LogPath, EsistFlg, Encoding.GetEncoding("shift_jis")))
                        {
                            string strNow = d_date.ToString("yyyy/MM/dd HH:mm:ss.fff");
                            // Writes one line in the form "[yyyy/MM/dd HH:mm:ss.fff] message",
                            // interleaved with Logging's framed blocks in the same file.
                            sw.WriteLine("[" + strNow + "] " + message);
                        }
                        written = true;
                    }
                    catch (IOException ex)
                    {
                        //どうしてもファイルが開けないのであきらめる
                        if (PermCounter > 30)
                        {
                            throw;
                        }
                        else
                        {
                            //0.1秒待つ
                            Thread.Sleep(100);
                            PermCounter += 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 設定ファイルの読み込み
        /// </summary>
        private static int LoadSetting()
        {
            int type;

            // The configuration is looked up next to the executable, not in the working directory.
            string logConfigPath = AppDomain.CurrentDomain.BaseDirectory + "LogWriter.Config.xml";
            var serializer = new XmlSerializer(typeof(LogWriterSettings));

            //設定ファイルが存在しなければエラーで戻る
            if (!File.Exists(logConfigPath))
            {
                // A nonzero result tells callers to skip logging altogether, so a missing file
                // silently disables output.
                type = 1;
            }
            else
            {
                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                using (var fs = new FileStream(logConfigPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The configuration is deserialized again on every call, so edits to the file
                    // take effect on the next logging call.
                    MyConfig = (LogWriterSettings)serializer.Deserialize(fs);
                    fs.Close();
                }

                //ログ出力先フォルダが空白なら標準値を指定
                if (_myConfig.LogOutputFolder.Length < 1)
                {
                    // A blank folder setting is replaced with a log folder under the application
                    // base directory.
                    _myConfig.LogOutputFolder = AppDomain.CurrentDomain.BaseDirectory + @"\log";
                }

                //ログ出力先フォルダが存在しなければ作成
                if (!Directory.Exists(_myConfig.LogOutputFolder))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(_myConfig.LogOutputFolder);
                }

                // Zero means the configuration was loaded and the folder exists.
                type = 0;
            }

            return type;
        }
    }
}
