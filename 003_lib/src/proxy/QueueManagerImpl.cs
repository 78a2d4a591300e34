using lib.service;
using lib.proxy;

namespace lib.proxy
{
	/// <summary>
	/// Queue and distribution-filter endpoints. Each override receives a serialized request in
	/// __data and answers through __outdata.
	/// </summary>
	public class QueueManagerImpl : QueueManagerProxy, ISecureService
	{
		/// <summary>
		/// Backing queue service. It is never assigned in this class, so reading it here would give
		/// null.
		/// </summary>
		private IQueueManager service;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public QueueManagerImpl(IQueueManager a_service)
		: base()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		}
		/// <summary>
		/// Names with the same hashed stem and different suffixes are separate overrides. Each must
		/// keep the exact name declared by the base proxy.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a468f18557748fae0810a7b606268bdab_4(byte[] __data, out byte[] __outdata)
		{
			// The out parameter must be set before return. Null is what the caller always gets
			// from this class as shown.
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void setDistributionFilter_4(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a468f18557748fae0810a7b606268bdab_5(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void setDistributionFilter_5(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a63bc25cf8b5128242db7dd1d6daa7968_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void setReady_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a2dfabf3d66e5cb4d42333b1bd0ee7b33_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void queueMessage_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ab694222791a643d14d05a2090c73bd4b_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void removeQueuedMessage_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a2defb440ce5297bbadda45962d9ac0d7_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getReadyDistributionFilters_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void aca5431fea1290e4c5e9aad11c087505a_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void setFilter_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a65deef0289ea956a02f3883800175ae4_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void requestStreamingData_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a0463ee9ec3a257bd9df125468197a679_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void removeFilter_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a71f06910409fb91673df1dfc48f46895_0(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getConnectionInfo_0(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
	}
}
