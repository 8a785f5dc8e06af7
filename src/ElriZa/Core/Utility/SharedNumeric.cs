/*
 * Rounds a decimal to a given number of decimal places in three ways: away from zero, toward zero,
 * and half away from zero. Each scales by 10 to the power of digits, applies Ceiling or Floor
 * depending on the sign, and divides back.
 */
using System;

namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// 共通クラス。数値処理
    /// </summary>
    public class SharedNumeric
    {
        /// <summary>
        /// 小数点桁数指定を指定して切り上げ
        /// </summary>
        public static decimal RoundUp(decimal value, int digits)
        {
            //10のn乗
            double strNum = Math.Pow(10, digits);
            // 10^digits is computed in double. A negative digits rounds to tens or higher, so
            // RoundUp(123m, -1) gives 130. digits above 28 overflow decimal and throw. With 2
            // digits, 1.231 gives 1.24 and -1.231 gives -1.24.
            decimal num = System.Convert.ToDecimal(strNum);

            if (decimal.Compare(value, 0) > 0)
            {
                return System.Convert.ToDecimal(Math.Ceiling(decimal.Multiply(value, num))) / num;
            }
            else
            {
                return System.Convert.ToDecimal(Math.Floor(decimal.Multiply(value, num))) / num;
            }
        }

        /// <summary>
        /// 小数点桁数指定を指定して切り下げ
        /// </summary>
        public static decimal RoundDown(decimal value, int digits)
        {
            //10のn乗
            double strNum = Math.Pow(10, digits);
            // Rounds toward zero: with 2 digits, 1.239 gives 1.23 and -1.239 gives -1.23.
            decimal num = System.Convert.ToDecimal(strNum);

            if (decimal.Compare(value, 0) > 0)
            {
                return System.Convert.ToDecimal(Math.Floor(decimal.Multiply(value, num))) / num;
            }
            else
            {
                return System.Convert.ToDecimal(Math.Ceiling(decimal.Multiply(value, num))) / num;
            }
        }

        /// <summary>
        /// 小数点桁数指定を指定して四捨五入
        /// </summary>
        public static decimal RoundUpDown(decimal value, int digits)
        {
            //10のn乗
            double strNum = Math.Pow(10, digits);
            // Shifting by 0.5 before Floor or Ceiling rounds halves away from zero: 2.345 gives
            // 2.35, -2.345 gives -2.35, and 2.344 gives 2.34.
            decimal num = System.Convert.ToDecimal(strNum);

            if (decimal.Compare(value, 0) > 0)
            {
                return System.Convert.ToDecimal(Math.Floor(decimal.Add(decimal.Multiply(value, num), 0.5m))) / num;
            }
            else
            {
                return System.Convert.ToDecimal(Math.Ceiling(decimal.Subtract(decimal.Multiply(value, num), 0.5m))) / num;
            }
        }
    }
}
