using System;

namespace lib.data
{
    /// <summary>
    /// Values written into a statement's text in place of its "#name#" markers.
    /// </summary>
    [Serializable]
    public class SqlParameterRow : ParameterRow
    {
        public const string CO_PARAM = "#";
        public const string NullResultCacheName = "|";
        public const string NullPrimaryKeyCacheName = NullResultCacheName;

        /// <summary>
        /// The replacements as "|name=value;" text: they change the statement, so its results.
        /// </summary>
        public string getResultCacheName()
        {
            return NullResultCacheName + getCacheName(CacheScope.All);
        }

        /// <summary>
        /// The replacements change the statement, so also the key of its result's schema.
        /// </summary>
        public string getPrimaryKeyCacheName()
        {
            return getResultCacheName();
        }

        public void put(string a_key, object a_value)
        {
            add(a_key, a_value);
        }
    }
}
