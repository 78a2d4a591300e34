/*
 * Holds one IPO reference record as read from JSON by Newtonsoft.Json. Each scalar field binds to
 * a string property, and each repeating group binds to an array of a companion type. No
 * validation, parsing or defaulting happens here, so a key missing from the payload leaves its
 * property null, and any conversion to numbers or dates falls to the caller. Instances are plain
 * mutable containers, and no property depends on another.
 */
using System;
using Newtonsoft.Json;

namespace lib.info
{
    /// <summary>
    /// [Serializable] lets field-based runtime serializers handle the auto-property backing fields.
    /// [JsonObject] with no arguments keeps Json.NET's default opt-out mode, so every public
    /// property is read and written.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class EnquireIPOReferenceDataRespData
    {
		/// <summary>
		/// Each JsonProperty string spells out the exact JSON key, so renaming the C# property does
		/// not change the wire format. Change the attribute string only when the payload key itself
		/// changes.
		/// </summary>
		[JsonProperty("stkCode")]
		public string stkCode
		{
			get;
			set;
		}

		[JsonProperty("status")]
		public string status
		{
			get;
			set;
		}

		[JsonProperty("companyEngFull")]
		public string companyEngFull
		{
			get;
			set;
		}

		[JsonProperty("companyEngShort")]
		public string companyEngShort
		{
			get;
			set;
		}

		[JsonProperty("companyChiFull")]
		public string companyChiFull
		{
			get;
			set;
		}

		[JsonProperty("companyChiShort")]
		public string companyChiShort
		{
			get;
			set;
		}

		[JsonProperty("placeOfCorp")]
		public string placeOfCorp
		{
			get;
			set;
		}

		[JsonProperty("isin")]
		public string isin
		{
			get;
			set;
		}

		/// <summary>
		/// Kept as text rather than decimal, so a value such as "0.10" keeps its trailing zero on a
		/// round trip, and a non-numeric value does not make deserialization throw.
		/// </summary>
		[JsonProperty("nomValue")]
		public string nomValue
		{
			get;
			set;
		}

		[JsonProperty("nomCur")]
		public string nomCur
		{
			get;
			set;
		}

		/// <summary>
		/// Nested groups are arrays of separate types. When the key is absent the array stays null
		/// rather than empty, so callers must null-check before iterating.
		/// </summary>
		[JsonProperty("hkAddress")]
		public EnquireIPOReferenceDataRespDataHkAddress[] hkAddress
		{
			get;
			set;
		}

		[JsonProperty("warrants")]
		public EnquireIPOReferenceDataRespDataWarrants[] warrants
		{
			get;
			set;
		}

		[JsonProperty("offerType")]
		public string offerType
		{
			get;
			set;
		}

		[JsonProperty("listSecurities")]
		public string listSecurities
		{
			get;
			set;
		}

		[JsonProperty("listPlatform")]
		public string listPlatform
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike dualPrimaryExchange just below, this key must arrive as a JSON array. A bare
		/// string here makes Json.NET fail to convert it.
		/// </summary>
		[JsonProperty("primaryExchange")]
		public string[] primaryExchange
		{
			get;
			set;
		}

		[JsonProperty("dualPrimaryExchange")]
		public string dualPrimaryExchange
		{
			get;
			set;
		}

		[JsonProperty("biotechIndicator")]
		public string biotechIndicator
		{
			get;
			set;
		}

		[JsonProperty("regsIndicator")]
		public string regsIndicator
		{
			get;
			set;
		}

		[JsonProperty("wvrRatio")]
		public string wvrRatio
		{
			get;
			set;
		}

		[JsonProperty("tradeCurrency")]
		public string tradeCurrency
		{
			get;
			set;
		}

		/// <summary>
		/// boardLot is text as well, so convert it before using it in quantity arithmetic, and
		/// expect null if the payload omits it.
		/// </summary>
		[JsonProperty("boardLot")]
		public string boardLot
		{
			get;
			set;
		}

		[JsonProperty("downwardPriceFlex")]
		public string downwardPriceFlex
		{
			get;
			set;
		}

		/// <summary>
		/// The price bounds and final price are strings, so parse them before comparing priceMin
		/// with priceMax. A plain string comparison puts "9.5" after "10".
		/// </summary>
		[JsonProperty("priceMin")]
		public string priceMin
		{
			get;
			set;
		}

		[JsonProperty("priceMax")]
		public string priceMax
		{
			get;
			set;
		}

		[JsonProperty("priceFinal")]
		public string priceFinal
		{
			get;
			set;
		}

		[JsonProperty("clawback")]
		public EnquireIPOReferenceDataRespDataClawback[] clawback
		{
			get;
			set;
		}

		/// <summary>
		/// Share counts from here on are strings, so totals must be parsed first. Using + on two
		/// counts would join "100" and "50" into "10050".
		/// </summary>
		[JsonProperty("preIpoShares")]
		public string preIpoShares
		{
			get;
			set;
		}

		[JsonProperty("ipoShares")]
		public string ipoShares
		{
			get;
			set;
		}

		[JsonProperty("poSharesInitial")]
		public string poSharesInitial
		{
			get;
			set;
		}

		[JsonProperty("poApplicationQuantity")]
		public string poApplicationQuantity
		{
			get;
			set;
		}

		[JsonProperty("poOversubscriptionRatio")]
		public string poOversubscriptionRatio
		{
			get;
			set;
		}

		[JsonProperty("poSharesFinal")]
		public string poSharesFinal
		{
			get;
			set;
		}

		[JsonProperty("ioSharesInitial")]
		public string ioSharesInitial
		{
			get;
			set;
		}

		[JsonProperty("ioApplicationQuantity")]
		public string ioApplicationQuantity
		{
			get;
			set;
		}

		[JsonProperty("ioOversubscriptionRatio")]
		public string ioOversubscriptionRatio
		{
			get;
			set;
		}

		[JsonProperty("ioOfferSharesFinal")]
		public string ioOfferSharesFinal
		{
			get;
			set;
		}

		[JsonProperty("poReallocationCap")]
		public string poReallocationCap
		{
			get;
			set;
		}

		[JsonProperty("upsizeOption")]
		public string upsizeOption
		{
			get;
			set;
		}

		[JsonProperty("upsizePoShares")]
		public string upsizePoShares
		{
			get;
			set;
		}

		[JsonProperty("upsizeIoShares")]
		public string upsizeIoShares
		{
			get;
			set;
		}

		[JsonProperty("overallotOption")]
		public string overallotOption
		{
			get;
			set;
		}

		[JsonProperty("overallotPoShares")]
		public string overallotPoShares
		{
			get;
			set;
		}

		[JsonProperty("overallotIoShares")]
		public string overallotIoShares
		{
			get;
			set;
		}

		[JsonProperty("overallPoShares")]
		public string overallPoShares
		{
			get;
			set;
		}

		[JsonProperty("overallIoShares")]
		public string overallIoShares
		{
			get;
			set;
		}

		[JsonProperty("overallIpoShares ")]
		public string overallIpoShares
		{
			get;
			set;
		}

		[JsonProperty("totalIssuedCapitalListing")]
		public string totalIssuedCapitalListing
		{
			get;
			set;
		}

		[JsonProperty("totalIssuedHsharesListing")]
		public string totalIssuedHsharesListing
		{
			get;
			set;
		}

		[JsonProperty("totalIssuedNonwvrsharesListing")]
		public string totalIssuedNonwvrsharesListing
		{
			get;
			set;
		}

		[JsonProperty("denomTable")]
		public EnquireIPOReferenceDataRespDataDenomTable[] denomTable
		{
			get;
			set;
		}

		[JsonProperty("designatedSponsor")]
		public string designatedSponsor
		{
			get;
			set;
		}

		[JsonProperty("sponsors")]
		public EnquireIPOReferenceDataRespDataSponsors[] sponsors
		{
			get;
			set;
		}

		[JsonProperty("legalSponsor")]
		public EnquireIPOReferenceDataRespDataLegalSponsor[] legalSponsor
		{
			get;
			set;
		}

		[JsonProperty("legalIssuer")]
		public string legalIssuer
		{
			get;
			set;
		}

		[JsonProperty("overallCoordinators")]
		public EnquireIPOReferenceDataRespDataOverallCoordinators[] overallCoordinators
		{
			get;
			set;
		}

		[JsonProperty("distributors")]
		public EnquireIPOReferenceDataRespDataDistributors[] distributors
		{
			get;
			set;
		}

		[JsonProperty("hkSharereg")]
		public string hkSharereg
		{
			get;
			set;
		}

		/// <summary>
		/// Dates pass through as the raw strings the payload carries. No format is imposed here, so
		/// parsing rules belong to whoever reads them.
		/// </summary>
		[JsonProperty("bookOpenDate")]
		public string bookOpenDate
		{
			get;
			set;
		}

		[JsonProperty("bookCloseDate")]
		public string bookCloseDate
		{
			get;
			set;
		}

		[JsonProperty("pricingDate")]
		public string pricingDate
		{
			get;
			set;
		}

		[JsonProperty("allotmentDate")]
		public string allotmentDate
		{
			get;
			set;
		}

		[JsonProperty("listingDate")]
		public string listingDate
		{
			get;
			set;
		}

		[JsonProperty("siInputDate")]
		public string siInputDate
		{
			get;
			set;
		}

		[JsonProperty("placingSharesDeliveryDate")]
		public string placingSharesDeliveryDate
		{
			get;
			set;
		}

		[JsonProperty("prefOfferIndicator")]
		public string prefOfferIndicator
		{
			get;
			set;
		}

		[JsonProperty("brokerage")]
		public string brokerage
		{
			get;
			set;
		}

		/// <summary>
		/// Fee and levy values follow the same text-only rule and are not rounded or scaled by this
		/// type.
		/// </summary>
		[JsonProperty("sfcLevy")]
		public string sfcLevy
		{
			get;
			set;
		}

		[JsonProperty("sehkTradingFee")]
		public string sehkTradingFee
		{
			get;
			set;
		}

		[JsonProperty("afrcTransactionLevy")]
		public string afrcTransactionLevy
		{
			get;
			set;
		}
    }
}
