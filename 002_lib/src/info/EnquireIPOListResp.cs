/*
 * Defines the Json.NET shapes for an IPO list response: an outer envelope with a result code,
 * message, paging and error fields, wrapping an array of per-IPO items that each carry an id,
 * stock code, ISIN and status. Every field, including the count and the cursor, is held as a
 * string, so callers must parse numbers themselves.
 */
using Newtonsoft.Json;
using System;
using System.CodeDom;
using System.Dynamic;

namespace lib.info
{
  [Serializable]
  [JsonObject]
  public class EnquireIPOListRespData
  {
    [JsonProperty("ipoID")]
    public string ipoID { get; set; } 
    
    [JsonProperty("stkCode")]
    public string stkCode { get; set; } 
    
    [JsonProperty("isin")]
    public string isin { get; set; } 
    
    [JsonProperty("status")]
    public string status { get; set; } 

  } // End of EnquireIPOListRespData

  [Serializable]
  [JsonObject]
  public class EnquireIPOListResp
  {
    [JsonProperty("code")]
    public string code { get; set; }
    
    [JsonProperty("message")]
    public string message { get; set; }
    
    /// <summary>
    /// Stays null when the JSON has no data key, because no default array is assigned.
    /// </summary>
    [JsonProperty("data")]
    public EnquireIPOListRespData[] data { get; set; }
    
    [JsonProperty("totalSize")]
    public string totalSize { get; set; }

    [JsonProperty("timeStamp")]
    public string timeStamp { get; set; }

    [JsonProperty("nextCursor")]
    public string nextCursor { get; set; }
    
    [JsonProperty("exception")]
    public FINIException[] exception { get; set; }

  } // End of EnquireIPOListResp

} // End of namespace lib.info
