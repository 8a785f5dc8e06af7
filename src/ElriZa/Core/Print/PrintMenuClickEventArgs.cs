/*
 * Carries a total page count and a current page number as read-only values that are fixed when the
 * object is built.
 */
namespace Norroto.ElriZa.Core.Print
{
    public class PrintMenuClickEventArgs
    {
        #region メンバ変数
        private int _totalPage = 0;
        private int _nowPage = 0;
        #endregion

        #region 初期化

        /// <summary>
        /// Both numbers are stored as given, with no range check, so a current page above the
        /// total, or a negative value, is kept unchanged.
        /// </summary>
        public PrintMenuClickEventArgs(int totalPage, int nowPage)
        {
            _totalPage = totalPage;
            _nowPage = nowPage;
        }
        #endregion

        /// <summary>
        /// 全ページ数
        /// </summary>
        public int TotalPage
        {
            get
            {
                return _totalPage;
            }
        }
        /// <summary>
        /// 現在のページ
        /// </summary>
        public int NowPage
        {
            get
            {
                return _nowPage;
            }
        }
    }
}
