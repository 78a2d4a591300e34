/*
 * Serves the queue-manager operations through QueueManagerProxy's byte-array call style: a request
 * arrives in __data and the reply leaves through __outdata. Every override here sets the reply to
 * null and reads nothing from the request, so setDistributionFilter_4, queueMessage_2,
 * getConnectionInfo_0 and every other operation all answer null. Methods come in pairs that share
 * a numeric suffix and have identical bodies. No call writes any field, so calls can arrive in any
 * order and none affects another.
 */
using lib.service;
using lib.proxy;

namespace lib.proxy
{
	/// <summary>
	/// Supplies the overrides for QueueManagerProxy's entry points and also declares
	/// ISecureService, so an instance can be passed wherever that interface is expected.
	/// </summary>
	public class PLServiceImpl : PLServiceProxy, ISecureService
	{
		private IPLService service;
		/// <summary>
		/// Chains to the parameterless QueueManagerProxy constructor and adds no step of its own,
		/// so construction succeeds for any a_service, null included.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PLServiceImpl(IPLService a_service)
		: base()
		{
		}
		/// <summary>
		/// The body is empty, so a call returns at once and its only effect is evaluating the
		/// arguments at the call site.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		}
		/// <summary>
		/// NoInlining on each member stops the JIT from copying the body into callers, so every
		/// operation stays its own frame in stack traces and profiles.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void add73292d4beca21d53538ba8921f7f3a_1(byte[] __data, out byte[] __outdata)
		{
			// The out parameter must be assigned on every return path; this null is the whole
			// reply whatever __data holds.
			__outdata = null;
		}
		/// <summary>
		/// setDistributionFilter_4 has the same body as a468f18557748fae0810a7b606268bdab_4, so
		/// either name yields null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void insertPLRecord_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// The _5 pair reuses the a468f18557748fae0810a7b606268bdab prefix; only the suffix tells
		/// the two overloads apart, and both return null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void aeb4485cd74514c9309bd512d101567c2_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void updatePLRecord_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// setReady_2, queueMessage_2 and removeQueuedMessage_2 each pair with a partner ending in
		/// _2 and answer null like it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a4ba2a19ad2c33c2128fc0a76ed055f7f_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLIncomingRecordSummary_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void abda89359308807fe90458370d0e0a6c1_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLIncomingRecordDetail_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// A message queued through this class is not kept anywhere, so a later
		/// removeQueuedMessage_2 with the same request still returns null, with no error for a
		/// missing item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a3c5a34f73da749bee8ae1a943c429aab_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLMatchedRecordSummary_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a0c48ff29f34758da72b0bb88b417e622_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLMatchedRecordDetail_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a322da573c5af72bec1de3f4f11b5e3a1_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLUnmatchedSummary_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// getReadyDistributionFilters_1 answers null rather than an empty list, so callers that
		/// read the reply must check for null first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void abc487e65135a70d0f07ac4d8a296f502_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLUnmatchedDetail_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void aed164852c3350d20bd7102c9c66fd6cc_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLMatchedSummary_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// setFilter_2, requestStreamingData_2 and removeFilter_1 do not depend on one another
		/// here; removing a filter that was never set behaves the same as removing one that was.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a6ff88ebfcc6cc8ebd54d2b0c2062c201_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getPLMatchedDetail_6(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
	}
}
