namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.Status
{
    /// <remarks>Ｂ２クラウド関連クラス</remarks>
    public class B2Info
    {
        /// <summary>
        /// システムエラーの情報を表示する
        /// </summary>
        public const string TB_SYS_INFO = "SystemErrorResponse";

        /// <summary>
        /// ダミーパスワード
        /// </summary>
        public const string DummyPass = "********************";

        /// <summary>
        /// ユーザ情報管理テーブル
        /// </summary>
        public const string TB_USER_INFO = "ユーザ情報管理テーブル";

        /// <summary>
        /// 請求先マスタ
        /// </summary>
        public const string TB_SEIKYUU_MST = "請求先マスタ";

        /// <summary>
        /// 顧客情報マスタ
        /// </summary>
        public const string TB_KOKYAKU_MST = "顧客情報マスタ";

        /// <summary>
        /// ペイメント加盟店番号
        /// </summary>
        public const string TB_PAYMENT_INFO = "ペイメント加盟店番号";

        /// <summary>
        /// 運賃マスタ
        /// </summary>
        public const string TB_UNCHIN_MST = "運賃マスタ";

        /// <summary>
        /// 地帯別運賃
        /// </summary>
        public const string TB_UCHITAIB_INFO = "地帯別運賃";

        /// <summary>
        /// 特定運賃
        /// </summary>
        public const string TB_UTOKUTEI_INFO = "特定運賃";

        /// <summary>
        /// 顧客情報の更新項目
        /// </summary>
        public struct KOKYAKU_INFO
        {
            /// <summary>
            /// eーMｏｎｅｙ
            /// </summary>
            public string EM_FLG;

            /// <summary>
            /// 営業倉庫前払い
            /// </summary>
            public string COLLECT_FLG;

            /// <summary>
            /// カード払い
            /// </summary>
            public string CARD_PAYMENT_FLG;

            /// <summary>
            /// 保管開始日数
            /// </summary>
            public string STORAGE_AGE_FLG;

            /// <summary>
            /// KOKYAKU_INFO is a struct, so assigning it copies every field. Setting a field on a
            /// copy does not change the original, and every field starts as null.
            /// </summary>
            public string E_MONEY_FLG;
        }

        /// <summary>
        /// ＸＭＬデータステータス
        /// </summary>
        /// <remarks></remarks>
        public enum XML_STATUS
        {
            /// <summary>
            /// 帳票発行処理の最終コード
            /// </summary>
            /// <remarks></remarks>
            Status_OK = 0,

            /// <summary>
            /// ユーザ認証エラー
            /// </summary>
            /// <remarks></remarks>
            Status_NotUser = 1,

            /// <summary>
            /// 再取得要求エラー
            /// </summary>
            /// <remarks></remarks>
            Status_ReDownLoad = 2,

            /// <summary>
            /// 継続使用制限エラー（再度ログインしてください）
            /// </summary>
            /// <remarks></remarks>
            Status_FirstUse = 3,

            /// <summary>
            /// 継続使用制限エラー（継続使用を中止いたしました。）
            /// </summary>
            /// <remarks></remarks>
            Status_Stop = 4,

            /// <summary>
            /// 継続使用制限エラー（B2認証無効メッセージ出力）
            /// </summary>
            /// <remarks></remarks>
            Status_NotB2User = 5,

            /// <summary>
            /// 継続使用制限エラー（メンテメッセージ出力）
            /// </summary>
            /// <remarks></remarks>
            Status_Meintenance = 6,

            /// <summary>
            /// 削除ユーザ
            /// </summary>
            /// <remarks></remarks>
            Status_DelUser = 9,

            /// <summary>
            /// システムエラー
            /// </summary>
            /// <remarks></remarks>
            Status_SysErr = 99,

            /// <summary>
            /// 原因不明エラー
            /// </summary>
            /// <remarks></remarks>
            Status_EtcErr = 90
        }

        /// <summary>
        /// 返却値
        /// </summary>
        /// <remarks></remarks>
        public enum RETURN_TYPE
        {
            /// <summary>
            /// 正常
            /// </summary>
            SUCCESS = 0,

            /// <summary>
            /// エラー
            /// </summary>
            ERR = -1,

            /// <summary>
            /// タイムアウトエラー
            /// </summary>
            TIMEOUT_ERR = -2
        }

        /// <summary>
        /// B2ｸﾗｳﾄﾞXMLﾚｽﾎﾟﾝｽに対するﾁｪｯｸ結果
        /// </summary>
        public enum RecvXmlCheckState
        {
            /// <summary>
            /// 問題ない
            /// </summary>
            Correct = 0,

            /// <summary>
            /// 不正
            /// </summary>
            NG = 1,

            /// <summary>
            /// ｴﾗｰ
            /// </summary>
            Err = -1,

            /// <summary>
            /// その他
            /// </summary>
            Etc = 9
        }

    }
}
