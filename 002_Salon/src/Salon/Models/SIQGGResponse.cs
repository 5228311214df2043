/*
 * Pairs a request and reply for the GG call. The request carries a token, a salon, a date as text,
 * and an optional service ID with a HasServiceID flag; the reply nests RENSANORTeamMemberData
 * under Data.
 */
using System;

namespace Salon.Models
{
	public class API_GG_Request
	{
		public string TokenID { get; set; }
		public string SalonID { get; set; }
		public string SelectedDate { get; set; }
		public string ServiceID { get; set; }
		public bool HasServiceID { get; set; }

		public API_GG_Request()
		{ 
		}
	}

	public class API_GG_Response: SIQAPIModelBase
	{
		public RENSANORTeamMemberData Data { get; set; }

		public string Message { get; set; }

		public string Status { get; set; }

		public int Type { get; set; }
	}
}
