/*
 * Represents the IPO pricing block of a funding enquiry response as eight strings bound by
 * Newtonsoft.Json to same-named keys. Prices, currency and date are neither parsed nor compared on
 * load, so no ordering between priceFloor, priceMin, priceMax and priceFinal is enforced, and a
 * missing key yields null.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
  [Serializable]
  [JsonObject]
  public class EnquireEIPOFundingRespDataIpoInfo
  {
    private string _tradeCurrency;
    /// <summary>
    /// Keeping prices as text avoids binary floating-point rounding; converting with decimal rather
    /// than double keeps every decimal digit exact.
    /// </summary>
    private string _priceMin;
    private string _downwardPriceFlex;
    private string _priceFloor;
    private string _priceMax;
    private string _priceFinal;
    private string _poMaxValue;
    /// <summary>
    /// prefundingDate is raw text in whatever format the payload sends, and no date parsing or time
    /// zone handling happens here.
    /// </summary>
    private string _prefundingDate;

    [JsonProperty("tradeCurrency")]
    public string tradeCurrency
    {
      get => this._tradeCurrency;
      set => this._tradeCurrency = value;
    }

    [JsonProperty("priceMin")]
    public string priceMin
    {
      get => this._priceMin;
      set => this._priceMin = value;
    }

    [JsonProperty("downwardPriceFlex")]
    public string downwardPriceFlex
    {
      get => this._downwardPriceFlex;
      set => this._downwardPriceFlex = value;
    }

    [JsonProperty("priceFloor")]
    public string priceFloor
    {
      get => this._priceFloor;
      set => this._priceFloor = value;
    }

    [JsonProperty("priceMax")]
    public string priceMax
    {
      get => this._priceMax;
      set => this._priceMax = value;
    }

    [JsonProperty("priceFinal")]
    public string priceFinal
    {
      get => this._priceFinal;
      set => this._priceFinal = value;
    }

    [JsonProperty("poMaxValue")]
    public string poMaxValue
    {
      get => this._poMaxValue;
      set => this._poMaxValue = value;
    }

    [JsonProperty("prefundingDate")]
    public string prefundingDate
    {
      get => this._prefundingDate;
      set => this._prefundingDate = value;
    }
  }
}
