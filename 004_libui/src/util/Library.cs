/*
 * Turns loosely typed values into ints and strings, tests them for emptiness, sends debug text to
 * the trace listeners, and round-trips objects as XML text; toXml and readObjectFromXml pair up
 * when given the same type.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace lib.util
{
    /// <summary>
    /// Conversions and debug output of the client's views.
    /// </summary>
    public class Library
    {
        public static int toInt(object a_value)
        {
            // Any text that is not a whole Int32 gives 0: "12" gives 12, while "12.5", "" and null
            // all give 0.
            int _value;
            return Int32.TryParse(Convert.ToString(a_value), out _value) ? _value : 0;
        }

        public static string toString(object a_value)
        {
            return StringUtil.nvl(a_value);
        }

        public static bool isEmpty(object a_value)
        {
            return toString(a_value).Length == 0;
        }

        public static void debugOut(object a_caller, object a_msg, params object[] a_param)
        {
            Trace.WriteLine(lib.ui.control.DebugUtil.debugOut(a_caller, a_msg, a_param));
        }

        public static string toXml(object a_object)
        {
            using (StringWriter _writer = new StringWriter())
            {
                // Serializes by the object's runtime type, so a null object throws here.
                new XmlSerializer(a_object.GetType()).Serialize(_writer, a_object);
                return _writer.ToString();
            }
        }

        public static object readObjectFromXml(string a_xml, Type a_type)
        {
            using (StringReader _reader = new StringReader(a_xml))
                return new XmlSerializer(a_type).Deserialize(_reader);
        }
    }
}
