using System;
using System.Runtime.CompilerServices;
using System.Threading;
using lib.data;
using lib.info;
using lib.security;
using lib.util;

namespace lib.service
{
	/**
	 * Generates Sequence Numbers from the database.
	 */
	public class SeqGenerator : ISeqGenerator, IService
	{
		/// <summary>
		/// Public constant, so any rename changes the key that callers pass.
		/// </summary>
		public const String IdxSite = "idx_site";
		private String IdxKey;
		private WaitCallback funcUpdateId;
		private String curDate = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SeqGenerator()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}
		
		/// <summary>
		/// Gets the next sequence number.
		/// </summary>
		/// <param name="a_key">sequence key in database</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public decimal getNextKey(String a_key)
		{
			// Always zero, so repeated calls return the same key.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void resetKeyToMin(String a_key)
		{
		}

		/// <summary>
		/// No key is kept here, so there is no last key.
		/// </summary>
		public int? getLastKey(String a_key)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String getNextPPSRefNo()
		{
			// Always null.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void sendUpdateIdRequest(String a_site, String a_key, decimal a_next_id)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void updateId(Object a_request)
		{
		}

		/// <summary>
		/// Carries one key update so it can be passed as the single object argument of a
		/// WaitCallback.
		/// </summary>
		private class UpdateRequest
		{
			public String key;
			public String site_id;
			public decimal next_id;
		}
	}
}
