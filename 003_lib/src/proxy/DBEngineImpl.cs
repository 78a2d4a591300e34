/*
 * Turns byte-array requests into calls on a database engine and turns the results back into byte
 * arrays. Each handler wraps the incoming bytes in an InputParamBlock labelled with the operation
 * name and reads the arguments one after another with getAt. It then calls the matching IDBEngine
 * method with true as the first argument, writes the results into an OutputParamBlock under the
 * same label, and marshals that block into __outdata. Operations come in pairs: a readable name
 * such as retrieveTable_2 and a hex-style name, one of which only forwards to the other. The one
 * shared state is the IDBEngine given at construction.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using lib.data;
using lib.interfaces;
using lib.service;
using lib.cor;

namespace lib.proxy
{
	/// <summary>
	/// Adapter that overrides the byte-array entry points of DBEngineProxy. Apart from the service
	/// reference, each handler works only on its own locals, so handlers do not share data between
	/// calls.
	/// </summary>
	public class DBEngineImpl : DBEngineProxy , ISecureService
	{

		/// <summary>
		/// The engine every handler delegates to. It is set once in the constructor and never
		/// reassigned here, so a null passed in shows up as a NullReferenceException on the first
		/// handler call.
		/// </summary>
		IDBEngine service;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DBEngineImpl(IDBEngine a_service)
		{
			service = a_service;
		} //DBEngineImpl

		/// <summary>
		/// Takes a message and optional arguments and does nothing with them, so the debugOut call
		/// at the top of each handler produces no output.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		} //debugOut

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			add7cc649d4c43aa87bdc7acf81c3b5da_2(byte[] __data, out byte[] __outdata)
		{
			// This pair runs in the opposite direction from the others in this class: the
			// hex-named method forwards here, and executeRemoteTransaction_2 holds the work.
			executeRemoteTransaction_2(__data, out __outdata);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			executeRemoteTransaction_2(byte[] __data, out byte[] __outdata)
		{
			// Nothing in these handlers catches exceptions. A failure while reading the payload,
			// inside the service or while marshaling passes up to the caller, and __outdata is
			// then never assigned.
			debugOut("executeRemoteTransaction");
			// getAt takes no position, so each call returns the next value in the payload. Reads
			// must stay in the order the sender packed them.
			InputParamBlock inBlock = new InputParamBlock(__data, "executeRemoteTransaction_2");
			Transaction a_t0 = (Transaction)inBlock.getAt<Transaction>();
			// The empty array is only a starting value: the service must assign its out parameter,
			// so the array marshaled below is whatever the service produced.
			DatasetDB []a_ret = new DatasetDB[0];
			bool ret = service.executeRemoteTransaction(true, a_t0, out a_ret);
			OutputParamBlock outBlock = new OutputParamBlock("executeRemoteTransaction_2");
			// The reply carries two values, the bool from the service first and then the DatasetDB
			// array; a reader of this reply gets them in that order.
			outBlock.setAt<bool>(ret);
			outBlock.setAt<DatasetDB[]>(a_ret);
			__outdata = outBlock.marshal();
		}

		/// <summary>
		/// Reads five values in order: table name, table prefix, Cons conditions, column array and
		/// extra clause. It passes them to retrieveRemoteTable, and the reply carries only the
		/// DataSet, not the bool the service returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a40981ade5349eedf0b0d74b21ef29870_4(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveRemoteTable");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveRemoteTable_4");
			string a_tableName = (string)inBlock.getAt<string>();
			// Name and prefix are both strings, so if the sender swapped them the cast would still
			// succeed and the values would silently trade places.
			string a_table_prefix = (string)inBlock.getAt<string>();
			Cons a_pqConds = (Cons)inBlock.getAt<Cons>();
			string[] a_cols = (string[])inBlock.getAt<string[]>();
			string a_otherClause = (string)inBlock.getAt<string>();
			DataSet a_ds = new DataSet();
			bool ret = service.retrieveRemoteTable(true, a_tableName, a_table_prefix, a_pqConds, a_cols, a_otherClause, out a_ds);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveRemoteTable_4");
			outBlock.setAt<DataSet>(a_ds);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveRemoteTable_4(byte[] __data, out byte[] __outdata)
		{
			// Readable entry point; the work lives in the hex-named method above, so a change to
			// this operation belongs there.
			a40981ade5349eedf0b0d74b21ef29870_4(__data, out __outdata);
		}

		/// <summary>
		/// Same shape as executeRemoteTransaction_2, but it calls executeTransaction. The reply is
		/// the bool result followed by the DatasetDB array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a4a76afd3c3baf58f7cd14d907491d9ad_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("executeTransaction");
			InputParamBlock inBlock = new InputParamBlock(__data, "executeTransaction_1");
			Transaction a_t0 = (Transaction)inBlock.getAt<Transaction>();
			DatasetDB []a_ret = new DatasetDB[0];
			bool ret = service.executeTransaction(true, a_t0, out a_ret);
			OutputParamBlock outBlock = new OutputParamBlock("executeTransaction_1");
			outBlock.setAt<bool>(ret);
			outBlock.setAt<DatasetDB[]>(a_ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			executeTransaction_1(byte[] __data, out byte[] __outdata)
		{
			// Forwards unchanged; both names produce identical replies for the same payload.
			a4a76afd3c3baf58f7cd14d907491d9ad_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads the table-name array, Cons conditions, column array and clause, then calls
		/// retrieveTables. The reply holds only the DataSet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a69eb1362f5299a16b8417278c4ee1475_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveTables");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTables_1");
			string[] a_tableNames = (string[])inBlock.getAt<string[]>();
			Cons a_pqConds = (Cons)inBlock.getAt<Cons>();
			string[] a_cols = (string[])inBlock.getAt<string[]>();
			string a_otherClause = (string)inBlock.getAt<string>();
			DataSet a_ds = new DataSet();
			bool ret = service.retrieveTables(true, a_tableNames, a_pqConds, a_cols, a_otherClause, out a_ds);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTables_1");
			outBlock.setAt<DataSet>(a_ds);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTables_1(byte[] __data, out byte[] __outdata)
		{
			a69eb1362f5299a16b8417278c4ee1475_1(__data, out __outdata);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a4b3e8c72527ab06285a52381be692816_4(byte[] __data, out byte[] __outdata)
		{
			// Reads a DatasetToken, a detail flag and an order-by string, in that order. The reply
			// is only the DataSet the service hands back.
			debugOut("retrieveTableByToken");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTableByToken_4");
			DatasetToken a_token = (DatasetToken)inBlock.getAt<DatasetToken>();
			bool a_detail = (bool)inBlock.getAt<bool>();
			string a_orderBy = (string)inBlock.getAt<string>();
			DataSet a_ds = new DataSet();
			bool ret = service.retrieveTableByToken(true, a_token, a_detail, a_orderBy, out a_ds);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTableByToken_4");
			outBlock.setAt<DataSet>(a_ds);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTableByToken_4(byte[] __data, out byte[] __outdata)
		{
			a4b3e8c72527ab06285a52381be692816_4(__data, out __outdata);
		}

		/// <summary>
		/// The two-argument form reads a table name and Cons conditions and calls the retrieveTable
		/// overload that takes just those. The reply is the DataTable alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ac5cd38bd9c5e40165ef8cf0462f7515c_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveTable");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTable_2");
			string a_tableName = (string)inBlock.getAt<string>();
			Cons a_pqConds = (Cons)inBlock.getAt<Cons>();
			DataTable a_ret = new DataTable();
			bool ret = service.retrieveTable(true, a_tableName, a_pqConds, out a_ret);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTable_2");
			outBlock.setAt<DataTable>(a_ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTable_2(byte[] __data, out byte[] __outdata)
		{
			ac5cd38bd9c5e40165ef8cf0462f7515c_2(__data, out __outdata);
		}

		/// <summary>
		/// Like retrieveTable_2 with a clause string read after the conditions, which selects the
		/// service overload that accepts a clause.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ac5cd38bd9c5e40165ef8cf0462f7515c_3(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveTable");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTable_3");
			string a_tableName = (string)inBlock.getAt<string>();
			Cons a_pqConds = (Cons)inBlock.getAt<Cons>();
			string a_otherClause = (string)inBlock.getAt<string>();
			DataTable a_ret = new DataTable();
			bool ret = service.retrieveTable(true, a_tableName, a_pqConds, a_otherClause, out a_ret);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTable_3");
			outBlock.setAt<DataTable>(a_ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTable_3(byte[] __data, out byte[] __outdata)
		{
			ac5cd38bd9c5e40165ef8cf0462f7515c_3(__data, out __outdata);
		}

		/// <summary>
		/// Adds a column array between the conditions and the clause. The payload order is
		/// therefore name, Cons, columns, clause, which differs from retrieveTable_3 in the third
		/// slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ac5cd38bd9c5e40165ef8cf0462f7515c_4(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveTable");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTable_4");
			string a_tableName = (string)inBlock.getAt<string>();
			Cons a_pqConds = (Cons)inBlock.getAt<Cons>();
			string[] a_cols = (string[])inBlock.getAt<string[]>();
			string a_otherClause = (string)inBlock.getAt<string>();
			DataTable a_ret = new DataTable();
			bool ret = service.retrieveTable(true, a_tableName, a_pqConds, a_cols, a_otherClause, out a_ret);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTable_4");
			outBlock.setAt<DataTable>(a_ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTable_4(byte[] __data, out byte[] __outdata)
		{
			ac5cd38bd9c5e40165ef8cf0462f7515c_4(__data, out __outdata);
		}

		/// <summary>
		/// Reads and calls exactly as retrieveTables_1 does. Only the label "retrieveTables_3"
		/// differs, so both entry points make the same service call for the same payload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a69eb1362f5299a16b8417278c4ee1475_3(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveTables");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTables_3");
			string[] a_tableNames = (string[])inBlock.getAt<string[]>();
			Cons a_pqConds = (Cons)inBlock.getAt<Cons>();
			string[] a_cols = (string[])inBlock.getAt<string[]>();
			string a_otherClause = (string)inBlock.getAt<string>();
			DataSet a_ds = new DataSet();
			bool ret = service.retrieveTables(true, a_tableNames, a_pqConds, a_cols, a_otherClause, out a_ds);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTables_3");
			outBlock.setAt<DataSet>(a_ds);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTables_3(byte[] __data, out byte[] __outdata)
		{
			a69eb1362f5299a16b8417278c4ee1475_3(__data, out __outdata);
		}

		/// <summary>
		/// Reads one table name and replies with the schema DataTable from retrieveTableSchema.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a3dfcdb0df714c3afc73f56af9b995751_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveTableSchema");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTableSchema_1");
			string a_tableName = (string)inBlock.getAt<string>();
			DataTable a_dt = new DataTable();
			bool ret = service.retrieveTableSchema(true, a_tableName, out a_dt);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTableSchema_1");
			outBlock.setAt<DataTable>(a_dt);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTableSchema_1(byte[] __data, out byte[] __outdata)
		{
			a3dfcdb0df714c3afc73f56af9b995751_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads a noCache flag after the table name and passes it to the three-argument
		/// retrieveTableSchema overload; the reply is still the single DataTable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a3dfcdb0df714c3afc73f56af9b995751_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveTableSchema");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveTableSchema_2");
			string a_tableName = (string)inBlock.getAt<string>();
			bool a_noCache = (bool)inBlock.getAt<bool>();
			DataTable a_dt = new DataTable();
			bool ret = service.retrieveTableSchema(true, a_tableName, a_noCache, out a_dt);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveTableSchema_2");
			outBlock.setAt<DataTable>(a_dt);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveTableSchema_2(byte[] __data, out byte[] __outdata)
		{
			a3dfcdb0df714c3afc73f56af9b995751_2(__data, out __outdata);
		}

		/// <summary>
		/// The service returns the DateTime directly rather than through an out parameter. The one
		/// string read from the payload is passed through, and the DateTime is the whole reply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			acf2b58cf18ad8eee2bfca3cb5d248015_0(byte[] __data, out byte[] __outdata)
		{
			debugOut("getSysDate");
			InputParamBlock inBlock = new InputParamBlock(__data, "getSysDate_0");
			string a_t0 = (string)inBlock.getAt<string>();
			System.DateTime ret = service.getSysDate(true, a_t0);
			OutputParamBlock outBlock = new OutputParamBlock("getSysDate_0");
			outBlock.setAt<System.DateTime>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getSysDate_0(byte[] __data, out byte[] __outdata)
		{
			acf2b58cf18ad8eee2bfca3cb5d248015_0(__data, out __outdata);
		}

		/// <summary>
		/// Same flow as getSysDate_0, but it calls getSysDateTime.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a5da11c6e8118e0347a62ee37526937e2_0(byte[] __data, out byte[] __outdata)
		{
			debugOut("getSysDateTime");
			InputParamBlock inBlock = new InputParamBlock(__data, "getSysDateTime_0");
			string a_t0 = (string)inBlock.getAt<string>();
			System.DateTime ret = service.getSysDateTime(true, a_t0);
			OutputParamBlock outBlock = new OutputParamBlock("getSysDateTime_0");
			outBlock.setAt<System.DateTime>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getSysDateTime_0(byte[] __data, out byte[] __outdata)
		{
			a5da11c6e8118e0347a62ee37526937e2_0(__data, out __outdata);
		}

		/// <summary>
		/// The input block is built but nothing is read from it, so any payload content is ignored.
		/// The reply is the Guid from newSeqGuid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a3add125b057ee9067f1be2c1440c0d86_0(byte[] __data, out byte[] __outdata)
		{
			debugOut("newSeqGuid");
			InputParamBlock inBlock = new InputParamBlock(__data, "newSeqGuid_0");
			Guid ret = service.newSeqGuid(true);
			OutputParamBlock outBlock = new OutputParamBlock("newSeqGuid_0");
			outBlock.setAt<Guid>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			newSeqGuid_0(byte[] __data, out byte[] __outdata)
		{
			a3add125b057ee9067f1be2c1440c0d86_0(__data, out __outdata);
		}

		/// <summary>
		/// Reads a control code and marshals the DataSet that initControlDataSet returns directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			abd424cb238ba61a78508c8e98098e4ec_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("initControlDataSet");
			InputParamBlock inBlock = new InputParamBlock(__data, "initControlDataSet_1");
			string a_controlCode = (string)inBlock.getAt<string>();
			DataSet ret = service.initControlDataSet(true, a_controlCode);
			OutputParamBlock outBlock = new OutputParamBlock("initControlDataSet_1");
			outBlock.setAt<DataSet>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			initControlDataSet_1(byte[] __data, out byte[] __outdata)
		{
			abd424cb238ba61a78508c8e98098e4ec_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads a Hashtable after the control code and uses the initControlDataSet overload that
		/// takes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			abd424cb238ba61a78508c8e98098e4ec_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("initControlDataSet");
			InputParamBlock inBlock = new InputParamBlock(__data, "initControlDataSet_2");
			string a_controlCode = (string)inBlock.getAt<string>();
			Hashtable a_param = (Hashtable)inBlock.getAt<Hashtable>();
			DataSet ret = service.initControlDataSet(true, a_controlCode, a_param);
			OutputParamBlock outBlock = new OutputParamBlock("initControlDataSet_2");
			outBlock.setAt<DataSet>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			initControlDataSet_2(byte[] __data, out byte[] __outdata)
		{
			abd424cb238ba61a78508c8e98098e4ec_2(__data, out __outdata);
		}

		/// <summary>
		/// Reads a Cons_ValidationDataCondition instead of a plain Cons. The reply is the DataSet
		/// from the out parameter; the bool is not sent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			aa805c303565fbc057ce170428f8f2b4e_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveControlDataSet");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveControlDataSet_2");
			Cons_ValidationDataCondition a_pqConds = (Cons_ValidationDataCondition)inBlock.getAt<Cons_ValidationDataCondition>();
			DataSet a_dsResult = new DataSet();
			bool ret = service.retrieveControlDataSet(true, a_pqConds, out a_dsResult);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveControlDataSet_2");
			outBlock.setAt<DataSet>(a_dsResult);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveControlDataSet_2(byte[] __data, out byte[] __outdata)
		{
			aa805c303565fbc057ce170428f8f2b4e_2(__data, out __outdata);
		}

		/// <summary>
		/// The service fills three DataSets through out parameters. They are written in the order
		/// validation data, rule group, rule, and the bool result is not part of the reply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a735b2712c860f6884e3ff152bf7e3cf5_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("getControlValidationRule");
			InputParamBlock inBlock = new InputParamBlock(__data, "getControlValidationRule_1");
			string a_controlCode = (string)inBlock.getAt<string>();
			DataSet a_tableValidationData = new DataSet();
			DataSet a_tableValidationRuleGroup = new DataSet();
			DataSet a_tableValidationRule = new DataSet();
			bool ret = service.getControlValidationRule(true, a_controlCode, out a_tableValidationData, out a_tableValidationRuleGroup, out a_tableValidationRule);
			OutputParamBlock outBlock = new OutputParamBlock("getControlValidationRule_1");
			outBlock.setAt<DataSet>(a_tableValidationData);
			outBlock.setAt<DataSet>(a_tableValidationRuleGroup);
			outBlock.setAt<DataSet>(a_tableValidationRule);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getControlValidationRule_1(byte[] __data, out byte[] __outdata)
		{
			a735b2712c860f6884e3ff152bf7e3cf5_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads an array of lookup table names and a sorting string. The reply is the DataTable
		/// array assigned by the service.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a5b720e8e54264bff18f29f13ea6233d2_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveLookupTables");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveLookupTables_1");
			string[] a_lookupTableNames = (string[])inBlock.getAt<string[]>();
			string a_sorting = (string)inBlock.getAt<string>();
			DataTable[] a_dsResult = new DataTable[0];
			bool ret = service.retrieveLookupTables(true, a_lookupTableNames, a_sorting, out a_dsResult);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveLookupTables_1");
			outBlock.setAt<DataTable[]>(a_dsResult);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveLookupTables_1(byte[] __data, out byte[] __outdata)
		{
			a5b720e8e54264bff18f29f13ea6233d2_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads a lookup table name, Cons conditions and a sorting string, and replies with one
		/// DataTable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a52a51ac8b4fe26e412937e2a66e7c277_3(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveLookupTable");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveLookupTable_3");
			string a_lookupTableName = (string)inBlock.getAt<string>();
			Cons a_pqConds = (Cons)inBlock.getAt<Cons>();
			string a_sorting = (string)inBlock.getAt<string>();
			DataTable a_tableLookup = new DataTable();
			bool ret = service.retrieveLookupTable(true, a_lookupTableName, a_pqConds, a_sorting, out a_tableLookup);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveLookupTable_3");
			outBlock.setAt<DataTable>(a_tableLookup);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveLookupTable_3(byte[] __data, out byte[] __outdata)
		{
			a52a51ac8b4fe26e412937e2a66e7c277_3(__data, out __outdata);
		}

		/// <summary>
		/// Both arguments are strings, key first and table name second. A sender that packs them
		/// the other way round gets the values silently swapped rather than a cast error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			af9bca05e765a01be4e0a1da888ef0aa8_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveLookupTableSchema");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveLookupTableSchema_2");
			string a_dataTableKey = (string)inBlock.getAt<string>();
			string a_tableName = (string)inBlock.getAt<string>();
			DataTable a_tableLookup = new DataTable();
			bool ret = service.retrieveLookupTableSchema(true, a_dataTableKey, a_tableName, out a_tableLookup);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveLookupTableSchema_2");
			outBlock.setAt<DataTable>(a_tableLookup);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveLookupTableSchema_2(byte[] __data, out byte[] __outdata)
		{
			af9bca05e765a01be4e0a1da888ef0aa8_2(__data, out __outdata);
		}

		/// <summary>
		/// Reads two strings and replies with two values in order: the DataTable, then the DataSet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a5368bb93b30ad91162e9b31d7c6ad7ff_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveReportCriteria");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveReportCriteria_2");
			string a_t0 = (string)inBlock.getAt<string>();
			string a_t1 = (string)inBlock.getAt<string>();
			DataTable a_tablekey = new DataTable();
			DataSet a_dsResult = new DataSet();
			bool ret = service.retrieveReportCriteria(true, a_t0, a_t1, out a_tablekey, out a_dsResult);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveReportCriteria_2");
			outBlock.setAt<DataTable>(a_tablekey);
			outBlock.setAt<DataSet>(a_dsResult);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveReportCriteria_2(byte[] __data, out byte[] __outdata)
		{
			a5368bb93b30ad91162e9b31d7c6ad7ff_2(__data, out __outdata);
		}

		/// <summary>
		/// Reads a control code and replies with the DataTable array retrieveControlMasterInfo
		/// assigns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			afe3827e49dd50a39577b2ce9b3479bf7_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("retrieveControlMasterInfo");
			InputParamBlock inBlock = new InputParamBlock(__data, "retrieveControlMasterInfo_1");
			string a_controlCode = (string)inBlock.getAt<string>();
			DataTable []a_dsResult = new DataTable[0];
			bool ret = service.retrieveControlMasterInfo(true, a_controlCode, out a_dsResult);
			OutputParamBlock outBlock = new OutputParamBlock("retrieveControlMasterInfo_1");
			outBlock.setAt<DataTable[]>(a_dsResult);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			retrieveControlMasterInfo_1(byte[] __data, out byte[] __outdata)
		{
			afe3827e49dd50a39577b2ce9b3479bf7_1(__data, out __outdata);
		}

		/// <summary>
		/// removeTableCache returns nothing. The output block holds no values but is still
		/// marshaled, so the caller receives a reply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a52e30b9a6889ebf1002d5aba6fb9c892_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("removeTableCache");
			InputParamBlock inBlock = new InputParamBlock(__data, "removeTableCache_2");
			string a_t0 = (string)inBlock.getAt<string>();
			string a_t1 = (string)inBlock.getAt<string>();
			service.removeTableCache(true, a_t0, a_t1);
			OutputParamBlock outBlock = new OutputParamBlock("removeTableCache_2");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			removeTableCache_2(byte[] __data, out byte[] __outdata)
		{
			a52e30b9a6889ebf1002d5aba6fb9c892_2(__data, out __outdata);
		}

		/// <summary>
		/// The payload interleaves types: string, Cons, string. The reply is an empty block.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a07e7f8a893b1904876288621832a219f_3(byte[] __data, out byte[] __outdata)
		{
			debugOut("removeLookupCache");
			InputParamBlock inBlock = new InputParamBlock(__data, "removeLookupCache_3");
			string a_t0 = (string)inBlock.getAt<string>();
			Cons a_pqCond = (Cons)inBlock.getAt<Cons>();
			string a_t1 = (string)inBlock.getAt<string>();
			service.removeLookupCache(true, a_t0, a_pqCond, a_t1);
			OutputParamBlock outBlock = new OutputParamBlock("removeLookupCache_3");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			removeLookupCache_3(byte[] __data, out byte[] __outdata)
		{
			a07e7f8a893b1904876288621832a219f_3(__data, out __outdata);
		}

		/// <summary>
		/// Reads one string and calls the one-argument backupDb. The reply carries no values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ac91c1d4ff6f4a579a39fc722ffd6c852_0(byte[] __data, out byte[] __outdata)
		{
			debugOut("backupDb");
			InputParamBlock inBlock = new InputParamBlock(__data, "backupDb_0");
			string a_t0 = (string)inBlock.getAt<string>();
			service.backupDb(true, a_t0);
			OutputParamBlock outBlock = new OutputParamBlock("backupDb_0");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			backupDb_0(byte[] __data, out byte[] __outdata)
		{
			ac91c1d4ff6f4a579a39fc722ffd6c852_0(__data, out __outdata);
		}

		/// <summary>
		/// Reads two strings and calls the two-argument backupDb overload; the reply is empty as in
		/// backupDb_0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ac91c1d4ff6f4a579a39fc722ffd6c852_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("backupDb");
			InputParamBlock inBlock = new InputParamBlock(__data, "backupDb_1");
			string a_t0 = (string)inBlock.getAt<string>();
			string a_t1 = (string)inBlock.getAt<string>();
			service.backupDb(true, a_t0, a_t1);
			OutputParamBlock outBlock = new OutputParamBlock("backupDb_1");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			backupDb_1(byte[] __data, out byte[] __outdata)
		{
			ac91c1d4ff6f4a579a39fc722ffd6c852_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads the audit-trail changes and a sync flag, in that order. The bool result is the
		/// sole reply value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a2754b10744587f3beb243f8a190bc32b_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("logSiteAuditTrail");
			InputParamBlock inBlock = new InputParamBlock(__data, "logSiteAuditTrail_2");
			ConsData_SiteAuditTrail a_changes = (ConsData_SiteAuditTrail)inBlock.getAt<ConsData_SiteAuditTrail>();
			bool a_isSync = (bool)inBlock.getAt<bool>();
			bool ret = service.logSiteAuditTrail(true, a_changes, a_isSync);
			OutputParamBlock outBlock = new OutputParamBlock("logSiteAuditTrail_2");
			outBlock.setAt<bool>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			logSiteAuditTrail_2(byte[] __data, out byte[] __outdata)
		{
			a2754b10744587f3beb243f8a190bc32b_2(__data, out __outdata);
		}

		/// <summary>
		/// Reads one string and replies with the path string the service returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			afae2ad1810a0b0bd05284766d44b1ea1_0(byte[] __data, out byte[] __outdata)
		{
			debugOut("getDefaultBackupPath");
			InputParamBlock inBlock = new InputParamBlock(__data, "getDefaultBackupPath_0");
			string a_t0 = (string)inBlock.getAt<string>();
			string ret = service.getDefaultBackupPath(true, a_t0);
			OutputParamBlock outBlock = new OutputParamBlock("getDefaultBackupPath_0");
			outBlock.setAt<string>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getDefaultBackupPath_0(byte[] __data, out byte[] __outdata)
		{
			afae2ad1810a0b0bd05284766d44b1ea1_0(__data, out __outdata);
		}

		/// <summary>
		/// Reads a string and a Cons_Config3rd, then replies with the Hashtable from
		/// getSiteSystemFeatures.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ab06ba16a6da887bef74ae6c3ac5a535a_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("getSiteSystemFeatures");
			InputParamBlock inBlock = new InputParamBlock(__data, "getSiteSystemFeatures_2");
			string a_t0 = (string)inBlock.getAt<string>();
			Cons_Config3rd a_pqConds = (Cons_Config3rd)inBlock.getAt<Cons_Config3rd>();
			Hashtable ret = service.getSiteSystemFeatures(true, a_t0, a_pqConds);
			OutputParamBlock outBlock = new OutputParamBlock("getSiteSystemFeatures_2");
			outBlock.setAt<Hashtable>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getSiteSystemFeatures_2(byte[] __data, out byte[] __outdata)
		{
			ab06ba16a6da887bef74ae6c3ac5a535a_2(__data, out __outdata);
		}

		/// <summary>
		/// Reads one string and replies with the Hashtable from getUserDefinedTableType.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a935223ccae342d5cf660e74f663b12c4_0(byte[] __data, out byte[] __outdata)
		{
			debugOut("getUserDefinedTableType");
			InputParamBlock inBlock = new InputParamBlock(__data, "getUserDefinedTableType_0");
			string a_t0 = (string)inBlock.getAt<string>();
			Hashtable ret = service.getUserDefinedTableType(true, a_t0);
			OutputParamBlock outBlock = new OutputParamBlock("getUserDefinedTableType_0");
			outBlock.setAt<Hashtable>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getUserDefinedTableType_0(byte[] __data, out byte[] __outdata)
		{
			a935223ccae342d5cf660e74f663b12c4_0(__data, out __outdata);
		}
	} //class DBEngineImpl


} //namespace proxy
