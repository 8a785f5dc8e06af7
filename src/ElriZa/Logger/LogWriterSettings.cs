/*
 * Holds the logging settings that LogWriterUtility deserializes from XML. Every value is kept as a
 * raw string, and two read-only properties turn the level and the retention count into integers,
 * using fixed defaults when the text is not numeric.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Norroto.Elriza.Logger
{
    /// <summary>
    /// ログ出力設定ファイルの値格納用クラス
    /// </summary>
    public class LogWriterSettings
    {
        /// <summary>
        /// ログ出力フォルダ
        /// </summary>
        private string _logOutputFolder;

        /// <summary>
        /// ログ出力フォルダ
        /// </summary>
        public string LogOutputFolder
        {
            // LogWriterUtility trims any trailing backslashes before it appends a file name, so
            // the folder may be given with or without one.
            get
            {
                return this._logOutputFolder;
            }

            set
            {
                this._logOutputFolder = value;
            }
        }

        /// <summary>
        /// ログ出力フォーマット
        /// </summary>
        private string _logOutputFormat;

        /// <summary>
        /// ログ出力フォーマット
        /// </summary>
        public string LogOutputFormat
        {
            // The logger passes this to DateTime.ToString to build file names, so it must be a
            // date format string; for example "yyyyMMdd" gives one trace file per day.
            get
            {
                return this._logOutputFormat;
            }

            set
            {
                this._logOutputFormat = value;
            }
        }

        /// <summary>
        /// ログ保持数
        /// </summary>
        private string _logRetention;

        /// <summary>
        /// ログ保持数
        /// </summary>
        public string LogRetention
        {
            // Raw text, read through LogRetentionNum.
            get
            {
                return this._logRetention;
            }

            set
            {
                this._logRetention = value;
            }
        }

        /// <summary>
        /// ログ出力レベル
        /// </summary>
        private string _logOutputLevel;

        /// <summary>
        /// ログ出力レベル
        /// </summary>
        public string LogOutputLevel
        {
            // Raw text, read through LogLevel.
            get
            {
                return this._logOutputLevel;
            }

            set
            {
                this._logOutputLevel = value;
            }
        }

        /// <summary>
        /// ログ出力レベル
        /// </summary>
        public int LogLevel
        {
            get
            {
                int result;
                // Text that IsNumeric rejects, such as "abc", yields 1, which is the INFO
                // threshold, so debug output is suppressed. "0" lets every level through.
                if (Information.IsNumeric(LogOutputLevel))
                    result = Conversions.ToInteger(LogOutputLevel);
                else
                    result = 1;
                return result;
            }
        }

        /// <summary>
        /// ログ保持数
        /// </summary>
        public int LogRetentionNum
        {
            get
            {
                int result;
                // Text that is not numeric falls back to keeping 10 files. "5" makes DeleteLog
                // keep only the five newest files for each pattern.
                if (Information.IsNumeric(LogRetention))
                    result = Conversions.ToInteger(LogRetention);
                else
                    result = 10;
                return result;
            }
        }
    }
}
