/*
 * Describes one entry of an application function menu: a menu code, a function code, a default
 * name, a class name, and optional names per language kept in a Hashtable that is created on first
 * use.
 */
using System.Collections;
using System.Collections.Generic;

namespace lib.info
{
    public class AppFunctionMenuItem
    {
        public string menuCode;
        public string funcCode;
        public string defaultFuncName;
        public string funcClass;

        public string funcInitParam = null;
        public string funcInitParam2 = null;

        public int maxNumOfWindow = -1;

        private IDictionary names = null;

        public AppFunctionMenuItem(string a_menuCode, string a_funcCode, string a_defaultFuncName, string a_funcClass)
        {
            this.menuCode = a_menuCode;
            this.funcCode = a_funcCode;
            this.defaultFuncName = a_defaultFuncName;
            this.funcClass = a_funcClass;
        }

        /// <summary>
        /// A separator has funcCode SEPARATOR and no name or class, so getFunctionName returns null
        /// for it unless names are set.
        /// </summary>
        public static AppFunctionMenuItem createSeparatorMenuItem(string a_menuCode)
        {
            AppFunctionMenuItem l_item = new AppFunctionMenuItem(a_menuCode, "SEPARATOR", null, null);
            return l_item;
        }

        /// <summary>
        /// A null language or name is ignored; setting the same language again replaces its name.
        /// </summary>
        public void setFunctionName(string a_lang, string a_name)
        {
            if (a_lang == null || a_name == null) return;
            if (this.names == null)
            {
                this.names = new Hashtable();
            }

            this.names[a_lang] = a_name;
        }

        /// <summary>
        /// Returns defaultFuncName when no names exist, when the language is null, or when that
        /// language has no string entry.
        /// </summary>
        public string getFunctionName(string a_lang)
        {
            if (this.names == null) return this.defaultFuncName;
            if (a_lang == null) return this.defaultFuncName;

            string l_name = this.names[a_lang] as string;
            if (l_name == null) return this.defaultFuncName;

            return l_name;
        }

    }
}
