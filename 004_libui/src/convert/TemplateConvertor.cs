using System;
using System.Collections;

namespace lib.convert
{
    public class TemplateConvertor
    {
        /// <summary>
        /// The template with each "{name}" replaced by the parameter of that name, as the e-mail
        /// templates are filled.
        /// </summary>
        public static string convertTemplate(string a_template, Hashtable a_param)
        {
            string _text = a_template ?? "";
            foreach (DictionaryEntry _entry in a_param)
                _text = _text.Replace("{" + _entry.Key + "}", Convert.ToString(_entry.Value));
            return _text;
        }
    }
}
