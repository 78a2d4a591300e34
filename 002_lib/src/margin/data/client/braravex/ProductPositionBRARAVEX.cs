using System;

namespace lib.margin.data.client.braravex {
	/// <summary>
	/// Product Branch
	/// </summary>
	public class ProductPositionBRARAVEX : ProductPositionBase {
		private String _productClassCode;
		private Decimal _productClassSimulation;

		/// <summary>
		/// ProductClassCode
		/// </summary>
		public String ProductClassCode {
			set { _productClassCode = value; }
			get { return (_productClassCode); }
		}

		/// <summary>
		/// ProductClassCode
		/// Simulation amount
		/// </summary>
		public Decimal ProductClassSimulation {
			set { _productClassSimulation = value; }
			get { return (_productClassSimulation); }
		}
	}
}
