/*
 * Models two gift-card actions. For emailing a card, the request names the token, card reference,
 * client and address, and the reply returns Message, Status and Type. For printing a card, the
 * reply nests a Print string under Data.
 */
using System;

namespace Salon.Models
{
	public class RENSANORSendEmailRequest
	{
		public string TokenId { get; set; }
		public string Reference { get; set; }
		public string ClientID { get; set; }
		public string EmailAddress { get; set; }

		public RENSANORSendEmailRequest()
		{
		}
	}
	public class RENSANORSendEmailResponse: SIQAPIModelBase
	{
		
		public string Message { get; set; }
		public string Status { get; set; }
		public int Type { get; set; }
		public RENSANORSendEmailResponse() { }
	}

	public class RENSANORPrintMyGiftCardData
	{
		public string Print { get; set; }
		public RENSANORPrintMyGiftCardData() { }
	}
	public class RENSANORPrintMyGiftCardResponse : SIQAPIModelBase
	{
		public RENSANORPrintMyGiftCardData Data { get; set; }
		public string Message { get; set; }
		public string Status { get; set; }
		public int Type { get; set; }
		public RENSANORPrintMyGiftCardResponse() { }
	}
}
