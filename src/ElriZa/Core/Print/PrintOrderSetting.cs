/*
 * Holds the options for one print request: the page range (all pages, the current page, or a given
 * span), the start and end of that span, whether copies are collated, and how many copies to
 * print. Each property reads or writes its field directly with no validation. A start page after
 * the end page, or a copy count of zero or below, is stored exactly as set.
 */
using System;

namespace Norroto.ElriZa.Core.Print
{
    public class PrintOrderSetting
    {
        /// <summary>
        /// The explicit values make AllPage equal 0, which is also the default for any field of
        /// this type that has not been assigned.
        /// </summary>
        public enum PrintPageRangeList
        {
            /// <summary>
            /// すべてのページ
            /// </summary>
            AllPage=0,
            /// <summary>
            /// 現在のページ
            /// </summary>
            NowPage=1,
            /// <summary>
            /// 指定したページのみ
            /// </summary>
            OrderPage=2,
        }

        private PrintPageRangeList _printPageRange;
        /// <summary>
        /// The start and end pages are described as the span used with OrderPage, and both stay 0
        /// until they are set.
        /// </summary>
        private int _orderPageStart;
        private int _orderPageEnd;
        /// <summary>
        /// This field backs isCollated, whose name starts with a lowercase letter unlike the other
        /// properties here.
        /// </summary>
        private bool _isCollated;
        private int _nCopies;



        /// <summary>
        /// Defaults to all pages, an empty span, uncollated output and a single copy.
        /// </summary>
        public PrintOrderSetting()
        {
            _printPageRange = PrintPageRangeList.AllPage;
            _orderPageStart = 0;
            _orderPageEnd = 0;
            _isCollated = false;
            _nCopies = 1;
        }

        /// <summary>
        /// レポートを印刷する際のページ範囲オプション
        /// </summary>
        public PrintPageRangeList PrintPageRange
        {
            get
            {
                return _printPageRange;
            }
            set
            {
                _printPageRange = value;
            }
        }

        /// <summary>
        /// 印刷範囲設定時の開始ページ
        /// </summary>
        public int OrderPageStart
        {
            get
            {
                return _orderPageStart;
            }
            set
            {
                _orderPageStart = value;
            }
        }
        /// <summary>
        /// 印刷範囲設定時の終了ページ
        /// </summary>
        public int OrderPageEnd
        {
            get
            {
                return _orderPageEnd;
            }
            set
            {
                _orderPageEnd = value;
            }
        }
        /// <summary>
        /// 印刷ステータスボックスの [部単位で印刷] チェック ボックスがオンかどうかを示す値
        /// </summary>
        public Boolean isCollated
        {
            get
            {
                return _isCollated;
            }
            set
            {
                _isCollated = value;
            }
        }

        /// <summary>
        /// 印刷部数の設定
        /// </summary>
        public int NCopies
        {
            get
            {
                return _nCopies;
            }
            set
            {
                _nCopies = value;
            }
        }
    }
}
