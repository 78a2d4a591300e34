/*
 * JSON shapes for a request that invalidates entries by record ID, plus a per-record error code
 * and message; each property maps to the JSON name in its attribute.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
    [Serializable]
    [JsonObject]
    public class InvalidateEIPOSubscriptionEntriesReqData
    {
        [JsonProperty("recordID")]
        public string recordID { set; get; }
    }

    [Serializable]
    [JsonObject]
    public class InvalidateEIPOSubscriptionEntriesReq
    {
        [JsonProperty("data")]
        public InvalidateEIPOSubscriptionEntriesReqData[] data { set; get; }
    }

    [Serializable]
    [JsonObject]
    public class FINIException
    {
        [JsonProperty("recordErrorCode")]
        public string recordErrorCode { set; get; }

        [JsonProperty("recordErrorMsg")]
        public string recordErrorMsg { set; get; }
    }
}
