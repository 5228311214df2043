/*
 * Models saved payment cards: RENSANORStripeCardList wraps a RENSANORStripeCardListData whose
 * Cards list holds RENSANORStripeCard entries. The checkout and gift-card purchase models reuse
 * the same card type.
 */
using System;
using System.Collections.Generic;

namespace Salon.Models
{
	public class RENSANORStripeCard
	{
		public string Last4 { get; set; }
		public int ExpirationMonth { get; set; }
		public int ExpirationYear { get; set; }
		public string Funding { get; set; }
		public string Brand { get; set; }
		public string CardID { get; set; }
		public bool Default { get; set; }
		/// <summary>
		/// Initialised to false for every new card.
		/// </summary>
		public bool PreviousCardSelected { get; set; } = false;

		public RENSANORStripeCard()
		{
		}
	}

	public class RENSANORStripeCardListData
	{
		public List<RENSANORStripeCard> Cards { get; set; }
		public RENSANORStripeCardListData() { }
	}
	public class RENSANORStripeCardList : SIQAPIModelBase
	{
		public RENSANORStripeCardListData Data { get; set; }
		public string Message { get; set; }
		public string Status { get; set; }
		public int Type { get; set; }
		public RENSANORStripeCardList() { }
	}
}
