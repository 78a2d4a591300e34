/*
 * Implements IPLEngine with PLEngine, which accepts single, list and update PL entries and answers
 * incoming, matched and unmatched queries filtered by system, cacc, exchange, product and a start
 * and end DateTime. Each entry method and private helper has an empty body, and every DataTable or
 * PL summary and detail query returns null. The nested PLResendTimer is an ITimerProcess holding a
 * PLEngine host, with an empty run and an interval of 0.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using lib.info;
using lib.util;
using System.Data;
using lib.data;
using lib.security;
using System.Collections.Generic;

namespace lib.service
{
	public class PLEngine : IPLEngine, IService
	{
		/// <summary>
		/// The three fields are declared but never assigned in this class, so each stays null.
		/// </summary>
		private ArrayList queuedRecords;
		private IDictionary loadedSites;
		private TimerProcess resendTimer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLEngine()
		{
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void processPLRecord(PLSingleEntry a_entry)
		{
		}

		/// <summary>
		/// Takes a generic List of entries, whereas processPLRecord takes one; both bodies are
		/// empty, so neither path iterates over or stores entries here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void processPLRecords(List<PLSingleEntry> a_entries)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void updatePLRecord(PLUpdateEntry a_entry)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void processSinglePLRecord(PLSingleEntry a_entry)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void loadUnprocessedRecords()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void saveUnprocessedRecord(PLSingleEntry a_entry)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void backupPLRecord(PLSingleEntry a_entry)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void resendUnprocessedRecords()
		{
		}

		/// <summary>
		/// Returns null for every argument, including a start later than the end, so callers
		/// receive no DataTable from this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable getPLIncomingRecordSummary(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable getPLIncomingRecordDetail(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable getPLMatchedRecordSummary(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable getPLMatchedRecordDetail(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
		{
			return null;
		}

		/// <summary>
		/// Returns a PLUnmatchedSummary rather than a DataTable, yet like the DataTable queries
		/// above it yields null whatever the filters are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLUnmatchedSummary getPLUnmatchedSummary(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLUnmatchedDetail getPLUnmatchedDetail(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLMatchedSummary getPLMatchedSummary(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLMatchedDetail getPLMatchedDetail(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
		{
			return null;
		}

		/// <summary>
		/// Public nested type; its constructor ignores a_host, so the host field stays null and run
		/// has no engine to reach.
		/// </summary>
		public class PLResendTimer : ITimerProcess
		{
			private PLEngine host;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PLResendTimer(PLEngine a_host)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void debugOut(object a_msg, params object[] a_param)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void run()
			{
			}

			/// <summary>
			/// Returns 0 as the interval on every call.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int getInterval()
			{
				return 0;
			}
		}
	}
}
