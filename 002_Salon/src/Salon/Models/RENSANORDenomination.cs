/*
 * Models the gift-card screens. RENSANORBuyGiftCard holds captions, a reference field and the
 * lists of denominations and bought cards. RENSANORDenominationList wraps a
 * RENSANORDenominationsData whose list holds the denominations. Xamarin.Forms is imported only for
 * the Color type.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace Salon.Models
{
	public class RENSANORBuyGiftCard
	{
		public string CheckBalance { get; set; }
		public string ValidFrom { get; set; }
		public string ValidTo { get; set; }
		public string Available { get; set; }
		public string MyGiftCards { get; set; }
		public RENSANORTextField ReferenceNumber { get; set; }
		public string Submit { get; set; }
		public List<RENSANORDenomination> GiftCardDenominations { get; set; }
		public List<RENSANORGiftCardInfo> BoughtGiftCards { get; set; }
		public RENSANORBuyGiftCard()
		{
		}
	}

	public class RENSANORDenomination
	{
		public string GCDenominationId { get; set; }
		public string FaceValue { get; set; }
		public string ActualValue { get; set; }
		/// <summary>
		/// Integer dates rather than DateTime, matching RENSANORDenominationValues.
		/// </summary>
		public int ValidFromDate { get; set; }
		public int LastUpdatedDate { get; set; }
		public string LastUpdatedUser { get; set; }
		public string ImageBack { get; set; }
		/// <summary>
		/// TintColor is a Xamarin.Forms Color struct and TintColorString is a separate text copy;
		/// neither is derived from the other here.
		/// </summary>
		public Color TintColor { get; set; }
		public string TintColorString { get; set; }
		public RENSANORDenomination()
		{ 
		}
	}

	public class RENSANORDenominationsData
    {
      public List<RENSANORDenomination> Denomination { get; set; } 
    }
	public class RENSANORDenominationList : SIQAPIModelBase
	{
		public RENSANORDenominationsData Data { get; set; }
		public string Message { get; set; }
		public string Status { get; set; }
		public int Type { get; set; }
		public RENSANORDenominationList() { }
	}
}
