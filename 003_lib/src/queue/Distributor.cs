/*
 * Holds a distributor id, a DistributionFilter and a DistributionCallback, which are given once at
 * construction and exposed through read-only properties. As a streaming filter, its own filter
 * accepts every message and never consults the stored DistributionFilter.
 */
using lib.util;
using lib.streaming;

namespace lib.queue
{
	public class Distributor: StreamingFilter, AllSiteStreamingFilter
	{
		#region Constructor
		public Distributor(string a_distributor_id, DistributionFilter a_distribution_filter
					,DistributionCallback a_callback )
		{
			this._distributorId = a_distributor_id;
			this._distributionFilter = a_distribution_filter;
			this._distributionCallback = a_callback;			
		}
		
		#endregion
		
		#region Method
		/// <summary>
		/// Returns true for every message without looking at it, so a null message passes too.
		/// </summary>
		public override bool filter(StreamingMessage a_obj) { return true; }
		#endregion
		
		#region Properties
		public string distributorId{
			get{return this._distributorId;}
		}
		public DistributionFilter distributionFilter{
			get{return this._distributionFilter;}
		}
		public DistributionCallback distributionCallback{
			get{return this._distributionCallback;}
		}
		#endregion
		
		/// <summary>
		/// These three fields are assigned only in the constructor and have no setters, so they
		/// keep their values for the object's lifetime.
		/// </summary>
		private string _distributorId;
		private DistributionFilter _distributionFilter;
		private DistributionCallback _distributionCallback;
		
	}//end class
}
