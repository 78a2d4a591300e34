/*
 * Top-level envelope of a JSON subscription entries enquiry that holds a result code and message,
 * an array of entry records, totalSize, timestamp, nextCursor and an array of FINIException. Each
 * part is bound by Newtonsoft.Json to its same-named key.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
  [Serializable]
  [JsonObject]
  public class EnquireEIPOSubscriptionEntriesResp
  {
    private string _code;
    private string _message;
    /// <summary>
    /// Null when the payload has no data key or sends null, while an empty JSON array yields a
    /// zero-length array, so check for both.
    /// </summary>
    private EnquireEIPOSubscriptionEntriesRespData[] _data;
    private string _totalSize;
    private string _timestamp;
    /// <summary>
    /// totalSize and nextCursor are plain strings and are passed through verbatim, and no count is
    /// derived from data.Length here.
    /// </summary>
    private string _nextCursor;
    private FINIException[] _exception;

    [JsonProperty("code")]
    public string code
    {
      get => this._code;
      set => this._code = value;
    }

    [JsonProperty("message")]
    public string message
    {
      get => this._message;
      set => this._message = value;
    }

    [JsonProperty("data")]
    public EnquireEIPOSubscriptionEntriesRespData[] data
    {
      get => this._data;
      set => this._data = value;
    }

    [JsonProperty("totalSize")]
    public string totalSize
    {
      get => this._totalSize;
      set => this._totalSize = value;
    }

    [JsonProperty("timestamp")]
    public string timestamp
    {
      get => this._timestamp;
      set => this._timestamp = value;
    }

    [JsonProperty("nextCursor")]
    public string nextCursor
    {
      get => this._nextCursor;
      set => this._nextCursor = value;
    }

    [JsonProperty("exception")]
    public FINIException[] exception
    {
      get => this._exception;
      set => this._exception = value;
    }
  }
}
