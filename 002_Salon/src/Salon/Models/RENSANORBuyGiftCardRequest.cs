/*
 * Shapes the gift-card purchase exchange. RENSANORBuyGCRequest names the denomination, the payment
 * source and the client, and nests a RENSANORBuyGCAddress. RENSANORBuyGCResponse carries back
 * Message, Status and Type.
 */
using System;

namespace Salon.Models
{
	public class RENSANORBuyGCAddress
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string Town { get; set; }
		public string County { get; set; }
		public string Postcode { get; set; }
		public RENSANORBuyGCAddress()
		{
		}
	}

	public class RENSANORBuyGCRequest
	{
		public string DenominationID { get; set; }
		public string StripeTokenID { get; set; }
		/// <summary>
		/// Sent alongside both StripeTokenID and CardID, and this class does not enforce which of
		/// them is filled.
		/// </summary>
		public bool NewCard { get; set; }
		public string CardID { get; set; }
		public string ClientID { get; set;}
		public RENSANORBuyGCAddress Address { get; set; }
		public RENSANORBuyGCRequest()
		{
		}
	}

	public class RENSANORBuyGCResponse : SIQAPIModelBase
	{
		public string Message { get; set; }
		public string Status { get; set; }
		public int Type { get; set; }
		public RENSANORBuyGCResponse() { }
	}
}
