/*
 * Keeps values under a three-part key as two levels of nested Dictionary objects below a private
 * root. Add creates any missing level before storing the value, the indexers expose a level or a
 * single value, ContainsKey checks prefixes level by level, and the Count methods give how many
 * first keys, key pairs or values are held.
 */
using System.Collections.Generic;

namespace Norroto.ElriZa.Core.Collections
{
    public class DictionaryThreeKeys<TKeyOne, TKeyTwo, TKeyThree, TValue>
    {
        /// <summary>
        /// Maps the first key to a second-level dictionary, which maps the second key to a
        /// dictionary from the third key to the value.
        /// </summary>
        private Dictionary<TKeyOne, Dictionary<TKeyTwo, Dictionary<TKeyThree, TValue>>> _myDictionary;
        public DictionaryThreeKeys()
        {
            this._myDictionary = new Dictionary<TKeyOne, Dictionary<TKeyTwo, Dictionary<TKeyThree, TValue>>>();
        }

        public Dictionary<TKeyTwo, Dictionary<TKeyThree, TValue>> this[TKeyOne keyOne]
        {
            get { return this._myDictionary[keyOne]; }
            set { this._myDictionary[keyOne] = value; }
        }

        /// <summary>
        /// The getter reads keyOne first, so both get and set throw KeyNotFoundException when
        /// keyOne is absent.
        /// </summary>
        public Dictionary<TKeyThree, TValue> this[TKeyOne keyOne, TKeyTwo keyTwo]
        {
            get { return this._myDictionary[keyOne][keyTwo]; }
            set { this._myDictionary[keyOne][keyTwo] = value; }
        }

        /// <summary>
        /// Setting adds or replaces the value under keyThree, but keyOne and keyTwo must already
        /// exist.
        /// </summary>
        public TValue this[TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree]
        {
            get { return this._myDictionary[keyOne][keyTwo][keyThree]; }
            set { this._myDictionary[keyOne][keyTwo][keyThree] = value; }
        }

        /// <summary>
        /// Creates only the levels that are missing, then adds the value. When all three parts
        /// exist, Dictionary.Add throws ArgumentException and the old value stays; the three-key
        /// indexer is the way to overwrite.
        /// </summary>
        public void Add(TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TValue value)
        {
            var obj = this._myDictionary;
            if (!obj.ContainsKey(keyOne))
            {
                obj.Add(keyOne, new Dictionary<TKeyTwo, Dictionary<TKeyThree, TValue>>());
                obj[keyOne].Add(keyTwo, new Dictionary<TKeyThree, TValue>());
                obj[keyOne][keyTwo].Add(keyThree, value);
            }
            // One exists, two doesn't exist
            else if (!obj[keyOne].ContainsKey(keyTwo))
            {
                obj[keyOne].Add(keyTwo, new Dictionary<TKeyThree, TValue>());
                obj[keyOne][keyTwo].Add(keyThree, value);
            }
            // One & two exists, three doesn't exist
            else if (!obj[keyOne][keyTwo].ContainsKey(keyThree))
            {
                obj[keyOne][keyTwo].Add(keyThree, value);
            }
            // All keys exists
            else
            {
                obj[keyOne][keyTwo].Add(keyThree, value);
            }
            obj = null;
        }

        #region Contains key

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

        public bool ContainsKey(TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree)
        {
            if (!this._myDictionary.ContainsKey(keyOne))
                return false;
            else if (!this._myDictionary[keyOne].ContainsKey(keyTwo))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo].ContainsKey(keyThree))
                return false;
            else
                return true;
        }

        #endregion Contains key

        #region Count

        /// <summary>
        /// Counts stored values by summing the third-level sizes; with values at (a,x,1), (a,x,2)
        /// and (b,y,1) it returns 3, while CountOne gives 2 and CountTow gives 2.
        /// </summary>
        public int CountAll()
        {
            var count = 0;
            foreach (var one in this._myDictionary.Keys)
            {
                var itemOne = this._myDictionary[one];
                foreach (var two in itemOne.Keys)
                {
                    var itemTow = itemOne[two];
                    count += itemTow.Count;
                }
            }
            return count;
        }

        public int CountOne()
        {
            return this._myDictionary.Count;
        }

        public int CountTow()
        {
            var count = 0;
            foreach (var one in this._myDictionary.Keys)
            {
                var itemOne = this._myDictionary[one];
                count += itemOne.Count;
            }
            return count;
        }

        #endregion Count
    }
}
