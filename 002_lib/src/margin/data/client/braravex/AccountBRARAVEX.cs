using System;

namespace lib.margin.data.client.braravex {
	/// <summary>
	/// Account Data for BRARAVEX
	/// </summary>
	public class AccountBRARAVEX : AccountBase {
		private String _aeCode;
		private String _name;
		private String _accType;

		/// <summary>
		/// Account Type
		/// </summary>
		public String AccType {
			set { _accType = value; }
			get { return (_accType); }
		}

		/// <summary>
		/// Name
		/// </summary>
		public String Name {
			set { _name = value; }
			get { return (_name); }
		}

		/// <summary>
		/// AE Code
		/// </summary>
		public String AECode {
			set { _aeCode = value; }
			get { return (_aeCode); }
		}
	}
}
