namespace lib.margin.data.client.braravex {
	/// <summary>
	/// 計算結果を格納
	/// </summary>
	public class MarginOutputBRARAVEX : MarginOutputBase {
    /// <summary>
    /// Get base market value.
    /// </summary>
    /// <returns>Value of base market</returns>
    public override decimal getBaseMarketValue(){
      return 0;
    }
	}
}
