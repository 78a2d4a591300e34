/*
 * Implements IDBEngine by holding another IDBEngine, passed to the constructor, and forwarding
 * calls to it. Table, schema and report-criteria reads go straight through with the same
 * arguments. The transaction calls first check whether an engine is present and give 0 when it is
 * not. executeTransactionAsync hands a transaction to the thread pool through a delegate that is
 * built on first use and then kept in a field. The wrapped engine is set only at construction, so
 * every forwarded call reaches the same instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using lib.info;
using lib.service;

namespace lib.data;

/// <summary>
/// Usable wherever an IDBEngine is expected; ClientInfo.CurrentDBEngine is typed as this class.
/// </summary>
public class DBEngineCache : IDBEngine
{
	/// <summary>
	/// Target of every forwarded call, and it may be null. executeRemoteTransaction and
	/// executeTransaction guard against that, but retrieveTable, retrieveTableSchema and
	/// retrieveReportCriteria use it directly and would throw NullReferenceException.
	/// </summary>
	private IDBEngine dbEngine;

	private IDictionary sqlSchemaCache;

	private IDictionary sqlDataCache;

	private IDictionary lookupSchemaCache;

	private IDictionary lookupDataCache;

	/// <summary>
	/// Holds the WaitCallback bound to executeTransactionAsyncFunc, so repeated
	/// executeTransactionAsync calls reuse one delegate instead of creating one per call; it stays
	/// null until the first such call.
	/// </summary>
	private WaitCallback funcExecuteTransactionAsync;

	private AuditTrailLogger auditLogger;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DBEngineCache(IDBEngine a_db_engine)
	{
		dbEngine = a_db_engine;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string getSqlDataCacheKey(string a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_row, int a_max_record)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string getSqlSchemaCacheKey(string a_sql_key, SqlParameterRow a_sql_row)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string getLookupDataCacheKey(string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_row)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string getLookupSchemaCacheKey(string a_lookup_key, SqlParameterRow a_sql_row)
	{
		return null;
	}

	/// <summary>
	/// Returns the inner engine's count for the remote transaction, or 0 when there is no engine.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int executeRemoteTransaction(string a_remote_site, Transaction a_tran)
	{
		int num = 0;
		if (dbEngine != null)
		{
			num = dbEngine.executeRemoteTransaction(a_remote_site, a_tran);
		}
		return num;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveRemoteTable(string a_remote_site, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int executeTransaction(Transaction a_tran)
	{
		int num = 0;
		// With no engine the result is 0, so a 0 result alone does not show whether an engine was
		// present.
		num = ((dbEngine != null) ? dbEngine.executeTransaction(a_tran) : 0);
		return num;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void executeTransactionAsync(Transaction a_tran)
	{
		// Binds the method group once and keeps it in the field for later calls.
		if (funcExecuteTransactionAsync == null)
		{
			funcExecuteTransactionAsync = executeTransactionAsyncFunc;
		}
		// Queues the work and returns at once, before the transaction runs. The transaction
		// travels as the state object, and because this method returns void, no result from the
		// worker reaches the caller.
		ThreadPool.QueueUserWorkItem(funcExecuteTransactionAsync, a_tran);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void executeTransactionAsyncFunc(object a_tran)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IDictionary retrieveTables(IDictionary a_list)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveTableByToken(string a_token, string a_site, string a_sql_key, ParameterRow a_row)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveTable(string a_key, ParameterRow a_row)
	{
		// Passes the call straight through with no caching or null check. The other two
		// retrieveTable overloads below do the same and only add the SQL replacement row and, in
		// the last one, the record limit.
		return dbEngine.retrieveTable(a_key, a_row);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveTable(string a_key, ParameterRow a_row, SqlParameterRow a_sql_param)
	{
		return dbEngine.retrieveTable(a_key, a_row, a_sql_param);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveTable(string a_key, ParameterRow a_row, SqlParameterRow a_sql_param, int a_max_record)
	{
		// a_max_record reaches the engine unchanged; whatever zero or negative values mean is
		// decided there.
		return dbEngine.retrieveTable(a_key, a_row, a_sql_param, a_max_record);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveTableSchema(string a_key)
	{
		// Schema requests are forwarded the same way, so the engine must be non-null here too.
		return dbEngine.retrieveTableSchema(a_key);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveTableSchema(string a_key, SqlParameterRow a_sql_param)
	{
		return dbEngine.retrieveTableSchema(a_key, a_sql_param);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DateTime getSysDate()
	{
		return default(DateTime);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DateTime getSysDateTime()
	{
		return default(DateTime);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string newSeqGuid()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataSet initControlDataSet(string a_control_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataSet initControlDataSet(string a_control_key, bool a_has_primary_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataSet retrieveControlDataSet(string a_control_key, ParameterRow a_row)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string getControlValidationRule(string a_control_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void debugOut(object a_msg, params object[] a_param)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IDictionary retrieveLookupTables(IDictionary a_list)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void preloadLookupTables(IDictionary a_list, IDictionary a_result)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void setLookupTableStationCache(string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param, DataTable a_table)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveLookupTable(string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveLookupTableSchema(string a_lookup_key, SqlParameterRow a_sql_param)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void removeLookupCache(string a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_row)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void removeTableCache(string a_sql_key, ParameterRow a_row)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ReportCriteria retrieveReportCriteria(string a_report_key, string a_lang)
	{
		// Forwarded without caching. ClientInfo.reportCriteria keeps its own cache but builds
		// entries through retrieveTable, not through this method.
		return dbEngine.retrieveReportCriteria(a_report_key, a_lang);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataTable retrieveControlMasterInfo(string a_control_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void backupDb()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void backupDb(string l_file)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void logSiteAuditTrail(Exception a_exception, AuditLogParameter a_param)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private AuditTrailLogger getAuditTrailLogger()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string getDefaultBackupPath()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IDictionary getSiteSystemFeatures(string a_site, string[] a_keys)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DataSet retrieveTables(string a_key, ParameterRow a_row, SqlParameterRow a_sql_param)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UserDefinedTableType getUserDefinedTableType()
	{
		return null;
	}
}
