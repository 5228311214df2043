/*
 * Describes the gift cards a client owns and the replies that return them. The list reply wraps
 * RENSANORBoughtGiftCardData, while the balance reply carries one RENSANORGiftCardInfo directly as
 * Data.
 */
using System;
using System.Collections.Generic;

namespace Salon.Models
{
    public class RENSANORGiftCardInfo
    {
      public string Reference { get; set; }
      /// <summary>
      /// Each numeric value has a preformatted string partner, and each integer date has a
      /// formatted copy; nothing in this class keeps the pairs in step.
      /// </summary>
      public double Value { get; set; }
      public string FormattedValue { get; set; }
      public double Balance { get; set; }
      public string FromattedBalance { get; set; }
      public int ValidFromDate { get; set; }
      public string FormattedValidFromDate { get; set; }
      public int ExpiryDate { get; set; }
      public string FormattedExpiryDate { get; set; }
      public string Notes { get; set; }
      public List<Object> Redemptions { get; set; }
      /// <summary>
      /// Neither flag is given a default, so both start false.
      /// </summary>
      public bool SettingVisiblity { get; set; } 
      public bool EmailVisiblity { get; set; }
    }

  public class RENSANORBoughtGiftCardData
  {
    public List<RENSANORGiftCardInfo> GiftCards { get; set; }

  }
  public class RENSANORBoughtGiftCardList : SIQAPIModelBase
  {
    public RENSANORBoughtGiftCardData Data { get; set; }
    public string Message { get; set; }
    public string Status { get; set; }
    public int Type { get; set; }
  }
  public class RENSANORBoughtGiftCardBalance : SIQAPIModelBase
  {
    public RENSANORGiftCardInfo Data { get; set; }
    public string Message { get; set; }
    public string Status { get; set; }
    public int Type { get; set; }
  }
}
