using System;

namespace lib.data
{
    /// <summary>
    /// A statement's text and the symbol that marks its parameters in it (":name", "{0}name").
    /// </summary>
    [Serializable]
    public class SqlStatement
    {
        public string sql;
        public string paramSymbol;

        public SqlStatement(string a_sql, string a_param_symbol)
        {
            sql = a_sql;
            paramSymbol = a_param_symbol;
        }
    }
}
