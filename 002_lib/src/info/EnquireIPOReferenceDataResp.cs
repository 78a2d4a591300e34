/*
 * Defines the Json.NET-mapped item types that make up IPO reference data: Hong Kong address lines,
 * warrant details, clawback entries, a denomination table and member lists for sponsors, the legal
 * sponsor, overall coordinators and distributors. Each class is a flat set of string properties
 * bound to JSON keys through JsonProperty, so numeric values such as prices, face values and lot
 * sizes arrive as text and must be parsed before arithmetic. The last two classes use explicit
 * backing fields, but their properties only read and write those fields, so they serialize the
 * same way as the auto-property classes.
 */
using Newtonsoft.Json;
using System;
using System.CodeDom;
using System.Dynamic;

namespace lib.info
{
  /// <summary>
  /// One address line paired with its id.
  /// </summary>
  [Serializable]
  [JsonObject]
  public class EnquireIPOReferenceDataRespDataHkAddress
  {
    [JsonProperty("id")]
    public string id { get; set; }
    
    [JsonProperty("line")]
    public string line { get; set; }
    
  } // End of EnquireIPOReferenceDataRespDataHkAddress

  [Serializable]
  [JsonObject]
  public class EnquireIPOReferenceDataRespDataWarrants
  {
    [JsonProperty("warrantNameEngShort")]
    public string warrantNameEngShort { get; set; }
    
    [JsonProperty("warrantNameEngFull")]
    public string warrantNameEngFull { get; set; }
    
    [JsonProperty("warrantCode")]
    public string warrantCode { get; set; }
    
    [JsonProperty("isin")]
    public string isin { get; set; }
    
    /// <summary>
    /// Board lot, price, face value and warrant total are strings, so parse them before using them
    /// as quantities or amounts.
    /// </summary>
    [JsonProperty("boardLot")]
    public string boardLot { get; set; }
    
    [JsonProperty("subscriptionPrice")]
    public string subscriptionPrice { get; set; }
    
    [JsonProperty("faceValue")]
    public string faceValue { get; set; }
    
    [JsonProperty("totalWarrants")]
    public string totalWarrants { get; set; }

  } // End of EnquireIPOReferenceDataRespDataWarrants

  /// <summary>
  /// Pairs a threshold with an allocation under an id, both kept as raw text.
  /// </summary>
  [Serializable]
  [JsonObject]
  public class EnquireIPOReferenceDataRespDataClawback
  {
    [JsonProperty("id")]
    public string id { get; set; }
    
    [JsonProperty("threshold")]
    public string threshold { get; set; }
    
    [JsonProperty("allocation")]
    public string allocation { get; set; }
    
  } // End of EnquireIPOReferenceDataRespDataClawback

  /// <summary>
  /// One table row pairing a share count with a value, both strings.
  /// </summary>
  [Serializable]
  [JsonObject]
  public class EnquireIPOReferenceDataRespDataDenomTable
  {
    [JsonProperty("id")]
    public string id { get; set; }
    
    [JsonProperty("shares")]
    public string shares { get; set; }
    
    [JsonProperty("value")]
    public string value { get; set; }
    
  } // End of EnquireIPOReferenceDataRespDataDenomTable

  /// <summary>
  /// Shares the id and member shape with the legal sponsor, coordinator and distributor classes, so
  /// the same JSON row binds to any of them.
  /// </summary>
  [Serializable]
  [JsonObject]
  public class EnquireIPOReferenceDataRespDataSponsors
  {
    [JsonProperty("id")]
    public string id { get; set; }
    
    [JsonProperty("member")]
    public string member { get; set; }
    
  } // End of EnquireIPOReferenceDataRespDataSponsors

  [Serializable]
  [JsonObject]
  public class EnquireIPOReferenceDataRespDataLegalSponsor
  {
    [JsonProperty("id")]
    public string id { get; set; }
    
    [JsonProperty("member")]
    public string member { get; set; }
    
  } // End of EnquireIPOReferenceDataRespDataLegalSponsor

    /// <summary>
    /// Backing fields exist only to hold values for the id and member properties, which add no
    /// checks or conversion.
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
    /// Same id and member key layout as the coordinator class above.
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

} // End of namespace lib.info
