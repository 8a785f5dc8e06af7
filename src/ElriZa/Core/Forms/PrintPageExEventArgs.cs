/*
 * Carries the state of one printed or previewed page to page-print handlers: the print type, the
 * current page number, left-right and top-bottom justify values, and the page range selection with
 * its start and end. PrintType and CurrentPage have protected internal setters, so only this
 * assembly or derived types can change them, while handlers can set the rest. CurrentPageForRange
 * combines CurrentPage with OrderPageStart to give the page number within the whole document when
 * a range is chosen.
 */
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Print;

using Microsoft.VisualBasic;

using System;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace Norroto.ElriZa.Core.Forms
{
    public class PrintPageExEventArgs : EventArgs
    {
        public enum PrintTypeList : int
        {
            Print = 0,
            PreView = 1,
            PreViewPrint = 2
        }

        private PrintTypeList _printType;
        public PrintTypeList PrintType
        {
            get { return _printType; }
            protected internal set { _printType = value; }
        }

        private int _currentPage;
        public int CurrentPage
        {

            get { return _currentPage; }
            protected internal set { _currentPage = value; }
        }


        /// <summary>
        /// With a page range and OrderPageStart 5, CurrentPage 1 gives 5 - 1 + 1 = 5 and
        /// CurrentPage 3 gives 7. With AllPage, or with a start of 0 or below, CurrentPage is
        /// returned unchanged.
        /// </summary>
        public int CurrentPageForRange
        {
            get
            {
                int ret;

                if (_printPageRange == PrintOrderSetting.PrintPageRangeList.AllPage)
                {
                    ret = _currentPage;
                }
                else
                {
                    //範囲指定の場合、0スタートなのでデクリメントしてカウントする
                    if (_orderPageStart > 0)
                    {
                        ret = _orderPageStart - 1 + _currentPage;
                    }
                    else
                    {
                        ret = _currentPage;
                    }
                }

                return ret;
            }
        }



        //印刷実行用

        private float _justifyLeftRight;
        public float JustifyLeftRight
        {

            get { return _justifyLeftRight; }
            set { _justifyLeftRight = value; }
        }

        private float _justifyTopBottom;
        public float JustifyTopBottom
        {

            get { return _justifyTopBottom; }
            set { _justifyTopBottom = value; }
        }

        private PrintOrderSetting.PrintPageRangeList _printPageRange;
        public PrintOrderSetting.PrintPageRangeList PrintPageRange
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

        private int _orderPageStart;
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

        private int _orderPageEnd;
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
        /// The defaults describe a plain print of the whole document: page 0, no justify offset,
        /// and the AllPage range with start and end both at 0.
        /// </summary>
        public PrintPageExEventArgs()
        {
            _printType = PrintTypeList.Print;
            _currentPage = 0;
            _justifyLeftRight = 0.0F;
            _justifyTopBottom = 0.0F;
            _printPageRange = PrintOrderSetting.PrintPageRangeList.AllPage;
            _orderPageStart = 0;
            _orderPageEnd = 0;
        }

    }
}
