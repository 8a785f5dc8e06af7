/*
 * Stores values under a six-part key as a chain of nested Dictionary instances, one level per key
 * part, all held under a single private root. Add walks down the chain, creates whatever levels
 * are missing for the given keys and puts the value in the innermost level. The indexers return or
 * replace a whole sub-tree for a key prefix of one to five parts, or the value itself for all six.
 * ContainsKey overloads test prefixes level by level, and the Count methods walk the levels to
 * count distinct key prefixes or stored values.
 */
using System.Collections.Generic;

namespace Norroto.ElriZa.Core.Collections
{
    /// <summary>
    /// Levels created by Add are never empty, because each new level gets exactly one child on
    /// creation; levels placed through an indexer setter are stored as given, so they may be empty
    /// and stay shared with the caller who passed them in.
    /// </summary>
    public class DictionarySixKeys<TKeyOne, TKeyTwo, TKeyThree, TKeyFour, TKeyFive, TKeySix, TValue>
    {
        /// <summary>
        /// Root of the tree, keyed by the first key part; each value is the level for the next
        /// part, down to the sixth level, which maps to TValue.
        /// </summary>
        private Dictionary<TKeyOne, Dictionary<TKeyTwo, Dictionary<TKeyThree, Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>>>> _myDictionary;
        public DictionarySixKeys()
        {
            this._myDictionary = new Dictionary<TKeyOne, Dictionary<TKeyTwo, Dictionary<TKeyThree, Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>>>>();
        }

        /// <summary>
        /// The getter throws KeyNotFoundException when keyOne is absent; the setter adds keyOne if
        /// it is new and otherwise replaces the entry, dropping everything stored below the old
        /// one.
        /// </summary>
        public Dictionary<TKeyTwo, Dictionary<TKeyThree, Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>>> this[TKeyOne keyOne]
        {
            get { return this._myDictionary[keyOne]; }
            set { this._myDictionary[keyOne] = value; }
        }

        /// <summary>
        /// Each outer key is read with the dictionary getter before the last one is set, so the
        /// setter only works when keyOne already exists and throws KeyNotFoundException otherwise;
        /// only keyTwo may be new. The deeper prefix indexers below follow the same rule.
        /// </summary>
        public Dictionary<TKeyThree, Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>> this[TKeyOne keyOne, TKeyTwo keyTwo]
        {
            get { return this._myDictionary[keyOne][keyTwo]; }
            set { this._myDictionary[keyOne][keyTwo] = value; }
        }

        public Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>> this[TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree]
        {
            get { return this._myDictionary[keyOne][keyTwo][keyThree]; }
            set { this._myDictionary[keyOne][keyTwo][keyThree] = value; }
        }

        public Dictionary<TKeyFive, Dictionary<TKeySix, TValue>> this[TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TKeyFour keyFour]
        {
            get { return this._myDictionary[keyOne][keyTwo][keyThree][keyFour]; }
            set { this._myDictionary[keyOne][keyTwo][keyThree][keyFour] = value; }
        }

        public Dictionary<TKeySix, TValue> this[TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TKeyFour keyFour, TKeyFive keyFive]
        {
            get { return this._myDictionary[keyOne][keyTwo][keyThree][keyFour][keyFive]; }
            set { this._myDictionary[keyOne][keyTwo][keyThree][keyFour][keyFive] = value; }
        }

        /// <summary>
        /// Reads or writes a single value. Setting replaces an existing value, unlike Add, but
        /// needs all five outer levels to exist already; for a new key path Add has to be used.
        /// </summary>
        public TValue this[TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TKeyFour keyFour, TKeyFive keyFive, TKeySix keySix]
        {
            get { return this._myDictionary[keyOne][keyTwo][keyThree][keyFour][keyFive][keySix]; }
            set { this._myDictionary[keyOne][keyTwo][keyThree][keyFour][keyFive][keySix] = value; }
        }

        /// <summary>
        /// Finds the shallowest level at which the key path is missing and builds fresh
        /// dictionaries from there down to the value. For example, with (1,2,3,4,5,6) stored,
        /// Add(1,2,9,4,5,6,v) passes the first two checks, fails on 9 in the third, and creates new
        /// levels for 9, 4 and 5 before adding 6. A null key part throws ArgumentNullException from
        /// the Dictionary calls.
        /// </summary>
        public void Add(TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TKeyFour keyFour, TKeyFive keyFive, TKeySix keySix, TValue value)
        {
            var obj = this._myDictionary;
            if (!obj.ContainsKey(keyOne))
            {
                // The whole chain below keyOne is new here, so none of these Add calls can meet a
                // duplicate key.
                obj.Add(keyOne, new Dictionary<TKeyTwo, Dictionary<TKeyThree, Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>>>());
                obj[keyOne].Add(keyTwo, new Dictionary<TKeyThree, Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>>());
                obj[keyOne][keyTwo].Add(keyThree, new Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>());
                obj[keyOne][keyTwo][keyThree].Add(keyFour, new Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>());
                obj[keyOne][keyTwo][keyThree][keyFour].Add(keyFive, new Dictionary<TKeySix, TValue>());
                obj[keyOne][keyTwo][keyThree][keyFour][keyFive].Add(keySix, value);
            }
            // One exists, two doesn't exist
            else if (!obj[keyOne].ContainsKey(keyTwo))
            {
                obj[keyOne].Add(keyTwo, new Dictionary<TKeyThree, Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>>());
                obj[keyOne][keyTwo].Add(keyThree, new Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>());
                obj[keyOne][keyTwo][keyThree].Add(keyFour, new Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>());
                obj[keyOne][keyTwo][keyThree][keyFour].Add(keyFive, new Dictionary<TKeySix, TValue>());
                obj[keyOne][keyTwo][keyThree][keyFour][keyFive].Add(keySix, value);
            }
            // One & two exists, three doesn't exist
            else if (!obj[keyOne][keyTwo].ContainsKey(keyThree))
            {
                obj[keyOne][keyTwo].Add(keyThree, new Dictionary<TKeyFour, Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>>());
                obj[keyOne][keyTwo][keyThree].Add(keyFour, new Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>());
                obj[keyOne][keyTwo][keyThree][keyFour].Add(keyFive, new Dictionary<TKeySix, TValue>());
                obj[keyOne][keyTwo][keyThree][keyFour][keyFive].Add(keySix, value);
            }
            // One, two & three exists, four doesn't exist
            else if (!obj[keyOne][keyTwo][keyThree].ContainsKey(keyFour))
            {
                obj[keyOne][keyTwo][keyThree].Add(keyFour, new Dictionary<TKeyFive, Dictionary<TKeySix, TValue>>());
                obj[keyOne][keyTwo][keyThree][keyFour].Add(keyFive, new Dictionary<TKeySix, TValue>());
                obj[keyOne][keyTwo][keyThree][keyFour][keyFive].Add(keySix, value);
            }
            // One, two, three & four exists, five doesn't exist
            else if (!obj[keyOne][keyTwo][keyThree][keyFour].ContainsKey(keyFive))
            {
                obj[keyOne][keyTwo][keyThree][keyFour].Add(keyFive, new Dictionary<TKeySix, TValue>());
                obj[keyOne][keyTwo][keyThree][keyFour][keyFive].Add(keySix, value);
            }
            // One, two, three, four & five exists, six doesn't exist
            else
            {
                // This is the only branch where Add can fail: when all six parts already exist,
                // Dictionary.Add throws ArgumentException and the stored value is left as it was.
                obj[keyOne][keyTwo][keyThree][keyFour][keyFive].Add(keySix, value);
            }
            obj = null;
        }

        #region Contains key

        /// <summary>
        /// Tests only the root level, so it is true even when a setter has stored an empty
        /// dictionary under keyOne.
        /// </summary>
        public bool ContainsKey(TKeyOne keyOne)
        {
            if (!this._myDictionary.ContainsKey(keyOne))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Checks each level in order and stops at the first missing part, so no deeper lookup runs
        /// on an absent key and a missing path gives false rather than an exception.
        /// </summary>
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

        public bool ContainsKey(TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TKeyFour keyFour)
        {
            if (!this._myDictionary.ContainsKey(keyOne))
                return false;
            else if (!this._myDictionary[keyOne].ContainsKey(keyTwo))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo].ContainsKey(keyThree))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo][keyThree].ContainsKey(keyFour))
                return false;
            else
                return true;
        }

        public bool ContainsKey(TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TKeyFour keyFour, TKeyFive keyFive)
        {
            if (!this._myDictionary.ContainsKey(keyOne))
                return false;
            else if (!this._myDictionary[keyOne].ContainsKey(keyTwo))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo].ContainsKey(keyThree))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo][keyThree].ContainsKey(keyFour))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo][keyThree][keyFour].ContainsKey(keyFive))
                return false;
            else
                return true;
        }

        /// <summary>
        /// True only when a value is stored for the full six-part key; the value itself is not
        /// examined, so a stored default or null still counts as present.
        /// </summary>
        public bool ContainsKey(TKeyOne keyOne, TKeyTwo keyTwo, TKeyThree keyThree, TKeyFour keyFour, TKeyFive keyFive, TKeySix keySix)
        {
            if (!this._myDictionary.ContainsKey(keyOne))
                return false;
            else if (!this._myDictionary[keyOne].ContainsKey(keyTwo))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo].ContainsKey(keyThree))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo][keyThree].ContainsKey(keyFour))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo][keyThree][keyFour].ContainsKey(keyFive))
                return false;
            else if (!this._myDictionary[keyOne][keyTwo][keyThree][keyFour][keyFive].ContainsKey(keySix))
                return false;
            else
                return true;
        }

        #endregion Contains key

        #region Count

        /// <summary>
        /// Counts stored values by walking every path down to the fifth level and summing the sizes
        /// of the sixth-level dictionaries. With values at (1,2,3,4,5,6), (1,2,3,4,5,7) and
        /// (1,2,3,4,8,6) it returns 2 + 1 = 3. An empty instance gives 0.
        /// </summary>
        public int CountAll()
        {
            int count = 0;
            foreach (var one in this._myDictionary.Keys)
            {
                var itemOne = this._myDictionary[one];
                foreach (var two in itemOne.Keys)
                {
                    var ItemTwo = itemOne[two];
                    foreach (var three in ItemTwo.Keys)
                    {
                        var ItemThree = ItemTwo[three];
                        foreach (var four in ItemThree.Keys)
                        {
                            var ItemFour = ItemThree[four];
                            foreach (var five in ItemFour.Keys)
                            {
                                var v = ItemFour[five];
                                count += v.Count;
                            }
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Number of distinct first key parts; for the three values in the CountAll example it is
        /// 1.
        /// </summary>
        public int CountOne()
        {
            return this._myDictionary.Count;
        }

        /// <summary>
        /// Number of distinct (keyOne, keyTwo) pairs, found by summing the sizes of the
        /// second-level dictionaries.
        /// </summary>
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

        /// <summary>
        /// Number of distinct three-part prefixes: for each first and second key it adds the size
        /// of the third-level dictionary.
        /// </summary>
        public int CountThree()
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

        /// <summary>
        /// Number of distinct four-part prefixes, one loop deeper than CountThree.
        /// </summary>
        public int CountFour()
        {
            var count = 0;
            foreach (var one in this._myDictionary.Keys)
            {
                var itemOne = this._myDictionary[one];
                foreach (var two in itemOne.Keys)
                {
                    var itemTwo = itemOne[two];
                    foreach (var three in itemTwo.Keys)
                    {
                        var itemThree = itemTwo[three];
                        count += itemThree.Count;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Number of distinct five-part prefixes; for the three values in the CountAll example it
        /// is 2, since (1,2,3,4,5) holds two of them.
        /// </summary>
        public int CountFive()
        {
            var count = 0;
            foreach (var one in this._myDictionary.Keys)
            {
                var itemOne = this._myDictionary[one];
                foreach (var two in itemOne.Keys)
                {
                    var itemTwo = itemOne[two];
                    foreach (var three in itemTwo.Keys)
                    {
                        var itemThree = itemTwo[three];
                        foreach (var four in itemThree.Keys)
                        {
                            var itemFour = itemThree[four];
                            count += itemFour.Count;
                        }
                    }
                }
            }
            return count;
        }

        #endregion Count
    }
}
