/*
 * Maps the loyalty reply with Newtonsoft.Json: RENSANORLoyaltyResponse nests RENSANORLoyaltyCards
 * under Data, and that holds the list of RENSANORLoyaltyCard entries. Every property carries a
 * JsonProperty attribute, so the attribute text fixes the JSON key and renaming a C# property
 * leaves the wire name unchanged.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Salon.Models
{
	public class RENSANORLoyaltyResponse : SIQAPIModelBase
	{
		[JsonProperty("Message")]
		public string Message { get; set; }

		[JsonProperty("Status")]
		public string Status { get; set; }

		[JsonProperty("Type")]
		public int Type { get; set; }

		[JsonProperty("Data")]
		public RENSANORLoyaltyCards Data { get; set; }
	}

	public class RENSANORLoyaltyCards
	{
		[JsonProperty("LoyaltyCards")]
		public List<RENSANORLoyaltyCard> LoyaltyCards { get; set; }
	}
	

	public class RENSANORLoyaltyCard
	{
		[JsonProperty("LoyaltyCardID")]
		public string LoyaltyCardID { get; set; }

		[JsonProperty("LoyaltyCardName")]
		public string LoyaltyCardName { get; set; }

		/// <summary>
		/// Stamps and texts come as four numbered properties each rather than lists, so a fifth
		/// tier would need new properties and new attributes.
		/// </summary>
		[JsonProperty("PromotionStamp1")]
		public int PromotionStamp1 { get; set; }

		[JsonProperty("PromotionStamp2")]
		public int PromotionStamp2 { get; set; }

		[JsonProperty("PromotionStamp3")]
		public int PromotionStamp3 { get; set; }

		[JsonProperty("PromotionStamp4")]
		public int PromotionStamp4 { get; set; }

		[JsonProperty("PromotionText1")]
		public string PromotionText1 { get; set; }

		[JsonProperty("PromotionText2")]
		public string PromotionText2 { get; set; }

		[JsonProperty("PromotionText3")]
		public string PromotionText3 { get; set; }

		[JsonProperty("PromotionText4")]
		public string PromotionText4 { get; set; }

		[JsonProperty("TotalStampCount")]
		public int TotalStampCount { get; set; }

		[JsonProperty("ValidityinDays")]
		public int ValidityinDays { get; set; }

		[JsonProperty("LastUpdatedBy")]
		public string LastUpdatedBy { get; set; }

		/// <summary>
		/// An int, not a DateTime, so Json.NET expects a JSON number here; a date string would fail
		/// to convert.
		/// </summary>
		[JsonProperty("LastUpdatedDate")]
		public int LastUpdatedDate { get; set; }

		[JsonProperty("LoyaltyClientID")]
		public string LoyaltyClientID { get; set; }

		[JsonProperty("ClientStampsCollected")]
		public int ClientStampsCollected { get; set; }
	}
}
