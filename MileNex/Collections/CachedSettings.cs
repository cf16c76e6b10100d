using System;
using System.Collections.Generic;

namespace MileNex.Collections
{
    /// <summary>
    /// Thread-safe cache whose values expire a fixed time after they were added or updated.
    /// </summary>
    public class CachedSettings<TKey, TValue>
    {
        private readonly Dictionary<TKey, KeyValuePair<DateTime, TValue>> _Items = new Dictionary<TKey, KeyValuePair<DateTime, TValue>>();
        private readonly TimeSpan _TimeToLive;

        public CachedSettings(TimeSpan timeToLive)
        {
            _TimeToLive = timeToLive;
        }

        /// <summary>
        /// Returns the default value (null) when the key is missing or its value has expired.
        /// </summary>
        public TValue GetValue(TKey key)
        {
            lock (_Items)
            {
                KeyValuePair<DateTime, TValue> item;
                if (_Items.TryGetValue(key, out item) && DateTime.Now - item.Key < _TimeToLive)
                    return item.Value;
                _Items.Remove(key);
                return default(TValue);
            }
        }

        public void AddOrUpdate(TKey key, TValue value)
        {
            lock (_Items)
            {
                _Items[key] = new KeyValuePair<DateTime, TValue>(DateTime.Now, value);
            }
        }
    }
}
