namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{

    /// <remarks>帳票区分クラス</remarks>
    public class layoutPattern
    {
        /// <summary >
        /// 変更可否区分
        /// </summary>
        /// <remarks >TM_HINSYU.HENKO_KAHI_FLGの帳票更新範囲で使用</remarks>
        public const string HENKO_KAHI_FLG_SINKI = "0";

        /// <summary >
        /// 不可：基本帳票
        /// </summary>
        public const string HENKO_KAHI_FLG_KIHON = "1";

        /// <summary>
        /// 可：ユーザ帳票
        /// </summary>
        public const string HENKO_KAHI_FLG_USER = "2";

        /// <summary>
        /// 標準
        /// </summary>
        public const string StandardKbn = "0";

        /// <summary>
        /// ecat
        /// </summary>
        public const string EcatKbn = "1";

        /// <summary>
        /// B2クラウド
        /// </summary>
        public const string B2Kbn = "2";

        /// <summary>
        /// え快適便ファイルからの2次元
        /// </summary>
        /// <remarks></remarks>
        public const string Ehiden2Kbn = "3";
    }
}
