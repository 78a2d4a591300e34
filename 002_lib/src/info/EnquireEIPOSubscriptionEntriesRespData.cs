/*
 * Describes one subscription entry inside the data array of EnquireEIPOSubscriptionEntriesResp,
 * holding identifiers, statuses, quantities and references as strings plus two nested arrays.
 * Newtonsoft.Json fills each property from the JSON key of the same name through its setter, and
 * keys missing from the payload leave properties null. Exception entries can be attached both here
 * and on the enclosing envelope.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
  [Serializable]
  [JsonObject]
  public class EnquireEIPOSubscriptionEntriesRespData
  {
    private string _stkCode;
    private string _isin;
    /// <summary>
    /// status and subFlowStatus are free text with no allowed set checked here, so comparisons must
    /// match the payload's exact spelling and case.
    /// </summary>
    private string _status;
    private string _subFlowStatus;
    private string _recordID;
    /// <summary>
    /// Holds the nested id records, which are null if the key is absent and zero-length for an
    /// empty JSON array.
    /// </summary>
    private EnquireEIPOSubscriptionEntriesRespDataIdList[] _idList;
    /// <summary>
    /// appQuantity and allotQuantity are strings, so compare them only after parsing, because an
    /// ordinal string comparison puts "10" before "9".
    /// </summary>
    private string _appQuantity;
    private string _allotQuantity;
    private string _firmID;
    private string _ownRef;
    private string _unsuccessfulReason;
    private string _intDuplicateIndicator;
    /// <summary>
    /// The exception array on this entry is separate from the one on the envelope, and either can
    /// be null independently of the other.
    /// </summary>
    private FINIException[] _exception;

    [JsonProperty("stkCode")]
    public string stkCode
    {
      get => this._stkCode;
      set => this._stkCode = value;
    }

    [JsonProperty("isin")]
    public string isin
    {
      get => this._isin;
      set => this._isin = value;
    }

    [JsonProperty("status")]
    public string status
    {
      get => this._status;
      set => this._status = value;
    }

    [JsonProperty("subFlowStatus")]
    public string subFlowStatus
    {
      get => this._subFlowStatus;
      set => this._subFlowStatus = value;
    }

    [JsonProperty("recordID")]
    public string recordID
    {
      get => this._recordID;
      set => this._recordID = value;
    }

    [JsonProperty("idList")]
    public EnquireEIPOSubscriptionEntriesRespDataIdList[] idList
    {
      get => this._idList;
      set => this._idList = value;
    }

    [JsonProperty("appQuantity")]
    public string appQuantity
    {
      get => this._appQuantity;
      set => this._appQuantity = value;
    }

    [JsonProperty("allotQuantity")]
    public string allotQuantity
    {
      get => this._allotQuantity;
      set => this._allotQuantity = value;
    }

    [JsonProperty("firmID")]
    public string firmID
    {
      get => this._firmID;
      set => this._firmID = value;
    }

    [JsonProperty("ownRef")]
    public string ownRef
    {
      get => this._ownRef;
      set => this._ownRef = value;
    }

    [JsonProperty("unsuccessfulReason")]
    public string unsuccessfulReason
    {
      get => this._unsuccessfulReason;
      set => this._unsuccessfulReason = value;
    }

    [JsonProperty("intDuplicateIndicator")]
    public string intDuplicateIndicator
    {
      get => this._intDuplicateIndicator;
      set => this._intDuplicateIndicator = value;
    }

    [JsonProperty("exception")]
    public FINIException[] exception
    {
      get => this._exception;
      set => this._exception = value;
    }
  }
}
