using System.Collections.Generic;

namespace lib.util
{
    /// <summary>
    /// Objects kept by key; put replaces, get gives the default for an unknown key.
    /// </summary>
    public class KeyObjectFactory<TKey, TValue>
    {
        private Dictionary<TKey, TValue> objects = new Dictionary<TKey, TValue>();

        public void put(TKey a_key, TValue a_value)
        {
            lock (objects)
                objects[a_key] = a_value;
        }

        public TValue get(TKey a_key)
        {
            lock (objects)
            {
                TValue _value;
                objects.TryGetValue(a_key, out _value);
                return _value;
            }
        }

        public TKey[] keys()
        {
            lock (objects)
                return new List<TKey>(objects.Keys).ToArray();
        }
    }
}
