namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.AppSetting
{
    /// <remarks>Postgres関連クラス</remarks>
    public class Postgres
    {
        /// <summary>
        /// バックアップ実行時のパス
        /// </summary>
        public const string PATH_PG_DUMP = "C:\\sc-postgres10\\bin\\pg_dump.exe";

        /// <summary>
        /// バックアップ実行 exeファイル名
        /// </summary>
        public const string EXEC_PG_DUMP = "pg_dump";

        /// <summary>
        /// バックアップ（リストア）実行時のパス
        /// </summary>
        public const string PATH_PG_RESTORE = "C:\\sc-postgres10\\bin\\pg_restore.exe";

        /// <summary>
        /// バックアップ（リストア） 実行 exeファイル名
        /// </summary>
        public const string EXEC_PG_RESTORE = "pg_restore";

        /// <summary>
        /// psql実行時のパス
        /// </summary>
        public const string PATH_PSQL = "C:\\sc-postgres10\\bin\\psql.exe";

        /// <summary>
        /// psql実行 exeファイル名
        /// </summary>
        public const string EXEC_PSQL = "psql";

        /// <summary>
        /// 例外メッセージ
        /// </summary>
        public const string EXCEPTION_CONNECTION_NULL = "The Connection is not set.";

        /// <summary>
        /// 例外メッセージ
        /// </summary>
        public const string EXCEPTION_CONNECTION_NOT_OPEN = "The Connection is not open.";

        /// <summary>
        /// 例外メッセージ
        /// </summary>
        public const string EXCEPTION_CONNECTION_BROKEN = "The Connection is broken.";

        /// <summary>
        /// 例外 SQLSTATEコード
        /// </summary>
        public const string EXCEPTION_CODE_LOCK_WAIT = "55P03";

        /// <summary>
        /// 例外メッセージ
        /// </summary>
        public const string EXCEPTION_CONNECTION_NOT_OPEN2 = "Connection is not open";
    }
}
