/*
 * Plain data classes that Newtonsoft.Json maps to and from the JSON bodies of four EIPO
 * operations: enquiring funding, confirming funding, enquiring subscription entries and adding
 * subscription entries. Each public property only reads or writes its private backing field, with
 * no validation or conversion, so every value is exactly what the JSON held. A key missing from
 * the JSON leaves the field at its default: null for strings, arrays and objects, 0 for ints. The
 * nextCursor returned by EnquireEIPOFundingResp has the same shape as the nextCursor field in
 * EnquireEIPOSubscriptionEntriesReq, where a caller can send a cursor back.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
    #region Enquire EIPO Funding
    /// <summary>
    /// One record in the data array of EnquireEIPOFundingResp. The identifying and status fields
    /// are all kept as strings, so a caller comparing statuses compares raw text from the JSON.
    /// </summary>
    [Serializable, JsonObject]
    public class EnquireEIPOFundingRespData
    {
        private String _ipoID;
        private String _stkCode;
        private String _isin;
        private String _status;
        private String _transactionRef;
        private String _preFundingStatus;
        private String _settlementStatus;
        /// <summary>
        /// These three nested objects stay null when the matching JSON key is absent, so code
        /// reading through them needs a null check first.
        /// </summary>
        private EnquireEIPOFundingRespDataIpoInfo _ipoInfo;
        private EnquireEIPOFundingRespDataFundingInfo _fundingInfo;
        private EnquireEIPOFundingRespDataBankAccInfo _bankAccInfo;
        /// <summary>
        /// A per-record error list, separate from the list on the response wrapper, so checking
        /// only one of the two can miss errors.
        /// </summary>
        private FINIException[] _exception;
        
        /// <summary>
        /// The attribute fixes the wire key, so renaming the C# property does not change the JSON;
        /// changing the attribute string does.
        /// </summary>
        [JsonProperty("ipoID")]
        public String ipoID
        {
            get { return this._ipoID; }
            set { this._ipoID = value; }
        }

        [JsonProperty("stkCode")]
        public String stkCode
        {
            get { return this._stkCode; }
            set { this._stkCode = value; }
        }

        [JsonProperty("isin")]
        public String isin
        {
            get { return this._isin; }
            set { this._isin = value; }
        }

        [JsonProperty("status")]
        public String status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [JsonProperty("transactionRef")]
        public String transactionRef
        {
            get { return this._transactionRef; }
            set { this._transactionRef = value; }
        }

        [JsonProperty("preFundingStatus")]
        public String preFundingStatus
        {
            get { return this._preFundingStatus; }
            set { this._preFundingStatus = value; }
        }

        [JsonProperty("settlementStatus")]
        public String settlementStatus
        {
            get { return this._settlementStatus; }
            set { this._settlementStatus = value; }
        }

        [JsonProperty("ipoInfo")]
        public EnquireEIPOFundingRespDataIpoInfo ipoInfo
        {
            get { return this._ipoInfo; }
            set { this._ipoInfo = value; }
        }
        
        [JsonProperty("fundingInfo")]
        public EnquireEIPOFundingRespDataFundingInfo fundingInfo
        {
            get { return this._fundingInfo; }
            set { this._fundingInfo = value; }
        }

        [JsonProperty("bankAccInfo")]
        public EnquireEIPOFundingRespDataBankAccInfo bankAccInfo
        {
            get { return this._bankAccInfo; }
            set { this._bankAccInfo = value; }
        }

        [JsonProperty("exception")]
        public FINIException[] exception
        {
            get { return this._exception; }
            set { this._exception = value; }
        }
    }

    /// <summary>
    /// Response wrapper for the funding enquiry, with a status code and message beside an array of
    /// EnquireEIPOFundingRespData records.
    /// </summary>
    [Serializable, JsonObject]
    public class EnquireEIPOFundingResp
    {
        private String _code;
        private String _message;
        /// <summary>
        /// Null, not empty, when the JSON has no data key, so iterating it directly can throw.
        /// </summary>
        private EnquireEIPOFundingRespData[] _data;
        /// <summary>
        /// Held as a string, so a caller needing a count must parse it, and a missing key gives
        /// null rather than 0.
        /// </summary>
        private String _totalSize;
        private String _timestamp;
        /// <summary>
        /// Only this enquiry response carries a cursor; the confirm response has no such field.
        /// </summary>
        private String _nextCursor;
        /// <summary>
        /// Response-level errors, independent of the exception arrays inside each data record.
        /// </summary>
        private FINIException[] _exception;

        [JsonProperty("code")]
        public String code
        {
            get { return this._code; }
            set { this._code = value; }
        }
        [JsonProperty("message")]
        public String message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        [JsonProperty("data")]
        public EnquireEIPOFundingRespData[] data
        {
            get { return this._data; }
            set { this._data = value; }
        }

        [JsonProperty("totalSize")]
        public String totalSize
        {
            get { return this._totalSize; }
            set { this._totalSize = value; }
        }

        [JsonProperty("timestamp")]
        public String timestamp
        {
            get { return this._timestamp; }
            set { this._timestamp = value; }
        }

        [JsonProperty("nextCursor")]
        public String nextCursor
        {
            get { return this._nextCursor; }
            set { this._nextCursor = value; }
        }

        [JsonProperty("exception")]
        public FINIException[] exception
        {
            get { return this._exception; }
            set { this._exception = value; }
        }
    }
    #endregion

    #region Confirm EIPO Funding
    /// <summary>
    /// One record in the data array of ConfirmEIPOFundingResp, holding only the transaction
    /// reference, its pre-funding status and per-record errors.
    /// </summary>
    [Serializable, JsonObject]
    public class ConfirmEIPOFundingRespData
    {
        private String _transactionRef;
        private String _preFundingStatus;
        private FINIException[] _exception;

        [JsonProperty("transactionRef")]
        public String transactionRef
        {
            get { return this._transactionRef; }
            set { this._transactionRef = value; }
        }

        [JsonProperty("preFundingStatus")]
        public String preFundingStatus
        {
            get { return this._preFundingStatus; }
            set { this._preFundingStatus = value; }
        }

        [JsonProperty("exception")]
        public FINIException[] exception
        {
            get { return this._exception; }
            set { this._exception = value; }
        }
    }

    /// <summary>
    /// Same shape as EnquireEIPOFundingResp minus nextCursor, so code shared between the two
    /// wrappers cannot rely on paging here.
    /// </summary>
    [Serializable, JsonObject]
    public class ConfirmEIPOFundingResp
    {
        private String _code;
        private String _message;
        private ConfirmEIPOFundingRespData[] _data;
        private String _totalSize;
        private String _timestamp;
        private FINIException[] _exception;

        [JsonProperty("code")]
        public String code
        {
            get { return this._code; }
            set { this._code = value; }
        }
        [JsonProperty("message")]
        public String message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        [JsonProperty("data")]
        public ConfirmEIPOFundingRespData[] data
        {
            get { return this._data; }
            set { this._data = value; }
        }

        [JsonProperty("totalSize")]
        public String totalSize
        {
            get { return this._totalSize; }
            set { this._totalSize = value; }
        }

        [JsonProperty("timestamp")]
        public String timestamp
        {
            get { return this._timestamp; }
            set { this._timestamp = value; }
        }

        [JsonProperty("exception")]
        public FINIException[] exception
        {
            get { return this._exception; }
            set { this._exception = value; }
        }
    }
    #endregion

    #region Enquire EIPO Subscription Entries
    /// <summary>
    /// The data object inside EnquireEIPOSubscriptionEntriesReq, holding the filter values sent
    /// with the enquiry.
    /// </summary>
    [Serializable, JsonObject]
    public class EnquireEIPOSubscriptionEntriesReqData
    {
        private String _ipoID;
        /// <summary>
        /// An array, so several record identifiers go in one request; under default serializer
        /// settings a null array is written as a JSON null.
        /// </summary>
        private String[] _recordID;
        /// <summary>
        /// Sent as the raw string the caller sets; nothing here checks its value.
        /// </summary>
        private String _subFlowStatus;

        [JsonProperty("ipoID")]
        public String ipoID
        {
            get { return this._ipoID; }
            set { this._ipoID = value; }
        }

        [JsonProperty("recordID")]
        public String[] recordID
        {
            get { return this._recordID; }
            set { this._recordID = value; }
        }

        [JsonProperty("subFlowStatus")]
        public String subFlowStatus
        {
            get { return this._subFlowStatus; }
            set { this._subFlowStatus = value; }
        }
    }

    /// <summary>
    /// Request envelope for the subscription-entries enquiry, pairing the filter object with paging
    /// fields.
    /// </summary>
    [Serializable, JsonObject]
    public class EnquireEIPOSubscriptionEntriesReq
    {
        private EnquireEIPOSubscriptionEntriesReqData _data;
        /// <summary>
        /// An int, so under default serializer settings it is always written, and 0 is sent when
        /// the caller never sets it.
        /// </summary>
        private int _size;
        /// <summary>
        /// Null on a request that sets no cursor; a caller can set it to a cursor string to ask for
        /// another page.
        /// </summary>
        private String _nextCursor;

        [JsonProperty("data")]
        public EnquireEIPOSubscriptionEntriesReqData data
        {
            get { return this._data; }
            set { this._data = value; }
        }
        
        [JsonProperty("size")]
        public int size
        {
            get { return this._size; }
            set { this._size = value; }
        }

        [JsonProperty("nextCursor")]
        public String nextCursor
        {
            get { return this._nextCursor; }
            set { this._nextCursor = value; }
        }
    }
    #endregion

    #region AddEIPOSubscriptionEntriesReq
    /// <summary>
    /// One identity in the idList of AddEIPOSubscriptionEntriesReqData, combining document type,
    /// issuing jurisdiction, number and names.
    /// </summary>
    [Serializable, JsonObject]
    public class AddEIPOSubscriptionEntriesReqDataIdList
    {
        private String _idType;
        private String _idCountryJurisdiction;
        private String _idNum;
        /// <summary>
        /// English and Chinese names are separate fields; either can be left null and is then
        /// serialized as null under default settings.
        /// </summary>
        private String _fullNameEng;
        private String _fullNameChi;

        [JsonProperty("idType")]
        public String idType
        {
            get { return this._idType; }
            set { this._idType = value; }
        }

        [JsonProperty("idCountryJurisdiction")]
        public String idCountryJurisdiction
        {
            get { return this._idCountryJurisdiction; }
            set { this._idCountryJurisdiction = value; }
        }

        [JsonProperty("idNum")]
        public String idNum
        {
            get { return this._idNum; }
            set { this._idNum = value; }
        }

        [JsonProperty("fullNameEng")]
        public String fullNameEng
        {
            get { return this._fullNameEng; }
            set { this._fullNameEng = value; }
        }

        [JsonProperty("fullNameChi")]
        public String fullNameChi
        {
            get { return this._fullNameChi; }
            set { this._fullNameChi = value; }
        }
    }

    /// <summary>
    /// Payload for adding subscription entries: one entry names an IPO, a list of identities, a
    /// quantity and firm and own references.
    /// </summary>
    [Serializable, JsonObject]
    public class AddEIPOSubscriptionEntriesReqData
    {
        /// <summary>
        /// An int, unlike the string identifiers beside it, so an unset value is sent as 0.
        /// </summary>
        private int _requestID;
        private String _ipoID;
        /// <summary>
        /// Several identities can share one entry, since this is an array of
        /// AddEIPOSubscriptionEntriesReqDataIdList.
        /// </summary>
        private AddEIPOSubscriptionEntriesReqDataIdList[] _idList;
        /// <summary>
        /// Kept as a string, so the quantity goes out as JSON text in whatever form the caller
        /// formats it, with no numeric check here.
        /// </summary>
        private String _appQuantity;
        private String _firmID;
        /// <summary>
        /// Whatever string the caller sets is passed through unchanged; nothing here checks it.
        /// </summary>
        private String _ownRef;

        [JsonProperty("requestID")]
        public int requestID
        {
            get { return this._requestID; }
            set { this._requestID = value; }
        }

        [JsonProperty("ipoID")]
        public String ipoID
        {
            get { return this._ipoID; }
            set { this._ipoID = value; }
        }

        [JsonProperty("idList")]
        public AddEIPOSubscriptionEntriesReqDataIdList[] idList
        {
            get { return this._idList; }
            set { this._idList = value; }
        }

        [JsonProperty("appQuantity")]
        public String appQuantity
        {
            get { return this._appQuantity; }
            set { this._appQuantity = value; }
        }

        [JsonProperty("firmID")]
        public String firmID
        {
            get { return this._firmID; }
            set { this._firmID = value; }
        }

        [JsonProperty("ownRef")]
        public String ownRef
        {
            get { return this._ownRef; }
            set { this._ownRef = value; }
        }
    }
    #endregion
}
