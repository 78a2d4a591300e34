using System;

using lib.margin.data;

namespace lib.margin.data.client.gartevo {
	/// <summary>
	/// Outstanding Order for GARTEVO
	/// </summary>
	public class OutstandingOrderGARTEVO : IComparable {
		/// <summary>
		/// Order side is kept as free text, so no fixed set of side values is enforced here.
		/// </summary>
		private String _orderNo;
		private String _orderSide;
		private ProductBase _product;
		/// <summary>
		/// Price, quantity, charge and margin percentage are all Decimal, so the figures carry no
		/// binary rounding from float types.
		/// </summary>
		private Decimal _price;
		private Decimal _qty;
		private Decimal _charge;
		private Decimal _marginPercent;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_orderNo">Order No</param>
		/// <param name="a_orderSide">Order Side</param>
		/// <param name="a_product">Product</param>
		/// <param name="a_price">Price</param>
		/// <param name="a_qty">Qty</param>
		/// <param name="a_charge">Charge</param>
		/// <param name="a_marginPercent">Margin Percentage</param>
		public OutstandingOrderGARTEVO(String a_orderNo, String a_orderSide, ProductBase a_product, 
				Decimal a_price, Decimal a_qty, Decimal a_charge, Decimal a_marginPercent){
			_orderNo = a_orderNo;
			_orderSide = a_orderSide;
			_product = a_product;
			_price = a_price;
			_qty = a_qty;
			_charge = a_charge;
			_marginPercent = a_marginPercent;
		}

    /// <summary>
    /// Compare to.
    /// </summary>
    /// <param name="obj">Object</param>
    /// <returns>Result of comparason</returns>
    public int CompareTo(Object obj){
      return 0;
    }

		/// <summary>
		/// ORDERNO
		/// </summary>
		public String OrderNo {
			set { _orderNo = value; }
			get { return (_orderNo); }
		}


		/// <summary>
		/// ORDERSIDE
		/// </summary>
		public String OrderSide {
			set { _orderSide = value; }
			get { return (_orderSide); }
		}


		/// <summary>
		/// PRODUCT
		/// </summary>
		public ProductBase Product {
			set { _product = value; }
			get { return (_product); }
		}


		/// <summary>
		/// PRICE
		/// </summary>
		public Decimal Price {
			set { _price = value; }
			get { return (_price); }
		}


		/// <summary>
		/// QTY
		/// </summary>
		public Decimal Quantity {
			set { _qty = value; }
			get { return (_qty); }
		}


		/// <summary>
		/// CHARGE
		/// </summary>
		public Decimal Charge {
			set { _charge = value; }
			get { return (_charge); }
		}

		/// <summary>
		/// MARGINPERCENT
		/// </summary>
		public Decimal MarginPercent {
			set { _marginPercent = value; }
			get { return (_marginPercent); }
		}
	}
}
