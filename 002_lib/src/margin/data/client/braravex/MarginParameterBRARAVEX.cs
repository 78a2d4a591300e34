using System;

namespace lib.margin.data.client.braravex {
	/// <summary>
	/// MarginParameterInfo client
	/// </summary>
	public class MarginParameterBRARAVEX : MarginParameterBase {
		private Decimal _classAPercent;
		private Decimal _classBPercent;
		private Decimal _classCPercent;
		private Decimal _classDPercent;
		private Decimal _classEPercent;
		private Decimal _classFPercent;
		/// <summary>
		/// The account type is a string here as well as on AccountBRARAVEX. Any matching between
		/// the two happens outside this class.
		/// </summary>
		private String _accType;

		/// <summary>
		/// ClassA percentage
		/// </summary>
		public Decimal ClassAPercent {
			set { _classAPercent = value; }
			get { return (_classAPercent); }
		}

		/// <summary>
		/// ClassB percentage
		/// </summary>
		public Decimal ClassBPercent {
			set { _classBPercent = value; }
			get { return (_classBPercent); }
		}		
    
		/// <summary>
		/// ClassC percentage
		/// </summary>
		public Decimal ClassCPercent {
			set { _classCPercent = value; }
			get { return (_classCPercent); }
		}

		/// <summary>
		/// ClassD percentage
		/// </summary>
		public Decimal ClassDPercent {
			set { _classDPercent = value; }
			get { return (_classDPercent); }
		}		

		/// <summary>
		/// ClassE percentage
		/// </summary>
		public Decimal ClassEPercent {
			set { _classEPercent = value; }
			get { return (_classEPercent); }
		}
    
		/// <summary>
		/// ClassF percentage
		/// </summary>
		public Decimal ClassFPercent {
			set { _classFPercent = value; }
			get { return (_classFPercent); }
		}

		/// <summary>
		/// Account Type
		/// </summary>
		public String AccType {
			set { _accType = value; }
			get { return (_accType); }
		}
	}
}
