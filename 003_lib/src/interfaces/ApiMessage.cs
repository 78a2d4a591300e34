/*
 * Converts API socket message text into an API name with a parameter list, and back again. The
 * ApiMessage constructor strips the trailing end markers and splits on the separator. It hands
 * each field after the first to ApiParameter.parse, which cuts that field into (first)second
 * tuples. Both ToString methods rebuild the text in the same order, and the message adds one end
 * marker. A parameter made by its public constructor holds a single tuple whose first is its name.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lib.interfaces
{
    /// <summary>
    /// A message of the API socket protocol: the API name, then its parameters, separated by
    /// MSG_FIELD_SEPARATOR and ended by MSG_FIELD_FROM_SERVER, e.g. "PROCESS_LOG|(site)SYS|(level)INFORMATION".
    /// </summary>
    public class ApiMessage
    {
        public const char MSG_FIELD_SEPARATOR = '|';
        public const char MSG_FIELD_FROM_SERVER = '\u0003';
        public const string API_HANDSHAKE = "HANDSHAKE";
        public const string API_PROCESS_LOG = "PROCESS_LOG";

        public string apiName;
        public List<ApiParameter> paramList = new List<ApiParameter>();

        /// <summary>
        /// Reads a message; a text without separators is the API name alone.
        /// </summary>
        public ApiMessage(string a_msg)
        {
            // Every trailing end marker is removed before the split; an empty text gives an empty
            // API name and no parameters.
            string[] _fields = a_msg.TrimEnd(MSG_FIELD_FROM_SERVER).Split(MSG_FIELD_SEPARATOR);
            apiName = _fields[0];
            for (int i = 1; i < _fields.Length; i++)
                paramList.Add(ApiParameter.parse(_fields[i]));
        }

        public void addParameter(ApiParameter a_param)
        {
            paramList.Add(a_param);
        }

        public override string ToString()
        {
            StringBuilder _msg = new StringBuilder(apiName);
            foreach (ApiParameter _param in paramList)
                _msg.Append(MSG_FIELD_SEPARATOR).Append(_param);
            // One end marker closes the text after the last parameter, which the constructor trims
            // again when reading.
            return _msg.Append(MSG_FIELD_FROM_SERVER).ToString();
        }
    }

    /// <summary>
    /// A parameter written as "(first)second" pairs; its name is the first pair's first.
    /// </summary>
    public class ApiParameter
    {
        public class ApiTuple
        {
            public string first;
            public string second;

            public ApiTuple(string a_first, string a_second)
            {
                first = a_first;
                second = a_second;
            }
        }

        public string paramName;
        public List<ApiTuple> tupleList = new List<ApiTuple>();

        public ApiParameter(string a_name, string a_value)
        {
            paramName = a_name;
            tupleList.Add(new ApiTuple(a_name, a_value));
        }

        private ApiParameter()
        {
        }

        public bool isValid()
        {
            // Parsed values are substrings and cannot be null. A freshly parsed parameter
            // therefore fails only when it has no tuples or its first name is empty, as in "()x".
            return !String.IsNullOrEmpty(paramName) && tupleList.TrueForAll(t => t.second != null);
        }

        internal static ApiParameter parse(string a_field)
        {
            ApiParameter _param = new ApiParameter();
            int _pos = 0;
            // A field that does not start with '(' yields no tuples and leaves the name null.
            while (_pos < a_field.Length && a_field[_pos] == '(')
            {
                int _close = a_field.IndexOf(')', _pos);
                // A value runs to the next '(' or to the end, so "(site)SYS(x)Y" gives
                // ("site","SYS") then ("x","Y"). A value holding '(' would therefore not parse
                // back as written.
                int _next = a_field.IndexOf('(', _close);
                if (_next < 0)
                    _next = a_field.Length;
                _param.tupleList.Add(new ApiTuple(a_field.Substring(_pos + 1, _close - _pos - 1), a_field.Substring(_close + 1, _next - _close - 1)));
                _pos = _next;
            }
            if (_param.tupleList.Count > 0)
                _param.paramName = _param.tupleList[0].first;
            return _param;
        }

        public override string ToString()
        {
            StringBuilder _text = new StringBuilder();
            foreach (ApiTuple _tuple in tupleList)
                _text.Append('(').Append(_tuple.first).Append(')').Append(_tuple.second);
            return _text.ToString();
        }
    }
}
