/*
 * Request body whose single property serializes under the JSON name "data" as an array of entries.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
    [Serializable]
    [JsonObject]
    public class AddEIPOSubscriptionEntriesReq
    {
        [JsonProperty("data")]
        public AddEIPOSubscriptionEntriesReqData[] data { set; get; }
    }
}
