/*
 * Maps a pair of keys to a value through a Dictionary of Dictionaries: Add creates the inner
 * dictionary for a new first key and then adds the value, the indexers read or write a whole inner
 * dictionary or a single value, and the counts give how many first keys or values are held.
 */
using System.Collections.Generic;

namespace Norroto.ElriZa.Core.Collections
{
    public class DictionaryTwoKeys<TKeyOne, TKeyTwo, TValue>
    {
        private Dictionary<TKeyOne, Dictionary<TKeyTwo, TValue>> _myDictionary;

        /// <summary>
        /// 创建一个实例
        /// </summary>
        public DictionaryTwoKeys()
        {
            this._myDictionary = new Dictionary<TKeyOne, Dictionary<TKeyTwo, TValue>>();
        }

        public Dictionary<TKeyTwo, TValue> this[TKeyOne keyOne]
        {
            get { return this._myDictionary[keyOne]; }
            set { this._myDictionary[keyOne] = value; }
        }

        public TValue this[TKeyOne keyOne, TKeyTwo keyTwo]
        {
            get { return this._myDictionary[keyOne][keyTwo]; }
            set { this._myDictionary[keyOne][keyTwo] = value; }
        }

        /// <summary>
        /// A duplicate (keyOne, keyTwo) pair throws ArgumentException from the inner Add and leaves
        /// the stored value unchanged.
        /// </summary>
        public void Add(TKeyOne keyOne, TKeyTwo keyTwo, TValue value)
        {
            //初始化,如果是新的
            if (!this._myDictionary.ContainsKey(keyOne))
            {
                 this._myDictionary.Add(keyOne, new Dictionary<TKeyTwo, TValue>());
            }
            //赋值
            _myDictionary[keyOne].Add(keyTwo, value);
        }

        public bool ContainsKey(TKeyOne keyOne)
        {
            if (!this._myDictionary.ContainsKey(keyOne))
                return false;
            else
                return true;
        }

        public bool ContainsKey(TKeyOne keyOne, TKeyTwo keyTwo)
        {
            if (!this._myDictionary.ContainsKey(keyOne))
                return false;
            else if (!this._myDictionary[keyOne].ContainsKey(keyTwo))
                return false;
            else
                return true;
        }


        /// <summary>
        /// Sums the inner dictionary sizes, so it counts stored values: (a,1), (a,2) and (b,1) give
        /// 3, against 2 from CountOne.
        /// </summary>
        public int CountAll()
        {
            var count = 0;
            foreach (var one in this._myDictionary.Keys)
            {
                var itemOne = this._myDictionary[one];
                count += itemOne.Count;
            }
            return count;
        }

        public int CountOne()
        {
            return this._myDictionary.Count;
        }
    }
}
