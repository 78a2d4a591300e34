using System.Data;

namespace lib.data
{
    /// <summary>
    /// Reads the records of a statement one by one as ServerDBEngine.retrieveAndScanBySql runs it.
    /// </summary>
    public abstract class ServerDBEngineScanDataReader
    {
        public virtual SqlParameterRow prepareScanSqlParameter(SqlParameterRow a_replace_row)
        {
            return a_replace_row;
        }

        public abstract void doScanDataReader(IDataReader a_reader);
    }
}
