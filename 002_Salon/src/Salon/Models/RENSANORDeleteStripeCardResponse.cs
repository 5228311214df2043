/*
 * Maps the reply to deleting a saved card; Data is typed object, so callers must cast or convert
 * it before use.
 */
using System;

namespace Salon.Models
{
  public class RENSANORDeleteStripeCardResponse: SIQAPIModelBase
	{
		public string Status { get; set; }
		public object Data { get; set; }
		public string Message { get; set; }
		public int Type { get; set; }
		public RENSANORDeleteStripeCardResponse() { }
	}
}
