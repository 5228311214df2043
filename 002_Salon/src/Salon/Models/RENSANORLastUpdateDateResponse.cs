/*
 * Maps the reply that reports when data was last refreshed: Data holds the time as text, a display
 * string and a Blue flag, alongside Message, Status and Type.
 */
using System;

namespace Salon.Models
{
    public class RENSANORLastUpdateDateResponseData
    {
      public string RefreshedOn { get; set; }
      public string RefreshedOnString { get; set; }
      public bool Blue { get; set; }
    }

    public class RENSANORLastUpdateDateResponse: SIQAPIModelBase
    {

      public RENSANORLastUpdateDateResponseData Data { get; set; }
      public string Message { get; set; }
      public string Status { get; set; }
      public int Type { get; set; }
    }
}
