/*
 * Holds an API message as a Newtonsoft JSON object keyed by element name, together with a text
 * encoding. Values go in through setElementValue and come back as strings through getElementValue.
 * The JSON object is excluded from .NET serialization, and the OnSerializing and OnDeserialized
 * hooks run around that process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;
using Newtonsoft.Json.Serialization;
using System.Xml;
using lib.util;

namespace lib.api.msg
{
    [Serializable]
    public class BuiltInAPIMessage : lib.info.CustomReply
    {
        private Encoding DefaultEncoding = null;

        /// <summary>
        /// Marked NonSerialized, so a deserialized instance gets this field back as null rather
        /// than with its contents.
        /// </summary>
        [NonSerialized]
        private JObject json = null;

        /// <summary>
        /// A plain string field, so unlike json it is written out when the object is serialized.
        /// </summary>
        private string jsonStrForSerialize = null;

        private bool isOldFormat = true;

        public Encoding Encoding
        {
            get;
            set;
        }

        public bool IsOldFormat
        {
            get;
            set;
        }

        private string ContentNodeName
        {
            get;
        }

        public BuiltInAPIMessage(Encoding a_encoding, string a_type, string a_msg_num)
        {
        }

        public BuiltInAPIMessage(Encoding a_encoding, string a_type, string a_msg_num, bool a_isOldFormat)
        {
        }

        public BuiltInAPIMessage(Encoding a_encoding, XmlDocument a_doc)
        {
        }

        public BuiltInAPIMessage(Encoding a_encoding, string a_json_str)
        {
        }

        /// <summary>
        /// Sets the encoding and starts from an empty JSON object, so setElementValue and
        /// getElementValue work immediately after construction.
        /// </summary>
        public BuiltInAPIMessage(Encoding a_encoding)
        {
            Encoding = a_encoding;
            json = new JObject();
        }

        public void setElementValue(string a_name, object a_value)
        {
            // A null value is stored as an explicit JSON null, so the key stays present. Any other
            // value is converted with JToken.FromObject; for example, setElementValue("count", 3)
            // stores the integer token 3. An existing key is overwritten.
            json[a_name] = a_value == null ? JValue.CreateNull() : JToken.FromObject(a_value);
        }

        private void setElementValueByPath(string a_name, object a_value)
        {
        }

        private static string toString(object a_value)
        {
            return null;
        }

        public string getContentValue()
        {
            return null;
        }

        public string getElementValue(string a_name)
        {
            // The explicit string cast returns null for a missing key, and turns a primitive token
            // into text; for example, the integer token 3 becomes "3". An object or array token
            // cannot be cast this way and throws.
            return (string)json[a_name];
        }

        public object getObjectValue(string a_name)
        {
            return null;
        }

        public override string ToString()
        {
            return null;
        }

        public void readFromByteArray(byte[] a_data)
        {
        }

        public void readFromString(string a_data)
        {
        }

        public byte[] toByteArray()
        {
            return null;
        }

        public string getMsgLanguage(string a_default_lang)
        {
            return null;
        }

        public XmlDocument toXml()
        {
            return null;
        }

        public void setMsgType(string a_msg_type)
        {
        }

        public string getMsgType()
        {
            return null;
        }

        public string findMsgType()
        {
            return null;
        }

        public void setMsgNum(string a_msgnum)
        {
        }

        public string getMsgNum()
        {
            return null;
        }

        public string findMsgNum()
        {
            return null;
        }

        public IList<string> checkValid(JsonSchema a_schema)
        {
            return null;
        }

        public bool isResponseMessage()
        {
            return false;
        }

        private void setMsgFormat()
        {
        }

        /// <summary>
        /// The formatter calls this just before it writes this instance's serializable fields.
        /// </summary>
        [OnSerializing]
        internal void OnSerializingMethod(StreamingContext context)
        {
        }

        /// <summary>
        /// The formatter calls this after all serialized fields have been restored.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
        }
    }
}
