/*
 * Maps a bare status reply of Message, Status and Type, with JsonProperty fixing each JSON key.
 */
using System;
using Newtonsoft.Json;

namespace Salon.Models
{
	public class SIQQRResponse: SIQAPIModelBase
	{
		[JsonProperty("Message")]
		public string Message { get; set; }

		[JsonProperty("Status")]
		public string Status { get; set; }

		[JsonProperty("Type")]
		public int Type { get; set; }
	}
}
