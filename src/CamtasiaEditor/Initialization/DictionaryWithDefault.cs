/*
 * Wraps a private Dictionary and forwards every IDictionary member to it unchanged, except the
 * indexer getter. When the requested key is absent, that getter falls back to the value stored
 * under DefaultKey. The fallback lives only in the indexer: ContainsKey, TryGetValue and
 * enumeration see just the stored entries.
 */
#nullable disable
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace CamtasiaEditor.Initialization
{
    /// <summary>
    /// Class that stores its data to a dictionary, returns default value if nonexistent is queried.
    /// </summary>
    public class DictionaryWithDefault<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Holds all entries; the fallback value must be added here under DefaultKey like any other
        /// entry.
        /// </summary>
        private Dictionary<TKey, TValue> _store = new Dictionary<TKey, TValue>();

        /// <summary>
        /// The getter is private, so outside code can set the fallback key but not read it back,
        /// and setting it does not check that the key is present.
        /// </summary>
        public virtual TKey DefaultKey { private get; set; }

        /// <summary>
        /// Value of the key, or value of the default key if the key doesn't exist.
        /// </summary>
        /// <exception cref="KeyNotFoundException">
        /// Thrown when neither the key nor the default key exists.
        /// </exception>
        public virtual TValue this[TKey key]
        {
            get
            {
                TValue result;
                // Example: with the entry en=Hello and DefaultKey set to en, reading fr finds
                // nothing here and returns Hello, while TryGetValue for fr still returns false.
                if (_store.TryGetValue(key, out result))
                {
                    return result;
                }

                // If DefaultKey is also absent, the Dictionary indexer throws. If DefaultKey was
                // never set and TKey is a reference type, DefaultKey is null and the lookup throws
                // ArgumentNullException instead.
                return _store[DefaultKey];
            }
            // Setting adds a new entry or overwrites an existing one, unlike Add, which throws on
            // a duplicate key.
            set => _store[key] = value;
        }

        [ExcludeFromCodeCoverage]
        public ICollection<TKey> Keys => _store.Keys;

        [ExcludeFromCodeCoverage]
        public ICollection<TValue> Values => _store.Values;

        [ExcludeFromCodeCoverage]
        public int Count => _store.Count;

        [ExcludeFromCodeCoverage]
        public bool IsReadOnly => ((IDictionary<TKey, TValue>)_store).IsReadOnly;

        [ExcludeFromCodeCoverage]
        public void Add(TKey key, TValue value)
        {
            ((IDictionary<TKey, TValue>)_store).Add(key, value);
        }

        [ExcludeFromCodeCoverage]
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            ((IDictionary<TKey, TValue>)_store).Add(item);
        }

        [ExcludeFromCodeCoverage]
        public void Clear()
        {
            ((IDictionary<TKey, TValue>)_store).Clear();
        }

        [ExcludeFromCodeCoverage]
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((IDictionary<TKey, TValue>)_store).Contains(item);
        }

        [ExcludeFromCodeCoverage]
        public bool ContainsKey(TKey key)
        {
            return ((IDictionary<TKey, TValue>)_store).ContainsKey(key);
        }

        [ExcludeFromCodeCoverage]
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((IDictionary<TKey, TValue>)_store).CopyTo(array, arrayIndex);
        }

        [ExcludeFromCodeCoverage]
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return ((IDictionary<TKey, TValue>)_store).GetEnumerator();
        }

        [ExcludeFromCodeCoverage]
        public bool Remove(TKey key)
        {
            return ((IDictionary<TKey, TValue>)_store).Remove(key);
        }

        [ExcludeFromCodeCoverage]
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return ((IDictionary<TKey, TValue>)_store).Remove(item);
        }

        [ExcludeFromCodeCoverage]
        public bool TryGetValue(TKey key, out TValue value)
        {
            return ((IDictionary<TKey, TValue>)_store).TryGetValue(key, out value);
        }


        [ExcludeFromCodeCoverage]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IDictionary<TKey, TValue>)_store).GetEnumerator();
        }
    }
}
