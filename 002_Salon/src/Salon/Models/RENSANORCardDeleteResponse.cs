/*
 * Maps the reply to a card deletion: Message, Status and Type, plus a nested Data object.
 * RENSANORCardDeleteResponseData holds a single Message string.
 */
using System;

namespace Salon.Models
{
	public class RENSANORCardDeleteResponse : SIQAPIModelBase
	{
		public RENSANORForgotPasswordResponseData Data { get; set; }
		public string Message { get; set; }
		public string Status { get; set; }
		public int Type { get; set; }
		public RENSANORCardDeleteResponse() { }
	}

	public class RENSANORCardDeleteResponseData
	{
		public string Message { get; set; }
		public RENSANORCardDeleteResponseData() { }
	}
}
