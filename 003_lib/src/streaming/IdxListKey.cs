using System;

namespace lib.streaming
{
    /// <summary>
    /// A key made of several values; two keys are equal when they hold equal values in the same
    /// order.
    /// </summary>
    [Serializable]
    public class IdxListKey : IComparable
    {
        private object[] values;

        public IdxListKey(object[] a_values)
        {
            values = a_values;
        }

        public int CompareTo(object a_obj)
        {
            IdxListKey _other = a_obj as IdxListKey;
            if (_other == null)
                return 1;
            int _result = values.Length.CompareTo(_other.values.Length);
            for (int i = 0; _result == 0 && i < values.Length; i++)
                _result = String.CompareOrdinal(Convert.ToString(values[i]), Convert.ToString(_other.values[i]));
            return _result;
        }
    }
}
