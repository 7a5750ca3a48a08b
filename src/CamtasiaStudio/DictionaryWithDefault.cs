/*
 * Wraps a generic Dictionary so that reading a missing key through the indexer returns the value
 * stored under DefaultKey instead of throwing. All other IDictionary members forward straight to
 * the inner dictionary, so TryGetValue, ContainsKey, Count and enumeration see only the keys
 * actually stored and never apply the fallback. DefaultKey must be set, and an entry must exist
 * under it, before a missing key is read.
 */
namespace CamtasiaStudio
{
    public class DictionaryWithDefault<TKey, TValue> : System.Collections.Generic.IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Holds every entry; DefaultKey is only a key into this store, not a separate value.
        /// </summary>
        private System.Collections.Generic.Dictionary<TKey, TValue> _store = new System.Collections.Generic.Dictionary<TKey, TValue>();
        
        /// <summary>
        /// Reads fall back to the default entry, but writes go only to the given key.
        /// </summary>
        public virtual TValue this[TKey key]
        {
            get
            {
                TValue value;
                // A stored key returns its own value, even when that value is null or
                // default(TValue).
                if (_store.TryGetValue(key, out value))
                {
                    return value;
                }

                // With entries "en-US" and "fr-FR" and DefaultKey "en-US", reading "it-IT" misses
                // and returns the "en-US" value. If no entry exists under DefaultKey, this lookup
                // throws KeyNotFoundException; a null DefaultKey makes Dictionary throw
                // ArgumentNullException.
                return _store[DefaultKey];
            }
            // Adds the key or overwrites its value; setting the entry under DefaultKey changes the
            // fallback for every missing key.
            set { _store[key] = value; }
        }

        /// <summary>
        /// Setting this adds no entry; it only names which stored key the indexer falls back to.
        /// The getter is private, so it can be set from outside but not read.
        /// </summary>
        public virtual TKey DefaultKey { private get; set; }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public System.Collections.Generic.ICollection<TKey> Keys { get { return _store.Keys; } }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public System.Collections.Generic.ICollection<TValue> Values { get { return _store.Values; } }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public int Count { get { return _store.Count; } }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool IsReadOnly { get { return ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).IsReadOnly; } }
      
        /// <summary>
        /// Unlike the indexer setter, Add throws ArgumentException when the key is already stored.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Add(TKey key, TValue value)
        {
            ((System.Collections.Generic.IDictionary<TKey, TValue>)_store).Add(key, value);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Add(System.Collections.Generic.KeyValuePair<TKey, TValue> item)
        {
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).Add(item);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Clear()
        {
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).Clear();
        }
      
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool Contains(System.Collections.Generic.KeyValuePair<TKey, TValue> item)
        {
            return ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).Contains(item);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool ContainsKey(TKey key)
        {
            return ((System.Collections.Generic.IDictionary<TKey, TValue>)_store).ContainsKey(key);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void CopyTo(System.Collections.Generic.KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).CopyTo(array, arrayIndex);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).GetEnumerator();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool Remove(TKey key)
        {
            return ((System.Collections.Generic.IDictionary<TKey, TValue>)_store).Remove(key);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool Remove(System.Collections.Generic.KeyValuePair<TKey, TValue> item)
        {
            return ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).Remove(item);
        }

        /// <summary>
        /// Reports false on a missing key and does not fall back to the DefaultKey entry.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool TryGetValue(TKey key, out TValue value)
        {
            return ((System.Collections.Generic.IDictionary<TKey, TValue>)_store).TryGetValue(key, out value);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>>)_store).GetEnumerator();
        }
    }
}
