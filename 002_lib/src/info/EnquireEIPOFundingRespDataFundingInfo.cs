/*
 * Carries one funding record from a JSON funding enquiry response as eight string properties, each
 * mapped by Newtonsoft.Json to the identically named key. Quantities and values are kept as text,
 * so nothing is rounded, parsed or range-checked on load, and callers convert them themselves.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
  [Serializable]
  [JsonObject]
  public class EnquireEIPOFundingRespDataFundingInfo
  {
    private string _partID;
    private string _partName;
    /// <summary>
    /// None of these fields is validated, so an empty string in the payload gives "" while a
    /// missing key gives null.
    /// </summary>
    private string _poMaxOptIn;
    private string _totalAppQuantity;
    private string _appValue;
    /// <summary>
    /// prefundingReq is stored exactly as received, and no relation to appValue or allotValue is
    /// computed here.
    /// </summary>
    private string _prefundingReq;
    private string _totalAllotQuantity;
    private string _allotValue;

    [JsonProperty("partID")]
    public string partID
    {
      get => this._partID;
      set => this._partID = value;
    }

    [JsonProperty("partName")]
    public string partName
    {
      get => this._partName;
      set => this._partName = value;
    }

    [JsonProperty("poMaxOptIn")]
    public string poMaxOptIn
    {
      get => this._poMaxOptIn;
      set => this._poMaxOptIn = value;
    }

    [JsonProperty("totalAppQuantity")]
    public string totalAppQuantity
    {
      get => this._totalAppQuantity;
      set => this._totalAppQuantity = value;
    }

    [JsonProperty("appValue")]
    public string appValue
    {
      get => this._appValue;
      set => this._appValue = value;
    }

    [JsonProperty("prefundingReq")]
    public string prefundingReq
    {
      get => this._prefundingReq;
      set => this._prefundingReq = value;
    }

    [JsonProperty("totalAllotQuantity")]
    public string totalAllotQuantity
    {
      get => this._totalAllotQuantity;
      set => this._totalAllotQuantity = value;
    }

    [JsonProperty("allotValue")]
    public string allotValue
    {
      get => this._allotValue;
      set => this._allotValue = value;
    }
  }
}
