using System;
using System.Collections.Generic;
using lib.info;

namespace lib.cor
{
    /// <summary>
    /// The parameters of a call, read in order from the bytes an OutputParamBlock of the same
    /// call name made.
    /// </summary>
    public class InputParamBlock
    {
        private object[] values;
        private int next;

        public InputParamBlock(byte[] a_data, string a_name)
        {
            object[] _block = (object[])Serializer.Deserialize(a_data);
            if ((string)_block[0] != a_name)
                throw new ArgumentException("The block is for " + _block[0] + ", not " + a_name);
            values = (object[])_block[1];
        }

        public object getAt<T>()
        {
            return (T)values[next++];
        }
    }

    /// <summary>
    /// The parameters or the result of a call, written in order under the call's name.
    /// </summary>
    public class OutputParamBlock
    {
        private string name;
        private List<object> values = new List<object>();

        public OutputParamBlock(string a_name)
        {
            name = a_name;
        }

        public void setAt<T>(T a_value)
        {
            values.Add(a_value);
        }

        public byte[] marshal()
        {
            return Serializer.Serialize(new object[] { name, values.ToArray() });
        }
    }
}
