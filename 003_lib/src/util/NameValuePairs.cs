/*
 * Parse fills an insertion-ordered dictionary, and ToString writes the pairs back in that order
 * with ";" between them.
 */
using System.Collections.Specialized;
using System.Text;

namespace lib.util
{
    /// <summary>
    /// Pairs written as "name=value;name=value".
    /// </summary>
    public class NameValuePairs
    {
        private OrderedDictionary pairs = new OrderedDictionary();

        public void Parse(string a_text, bool a_append)
        {
            // With a_append set, the existing pairs are kept and the new text adds to them or
            // overwrites them.
            if (!a_append)
                pairs.Clear();
            foreach (string _pair in (a_text ?? "").Split(';'))
            {
                int _eq = _pair.IndexOf('=');
                // Pieces with no '=' or with '=' first are skipped. Names are trimmed and values
                // are kept as they are. A repeated name overwrites its value in place: "a=1;
                // b=2;a=3" becomes "a=3;b=2".
                if (_eq > 0)
                    pairs[_pair.Substring(0, _eq).Trim()] = _pair.Substring(_eq + 1);
            }
        }

        public override string ToString()
        {
            StringBuilder _text = new StringBuilder();
            foreach (System.Collections.DictionaryEntry _pair in pairs)
                _text.Append(_text.Length == 0 ? "" : ";").Append(_pair.Key).Append('=').Append(_pair.Value);
            return _text.ToString();
        }
    }
}
