/*
 * Holds plain data classes that Newtonsoft.Json fills from, or writes to, the JSON bodies of IPO
 * reference-data and subscription-entry replies. Each reply class is an envelope with the same six
 * keys (code, message, data, totalSize, timestamp and exception), where data is an array of a
 * record type specific to the operation. Record types carry identifiers plus their own exception
 * array, so a reply can hold errors both at the top level and for single records. No logic runs
 * here; callers deserialize a reply and read the envelope before walking data.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace lib.info
{
    /// <summary>
    /// Serializable marks the class for runtime serialization apart from JSON, and JsonObject makes
    /// Newtonsoft map its public members; each JsonProperty fixes the exact key name, so renaming a
    /// C# property keeps the wire format.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class EnquireIPOReferenceDataResp
    {
        [JsonProperty("code")]
        public String code
        { get; set; }

        [JsonProperty("message")]
        public String message
        { get; set; }

        /// <summary>
        /// A missing data key leaves this property at its default null, so callers must check it
        /// before iterating.
        /// </summary>
        [JsonProperty("data")]
        public EnquireIPOReferenceDataRespData[] data
        { get; set; }

        /// <summary>
        /// totalSize and timestamp are kept as text, so any numeric or date handling falls to the
        /// caller.
        /// </summary>
        [JsonProperty("totalSize")]
        public String totalSize
        { get; set; }

        [JsonProperty("timestamp")]
        public String timestamp
        { get; set; }

        [JsonProperty("exception")]
        public FINIException[] exception
        { get; set; }
    }

    [Serializable]
    [JsonObject]
    public class AddEIPOSubscriptionEntriesRespData
    {
        /// <summary>
        /// Added entries report both requestID and recordID, while the change and invalidate
        /// records below carry only recordID.
        /// </summary>
        [JsonProperty("requestID")]
        public String requestID
        { get; set; }

        [JsonProperty("recordID")]
        public String recordID
        { get; set; }

        /// <summary>
        /// Errors for this one entry, separate from the envelope-level exception array of the
        /// reply.
        /// </summary>
        [JsonProperty("exception")]
        public FINIException[] exception
        { get; set; }
    }


    [Serializable]
    [JsonObject]
    public class AddEIPOSubscriptionEntriesResp
    {
        [JsonProperty("code")]
        public String code
        { get; set; }

        [JsonProperty("message")]
        public String message
        { get; set; }

        [JsonProperty("data")]
        public AddEIPOSubscriptionEntriesRespData[] data
        { get; set; }

        [JsonProperty("totalSize")]
        public String totalSize
        { get; set; }

        [JsonProperty("timestamp")]
        public String timestamp
        { get; set; }

        [JsonProperty("exception")]
        public FINIException[] exception
        { get; set; }
    }

    [Serializable]
    [JsonObject]
    public class ChangeEIPOSubscriptionEntriesRespData
    {
        [JsonProperty("recordID")]
        public String recordID
        { get; set; }

        [JsonProperty("exception")]
        public FINIException[] exception
        { get; set; }
    }


    [Serializable]
    [JsonObject]
    public class ChangeEIPOSubscriptionEntriesResp
    {
        [JsonProperty("code")]
        public String code
        { get; set; }

        [JsonProperty("message")]
        public String message
        { get; set; }

        [JsonProperty("data")]
        public ChangeEIPOSubscriptionEntriesRespData[] data
        { get; set; }

        [JsonProperty("totalSize")]
        public String totalSize
        { get; set; }

        [JsonProperty("timestamp")]
        public String timestamp
        { get; set; }

        [JsonProperty("exception")]
        public FINIException[] exception
        { get; set; }
    }

    [Serializable]
    [JsonObject]
    public class InvalidateEIPOSubscriptionEntriesRespData
    {
        [JsonProperty("recordID")]
        public String recordID
        { get; set; }

        [JsonProperty("exception")]
        public FINIException[] exception
        { get; set; }
    }


    /// <summary>
    /// Same envelope as the add and change replies; only the element type of data differs.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class InvalidateEIPOSubscriptionEntriesResp
    {
        [JsonProperty("code")]
        public String code
        { get; set; }

        [JsonProperty("message")]
        public String message
        { get; set; }

        [JsonProperty("data")]
        public InvalidateEIPOSubscriptionEntriesRespData[] data
        { get; set; }

        [JsonProperty("totalSize")]
        public String totalSize
        { get; set; }

        [JsonProperty("timestamp")]
        public String timestamp
        { get; set; }

        [JsonProperty("exception")]
        public FINIException[] exception
        { get; set; }
    }


    /// <summary>
    /// One identity entry: document type, issuing jurisdiction and number, with English and Chinese
    /// full names under separate keys.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class EnquireEIPOSubscriptionEntriesRespDataIdList
    {
        [JsonProperty("idType")]
        public String idType
        { get; set; }

        [JsonProperty("idCountryJurisdiction")]
        public String idCountryJurisdiction
        { get; set; }

        [JsonProperty("idNum")]
        public String idNum
        { get; set; }

        [JsonProperty("fullNameEng")]
        public String fullNameEng
        { get; set; }

        [JsonProperty("fullNameChi")]
        public String fullNameChi
        { get; set; }
    }
}
