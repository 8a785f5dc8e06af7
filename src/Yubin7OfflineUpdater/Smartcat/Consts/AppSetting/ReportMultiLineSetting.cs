namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.AppSetting
{
    /// <remarks>ユーザー帳票出力で混在するレイアウトを使用するユーザー設定クラス</remarks>
    public class ReportMultiLineSetting
    {

        /// <summary>
        /// デフォルト行数
        /// </summary>
        public const int DEFAULT_ROW = 2;

        /// <summary>
        /// レーザーコレ（2行）
        /// </summary>
        /// <remarks></remarks>
        public enum LASERCOLLE_2LINE
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 26,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L2 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 26,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2
        }

        /// <summary>
        /// レーザーA4ＥＣ伝票番号
        /// </summary>
        /// <remarks></remarks>
        public enum LASERCOLLE_A4ECNOHINSYO
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 28,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 28,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 10,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_L1 = 36,

            /// <summary>
            /// 出荷店規制情報1とコメント1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_L1 = 36,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_L1 = 36,

            /// <summary>
            /// 商品明細
            /// </summary>
            /// <remarks>固定長作成時の改造</remarks>
            N_SYOHIN_M_L1 = 50,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_RO1 = 3,

            /// <summary>
            /// 出荷店規制情報1とコメント1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_RO1 = 3,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_RO1 = 2,

            /// <summary>
            /// 商品明細
            /// </summary>
            /// <remarks>固定長作成時の改造</remarks>
            N_SYOHIN_M_RO1 = 2
        }

        /// <summary>
        /// レーザーA5多面
        /// </summary>
        /// <remarks></remarks>
        public enum LASERCOLLE_A5MULTI
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 28,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 28,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 10,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2
        }

        /// <summary>
        /// レーザーＥＣ伝票番号
        /// </summary>
        /// <remarks></remarks>
        public enum LASERCOLLE_ECNOHINSYO
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 26,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L2 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 26,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_L1 = 36,

            /// <summary>
            /// 出荷店規制情報1とコメント1 
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_L1 = 36,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_L1 = 36,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_RO1 = 3,

            /// <summary>
            /// 出荷店規制情報1とコメント1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_RO1 = 3,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_RO1 = 2
        }

        /// <summary>
        /// レーザーコレクト（ロールラベル）
        /// </summary>
        /// <remarks></remarks>
        public enum LASERCOLLE_LCATNOHINSYO
        {
            /// <summary>
            /// 備考空欄（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 28,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_L1 = 28,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_L1 = 28,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_L1 = 28,

            /// <summary>
            /// 備考空白行（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_RO1 = 4,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_RO1 = 4,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_RO1 = 2
        }

        /// <summary>
        /// レーザーにゃPOS
        /// </summary>
        public enum LASERNEKOPOSU_A5MULTI
        {
            /// <summary>
            /// 品名①
            /// </summary>
            L_HINNAME1_L1 = 36,

            /// <summary>
            /// 品名②
            /// </summary>
            L_HINNAME2_L1 = 36,

            /// <summary>
            /// 品名①
            /// </summary>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            L_HINNAME2_RO1 = 2,
        }


        /// <summary>
        /// レーザー着時間（2行）
        /// </summary>
        /// <remarks></remarks>
        public enum LASERTIME_2LINE
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 受取人制限理由
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 24,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L2 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 26,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 受取人制限理由
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2
        }


        /// <summary>
        /// レーザー発払い３行
        /// </summary>
        /// <remarks></remarks>
        public enum LASERHATU_3LINE
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 備考空欄（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 22,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 備考空欄（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2
        }

        /// <summary>
        /// レーザーA4ＥＣ伝票番号
        /// </summary>
        /// <remarks></remarks>
        public enum LASERHATU_A4ECNOHINSYO
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 28,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 28,

            /// <summary>
            /// 備考空欄（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 20,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 36,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L3 = 24,
            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_L1 = 36,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_L1 = 36,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_L1 = 36,

            /// <summary>
            /// 商品明細
            /// </summary>
            /// <remarks>固定長作成時の改造</remarks>
            N_SYOHIN_M_L1 = 50,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 備考空白行（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO3 = 2,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_RO1 = 3,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_RO1 = 3,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_RO1 = 2,

            /// <summary>
            /// 商品明細
            /// </summary>
            /// <remarks>固定長作成時の改造</remarks>
            N_SYOHIN_M_RO1 = 2
        }

        /// <summary>
        /// レーザー発払い・A5多面
        /// </summary>
        /// <remarks></remarks>
        public enum LASERHATU_A5MULTI
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 28,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 28,

            /// <summary>
            /// 備考空欄（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 20,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 36,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L3 = 24,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 備考空白行（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO3 = 2
        }

        /// <summary>
        /// レーザー発払い・ＥＣ伝票番号
        /// </summary>
        /// <remarks></remarks>
        public enum LASERHATU_ECNOHINSYO
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 30,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 30,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L2 = 30,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 30,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_L1 = 36,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_L1 = 36,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_L1 = 36,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_RO1 = 3,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_RO1 = 3,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_RO1 = 2
        }

        /// <summary>
        /// レーザーゆうメールＥＣ宛名１行
        /// </summary>
        /// <remarks></remarks>
        public enum LASERMAIL_ECNOHINSYO
        {
            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_L1 = 36,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_L1 = 36,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_L1 = 36,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_RO1 = 3,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_RO1 = 3,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_RO1 = 2
        }

        /// <summary>
        /// レーザー発払い（ロールラベル）
        /// </summary>
        /// <remarks></remarks>
        public enum LASERHATU_LCATNOHINSYO
        {
            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_L1 = 28,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_L1 = 28,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_L1 = 28,
            /// <summary>
            /// 備考空欄（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 28,

            /// <summary>
            /// 備考空白行（将来変更の可能性もあるため領域を残す）
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 荷扱
            /// </summary>
            /// <remarks></remarks>
            C_NOSI_NAIRE_RO1 = 4,

            /// <summary>
            /// 出荷店規制情報と出荷店備考1
            /// </summary>
            /// <remarks></remarks>
            C_SYUKA_BIKO_RO1 = 4,

            /// <summary>
            /// 決済方法
            /// </summary>
            /// <remarks></remarks>
            C_KESSAI_METHOD_RO1 = 2
        }

        /// <summary>
        /// サーマル（213）
        /// </summary>
        /// <remarks>20052001対応（サーマルとレーザー２行の差分は品名と備考の文字数）</remarks>
        public enum THERMALCOLLE_213
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 22,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L2 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 26,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2
        }


        /// <summary>
        /// サーマル（240）
        /// </summary>
        /// <remarks></remarks>
        public enum THERMALCOLLE_240
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 26,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L2 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L2 = 26,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L2 = 26,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO2 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO2 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO2 = 2
        }

        /// <summary>
        /// サーマル発払い（210）
        /// </summary>
        /// <remarks>20052001対応</remarks>
        public enum THERMALHATU_210
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 20,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L2 = 20,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO2 = 2
        }

        /// <summary>
        /// サーマル発払い
        /// </summary>
        /// <remarks></remarks>
        public enum THERMALHATU_230
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 20,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L2 = 20,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2,

            /// <summary>
            /// 摘要欄
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO2 = 2
        }

        /// <summary>
        /// サーマル着時間（203）
        /// </summary>
        /// <remarks>20052001対応</remarks>
        public enum THERMALTIME_203
        {
            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_L1 = 26,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_L1 = 26,

            /// <summary>
            /// 備考
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_L1 = 22,

            /// <summary>
            /// 品名①
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME1_RO1 = 2,

            /// <summary>
            /// 品名②
            /// </summary>
            /// <remarks></remarks>
            L_HINNAME2_RO1 = 2,

            /// <summary>
            /// 備考
            /// </summary>
            /// <remarks></remarks>
            L_KIJIRAN_RO1 = 2
        }
    }
}
