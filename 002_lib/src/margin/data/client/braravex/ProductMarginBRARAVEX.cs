using System;

namespace lib.margin.data.client.braravex {
	/// <summary>
	/// Product Branch
	/// </summary>
	public class ProductMarginBRARAVEX : ProductMarginBase, System.IComparable {
		private String _productClassCode;
		private Decimal _productClassSimulation;

    /// <summary>
    /// Compare to.
    /// </summary>
    /// <param name="obj">Object</param>
    /// <returns>Result of comparason</returns>
    public int CompareTo(Object obj){
      return 0;
    }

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
