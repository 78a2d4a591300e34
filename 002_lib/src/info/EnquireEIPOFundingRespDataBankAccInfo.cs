/*
 * Holds one bank account block from a JSON funding enquiry response as seven string properties,
 * each bound by Newtonsoft.Json to the JSON key of the same name, and any key absent from the
 * payload leaves its property null.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
  [Serializable]
  [JsonObject]
  public class EnquireEIPOFundingRespDataBankAccInfo
  {
    /// <summary>
    /// Codes and account numbers are kept as strings, so leading zeros sent as text are kept and
    /// nothing is range-checked.
    /// </summary>
    private string _cpBankCode;
    private string _cpBranchCode;
    private string _cpBankAcctNum;
    /// <summary>
    /// The nom fields repeat the cp shape of bank code, branch code and account number, and the two
    /// groups are stored independently.
    /// </summary>
    private string _nomBankCode;
    private string _nomBranchCode;
    private string _nomBankAcctNum;
    private string _debtorRef;

    [JsonProperty("cpBankCode")]
    public string cpBankCode
    {
      get => this._cpBankCode;
      set => this._cpBankCode = value;
    }

    [JsonProperty("cpBranchCode")]
    public string cpBranchCode
    {
      get => this._cpBranchCode;
      set => this._cpBranchCode = value;
    }

    [JsonProperty("cpBankAcctNum")]
    public string cpBankAcctNum
    {
      get => this._cpBankAcctNum;
      set => this._cpBankAcctNum = value;
    }

    [JsonProperty("nomBankCode")]
    public string nomBankCode
    {
      get => this._nomBankCode;
      set => this._nomBankCode = value;
    }

    [JsonProperty("nomBranchCode")]
    public string nomBranchCode
    {
      get => this._nomBranchCode;
      set => this._nomBranchCode = value;
    }

    [JsonProperty("nomBankAcctNum")]
    public string nomBankAcctNum
    {
      get => this._nomBankAcctNum;
      set => this._nomBankAcctNum = value;
    }

    [JsonProperty("debtorRef")]
    public string debtorRef
    {
      get => this._debtorRef;
      set => this._debtorRef = value;
    }
  }
}
