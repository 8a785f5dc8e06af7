using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Sort
{
    /// <summary>ソートの標準形式</summary>
    public class StandardComparer<T> : IComparer<T>
    {
        private ListSortDirection _direction;
        private PropertyDescriptor _property;

        /// <summary>
        /// 標準比較オブジェクトコンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ情報</param>
        /// <param name="direction">ソート方向</param>
        public StandardComparer(PropertyDescriptor prop, ListSortDirection direction)
        {
            _property = prop;
            _direction = direction;
        }

        /// <summary>
        /// 比較処理
        /// </summary>
        /// <param name="objX">比較X</param>
        /// <param name="objY">比較Y</param>
        /// <returns>比較結果</returns>
        public int Compare(T objX, T objY)
        {
            // Values are read by property name on every comparison rather than through the stored
            // descriptor.
            object valX = this.GetPropValue(objX, _property.Name);
            object valY = this.GetPropValue(objY, _property.Name);

            int result;

            if (_direction == ListSortDirection.Ascending)
            {
                result = this.CompareAsc(valX, valY);
            }
            else
            {
                result = this.CompareDesc(valX, valY);
            }

            return result;
        }
        /// <summary>ソートの基本データタイプ</summary>
        private enum SortDataTypes { TypeString = 0, TypeNumber = 1 }
        /// <summary>
        /// 昇順処理
        /// </summary>
        /// <param name="valX">比較X</param>
        /// <param name="valY">比較Y</param>
        /// <returns>昇順の比較値</returns>
        private int CompareAsc(object valX, object valY)
        {
            // Types not listed in the switch fall back to text comparison, unless both values
            // are of one comparable type such as DateTime.
            StandardComparer<T>.SortDataTypes IsNum = SortDataTypes.TypeString;
            if (valX != null || valY != null)
            {
                // The first non-null value picks the mode for both sides, so a pair where only one
                // side is null still compares as numbers when the other is numeric.
                switch (valX ?? valY)
                {
                    case string _:
                        break;

                    case decimal _:
                        IsNum = SortDataTypes.TypeNumber;
                        break;

                    case int _:
                        IsNum = SortDataTypes.TypeNumber;
                        break;

                    case long _:
                        IsNum = SortDataTypes.TypeNumber;
                        break;

                    case double _:
                        IsNum = SortDataTypes.TypeNumber;
                        break;
                }
            }

            if (IsNum == SortDataTypes.TypeString)
            {
                if (valX == null) { valX = ""; }
                if (valY == null) { valY = ""; }

                // Text mode compares ToString() output with culture-sensitive string ordering, but
                // two values of one comparable type compare by value.
                if (valX is IComparable cmp && valX.GetType() == valY.GetType()) { return cmp.CompareTo(valY); }
                return valX.ToString().CompareTo(valY.ToString());
            }
            else
            {
                // In number mode a null counts as zero, so an empty cell sorts between negative
                // and positive values.
                if (valX == null) { valX = 0; }
                if (valY == null) { valY = 0; }
                // Both sides go through decimal, so an int 3 and a double 3.0 compare equal; a
                // string on one side must be convertible or the conversion throws.
                decimal cmpX = Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(valX);
                decimal cmpY = Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(valY);

                return cmpX.CompareTo(cmpY);
            }
        }
        /// <summary>
        /// 降順処理
        /// </summary>
        /// <param name="valX">比較X</param>
        /// <param name="valY">比較Y</param>
        /// <returns>降順の比較値</returns>
        private int CompareDesc(object valX, object valY)
        {
            // Negating the ascending result reverses the order; checked makes the int.MinValue
            // case throw instead of wrapping to itself.
            return checked(this.CompareAsc(valX, valY) * -1);
        }
        /// <summary>
        /// プロパティ値の取得
        /// </summary>
        /// <param name="val">対象オブジェクト</param>
        /// <param name="prop">プロパティ名</param>
        /// <returns>プロパティ値</returns>
        private object GetPropValue(T val, string prop)
        {
            // The property is looked up on the runtime type of each item, so a null item or a
            // missing property name throws.
            return val.GetType().GetProperty(prop).GetValue(val, null);
        }
    }
}
