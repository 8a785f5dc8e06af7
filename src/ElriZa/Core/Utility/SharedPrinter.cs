/*
 * Converts a page's hard margin, given in hundredths of an inch as PageSettings reports it, to
 * whole millimetres rounded half away from zero. The PrintPageEventArgs overloads read the margin
 * and pass it on to the float overloads.
 */
using System;

namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// 共通クラス。印刷処理
    /// </summary>
    public class SharedPrinter
    {
        /// <summary>
        /// 使用しているプリンタのX方向の印刷可能でない領域(mm)を返す
        /// </summary>
        public static int HardMarginXOfMM(float hardMarginX)
        {
            // There are 0.254 mm per hundredth of an inch, so a margin of 25 gives 6.35, which
            // rounds to 6, and 30 gives 7.62, which rounds to 8.
            return System.Convert.ToInt32(SharedNumeric.RoundUpDown(System.Convert.ToDecimal(hardMarginX * 0.254), 0));
        }

        /// <summary>
        /// 使用しているプリンタのX方向の印刷可能でない領域(mm)を返す
        /// </summary>
        public static int HardMarginXOfMM(System.Drawing.Printing.PrintPageEventArgs pArgs)
        {
            return SharedPrinter.HardMarginXOfMM(pArgs.PageSettings.HardMarginX);
        }

        /// <summary>
        /// 使用しているプリンタのY方向の印刷可能でない領域(mm)を返す
        /// </summary>
        public static int HardMarginYOfMM(float hardMarginX)
        {
            return System.Convert.ToInt32(SharedNumeric.RoundUpDown(System.Convert.ToDecimal(hardMarginX * 0.254), 0));
        }

        /// <summary>
        /// 使用しているプリンタのY方向の印刷可能でない領域(mm)を返す
        /// </summary>
        public static int HardMarginYOfMM(System.Drawing.Printing.PrintPageEventArgs pArgs)
        {
            return SharedPrinter.HardMarginYOfMM(pArgs.PageSettings.HardMarginY);
        }
    }
}
