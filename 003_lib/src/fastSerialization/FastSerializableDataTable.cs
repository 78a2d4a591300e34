/*
 * Keeps a DataTable serializable as a schema string and row bytes, and rebuilds the table from
 * them the first time it is read after deserialization.
 */
using System;
using System.Data;
using System.IO;
using lib.info;

namespace lib.fastSerialization
{
    /// <summary>
    /// A DataTable kept as its XML schema and its rows in DataTableDataSerializer's binary form.
    /// </summary>
    [Serializable]
    public class FastSerializableDataTable
    {
        private string schema;
        private byte[] rows;
        /// <summary>
        /// Not serialized, so it is null after deserialization and Value rebuilds it.
        /// </summary>
        [NonSerialized]
        private DataTable value;

        /// <summary>
        /// Must run before Value is read on a new object, since only this method fills schema and
        /// rows.
        /// </summary>
        public void init(DataTable a_table)
        {
            value = a_table;
            StringWriter _schema = new StringWriter();
            a_table.WriteXmlSchema(_schema);
            schema = _schema.ToString();
            rows = DataTableDataSerializer.convertDataTableToByteArray(a_table, a_table);
        }

        public DataTable Value
        {
            get
            {
                // The table is rebuilt once and cached for later reads.
                if (value == null)
                {
                    DataTable _table = new DataTable();
                    _table.ReadXmlSchema(new StringReader(schema));
                    DataTableDataSerializer.writeByteArrayToTable(rows, _table, true);
                    value = _table;
                }
                return value;
            }
        }
    }
}
