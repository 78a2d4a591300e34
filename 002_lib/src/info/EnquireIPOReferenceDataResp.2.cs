using Newtonsoft.Json;
using System;
using System.Web;

namespace lib.info
{
    /// <summary>
    /// Holds one overall-coordinator entry of the reply. The JsonProperty names fix the JSON keys
    /// to "id" and "member", so renaming a property keeps the wire format. Either value is null
    /// when its key is absent.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class EnquireIPOReferenceDataRespDataOverallCoordinators
    {
        /// <summary>
        /// OVERALL_COORDINATORS_AND_MEMBERS
        /// </summary>
        private string _id;

        /// <summary>
        /// 參與券商編號
        /// </summary>
        private string _member;

        /// <summary>
        /// 參與券商編號
        /// </summary>
        [JsonProperty("id")]
        public string id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// 參與券商編號
        /// </summary>
        [JsonProperty("member")]
        public string member { get { return _member; } set { _member = value; } }

    }

    /// <summary>
    /// Holds one distributor entry. It has the same shape and JSON keys as the coordinator type but
    /// is kept as a separate type.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class EnquireIPOReferenceDataRespDataDistributors
    {
        /// <summary>
        /// 包銷商
        /// </summary>
        private string _id;

        /// <summary>
        /// 包銷商
        /// </summary>
        private string _member;

        /// <summary>
        /// 包銷商
        /// </summary>
        [JsonProperty("id")]
        public string id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// 包銷商
        /// </summary>
        [JsonProperty("member")]
        public string member { get { return _member; } set { _member = value; } }

    }

}
