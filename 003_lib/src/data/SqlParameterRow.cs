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

        public void put(string a_key, object a_value)
        {
            add(a_key, a_value);
        }
    }
}
