/*
 * Extends BindingList so a bound grid can sort by a clicked column: sorting reorders the
 * underlying List<T> in place with a StandardComparer built from the property and direction, then
 * raises a Reset change so bound controls redraw. The last sort property, direction and sorted
 * state are kept for the BindingList sort queries.
 */
using System.ComponentModel;

namespace Norroto.ElriZa.Core.Sort
{
    /// <summary>
    /// タイトル部クリックでソートできるようにカスタムした汎用的なBindingList
    /// </summary>
    public class SortBindingList<T> : BindingList<T>
    {
        // ソート済み状態を保持するフィールド
        private bool _isSorted;

        // 最後にどのプロパティでソートしたかを記憶するフィールド
        private PropertyDescriptor _sortProperty;

        // 直近にどちらの昇降順でソートしたかを記憶するフラグ
        private ListSortDirection _sortDirection;

        /// <summary>
        /// The parameterless BindingList base creates an empty List&lt;T&gt; as Items, which the
        /// cast relies on; the passed items are copied into it, and a null argument leaves the list
        /// empty.
        /// </summary>
        public SortBindingList(System.Collections.Generic.List<T> items)
        {
            if (items != null)
            {
                ((System.Collections.Generic.List<T>)Items).AddRange(items);
            }
        }

        // プロパティ：ソートに対応しているか
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        // プロパティ：ソート済みか
        protected override bool IsSortedCore
        {
            get
            {
                return _isSorted;
            }
        }

        // プロパティ：最後にソートしたプロパティ
        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return _sortProperty;
            }
        }

        // プロパティ：最後にソートした昇降順
        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return _sortDirection;
            }
        }

        // メソッド
        protected override void ApplySortCore(PropertyDescriptor prop, System.ComponentModel.ListSortDirection direction)
        {
            // ソートが「適応」するのはListのときだけにしておく
            if (Items is System.Collections.Generic.List<T>)
            {
                // Sort reorders the stored list directly, so the order seen through the
                // BindingList changes without rebuilding it.
                System.Collections.Generic.List<T> items = (System.Collections.Generic.List<T>)Items as System.Collections.Generic.List<T>;
                StandardComparer<T> compare = new StandardComparer<T>(prop, direction);
                items.Sort(compare);

                // 「ソート済み」のステータスをオンにしておく
                _isSorted = true;
            }
            else
            {
                _isSorted = false;
            }

            // 最後にソートしたプロパティや昇降順を書いておく
            _sortProperty = prop;
            // Property and direction are recorded even when no sort took place.
            _sortDirection = direction;

            // リストの並びが変わったことを通知する
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
        }
    }
}
