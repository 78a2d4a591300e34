namespace lib.margin.data {
	///<summary>
	///환헤지율 계산 옵션
	///</summary>
	public class MarginParameterGARTEVO : MarginParameterBase {
		///<summary>
		///주식종가 할인율
		///</summary>
		private decimal _stockClosingPriceHaircut = 0;
		/// <summary>
		/// Defaults to zero, so no discount is applied to closing prices unless a caller sets one;
		/// the setter takes any value without range checks.
		/// </summary>
		public decimal StockClosingPriceHaircut {
			get { return _stockClosingPriceHaircut; }
			set { _stockClosingPriceHaircut = value; }
		}

		///<summary>
		///기준 종가가격
		///</summary>
		public bool UsePrevCloseInsteadOfNominal { get; set; } = true;

		///<summary>
		///미처리매수금액 포함여부
		///</summary>
		public bool CalWithOutstandingBuyAmount { get; set; } = true;

		///<summary>
		///거래 상품 ID
		///</summary>
		public string CurrentOrderProductId { get; set; }

		///<summary>
		///주문 수량
		///</summary>
		public decimal CurrentOrderAmount { get; set; } = 0;
	}
}
