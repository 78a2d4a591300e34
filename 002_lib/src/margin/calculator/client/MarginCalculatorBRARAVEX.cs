using lib.margin.data;
using lib.margin.data.client.braravex;

namespace lib.margin.calculator.client {
	/// <summary>
	/// CTSECの証拠金計算エンジン
	/// クライアント側での計算に用いる
	/// </summary>
	public class MarginCalculatorBRARAVEX : MarginCalculatorBase {
    /// <summary>
    /// Calculate margin.
    /// </summary>
    /// <param name="a_marginInput">Input data</param>
    /// <returns>Result of calculation</returns>
    public override MarginOutputBase calculateMargin(MarginInputBase a_marginInput){
      return null;
    }
	}
}
