/*
 * Models a postcode address lookup and the gift-card purchase form. RENSANORAddressList is a
 * lookup result that owns a list of RENSANORAddressInfo entries. RENSANORBuyGiftCardItem holds the
 * form: payment-card fields, saved cards, the chosen denomination and the delivery-address fields,
 * each text field wrapped in RENSANORTextField. RENSANORDenominationValues repeats the data fields
 * of RENSANORDenomination without its tint colour.
 */
using System.Collections.Generic;

namespace Salon.Models
{
	public class RENSANORAddressInfo
	{
		public string AddressId { get; set; }
		public string PostcodeId { get; set; }
		public string Organisation { get; set; }
		public string Department { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string UDPRN { get; set; }
		public System.DateTime CreatedDate { get; set; }
		public string ShortAddress { get; set; }
		/// <summary>
		/// Both busy flags default to false explicitly, and RENSANORAddressList carries the same
		/// pair.
		/// </summary>
		public bool IsBusy { get; set; } = false;
		public bool IsSelfBusy { get; set; } = false;
		public string FullAddress { get; set; }
		public string Town { get; set; }
		public string TraditionalCounty { get; set; }
		public RENSANORAddressInfo() { }
	}

	public class RENSANORAddressList : SIQAPIModelBase
	{
		public string PostcodeId { get; set; }
		public string Postcode { get; set; }
		public string Town { get; set; }
		public string PostalCounty { get; set; }
		public string TraditionalCounty { get; set; }
		public System.DateTime CreatedDate { get; set; }
		/// <summary>
		/// The constructor does not initialise this list, so it is null until a lookup result is
		/// assigned.
		/// </summary>
		public List<RENSANORAddressInfo> AddressInfoList { get; set; }
		public bool IsWebServiceLookup { get; set; }
		public int PostcodeLookupWebServiceResult { get; set; }
		public bool IsBusy { get; set; } = false;
		public bool IsSelfBusy { get; set; } = false;
		public string Message { get; set; }
		public string Status { get; set; }
		public RENSANORAddressList() { }
	}

	public class RENSANORBuyGiftCardItem
	{
		public RENSANORTextField CardNumber { get; set; }
		public RENSANORTextField MMYY { get; set; }
		public RENSANORTextField CVC { get; set; }
		public string BuyGiftCard { get; set; }
		public string ChooseDifferentGiftCard { get; set; }
		public string SavedCards { get; set; }
		public string NewCard { get; set; }
		public bool NewCardSelected { get; set; }
		public string CardTypeHolder { get; set; }
		public string CardNumberHolder { get; set; }
		public string ExpiryDateHolder { get; set; }
		/// <summary>
		/// Saved cards use RENSANORStripeCard, the same type RENSANORCheckOut uses, so both screens
		/// share one card model.
		/// </summary>
		public List<RENSANORStripeCard> StripeCards { get; set; }
		public RENSANORDenomination Denomination { get; set; }
		public bool ShowAddressInfo { get; set; }
		public string AddressInfo { get; set; }
		public string GetAddress { get; set; }
		public RENSANORTextField FirstName { get; set; }
		public RENSANORTextField LastName { get; set; }
		public RENSANORTextField Address1 { get; set; }
		public RENSANORTextField Address2 { get; set; }
		public RENSANORTextField Town { get; set; }
		public RENSANORTextField County { get; set; }
		public RENSANORTextField PostCode { get; set; }
	}

	public class RENSANORDenominationValues
	{
		public string GCDenominationId { get; set; }
		public string FaceValue { get; set; }
		public string ActualValue { get; set; }
		/// <summary>
		/// Dates here are integers, not DateTime, and this class does not fix how they are encoded.
		/// </summary>
		public int ValidFromDate { get; set; }
		public int LastUpdatedDate { get; set; }
		public string LastUpdatedUser { get; set; }
		public string ImageBack { get; set; }

		public RENSANORDenominationValues()
		{ 
		}
	}
}
