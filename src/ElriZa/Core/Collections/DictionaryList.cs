/*
 * Keeps keys and data in two parallel lists that Add and Clear always change together, so the
 * index GetIndex returns for a key is also the position of that key's data.
 */
using System.Collections.Generic;

namespace Norroto.ElriZa.Core.Collections
{
    /// <summary>
    /// キーとデータを追加順（インデックス）で保持するリスト
    /// </summary>
    public class DictionaryList<TKey, TData>
    {
        private readonly List<TKey> _keys = new List<TKey>();

        private readonly List<TData> _datas = new List<TData>();

        /// <summary>キーとデータを末尾に追加する</summary>
        public void Add(TKey key, TData data)
        {
            _keys.Add(key);
            _datas.Add(data);
        }

        /// <summary>全件削除する</summary>
        public void Clear()
        {
            _keys.Clear();
            _datas.Clear();
        }

        /// <summary>キーのインデックスを返す（無い場合は -1）</summary>
        public int GetIndex(TKey key)
        {
            // IndexOf uses the default equality comparer and returns the first match, so with
            // duplicate keys the earliest one's index is returned.
            return _keys.IndexOf(key);
        }

        /// <summary>インデックスのキーを返す</summary>
        public TKey GetKey(int index)
        {
            return _keys[index];
        }
    }
}
