using System.Collections;
using System.Data;
using lib.data;
using lib.info;
using lib.queue;
using lib.util;

namespace lib.ds
{
    /// <summary>
    /// The queue manager's data set: its distributors.
    /// </summary>
    public class info : DataSet
    {
        public DistributorDataTable Distributor = new DistributorDataTable();

        public info()
        {
            Tables.Add(Distributor);
        }
    }

    /// <summary>
    /// The Distributor table (ID, QUEUE_TYPE); a row reads as a Distributor.
    /// </summary>
    public class DistributorDataTable : DataTable
    {
        public DistributorDataTable() : base("Distributor")
        {
        }

        public Distributor this[int a_index]
        {
            get { return new Distributor((string)Rows[a_index]["ID"], null, null); }
        }
    }
}

namespace lib.ds.infoTableAdapters
{
    public class DistributorTable0TableAdapter
    {
        /// <summary>
        /// Reads the distributors whose ID is the "ID" parameter and that meet the condition.
        /// </summary>
        public void FillBy(DataTable a_table, string a_where, Hashtable a_param)
        {
            ParameterRow row = new ParameterRow();
            row.add("ID", a_param["ID"]);
            a_table.Merge(ServerInfo.CurrentDBEngine.retrieveTableBySql(Util.CO_SYSTEM_SITE, "select * from Distributor where ID = :ID" + a_where, row, null, -1), false, MissingSchemaAction.Add);
        }
    }
}
