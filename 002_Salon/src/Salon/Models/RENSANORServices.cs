/*
 * Defines SIQAPIModelBase, the base of the API response types, and the service catalogue models.
 * RENSANORServiceList wraps Data, which holds the services, the pre-booking questions and the
 * salon ID they belong to. RENSANORSelectTeamMember extends RENSANORSelectService with a service
 * ID, a service name and an upsell service.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Salon.Models
{
    /// <summary>
    /// IsSuccess and NoInternet are ordinary properties, so Json.NET reads and writes them like any
    /// other key; both default to false.
    /// </summary>
    public class SIQAPIModelBase
    {
        public bool IsSuccess { get; set; }
        public bool NoInternet { get; set; }
    }
    public class RENSANORService
    {
        public string ServiceId { get; set; }
        public string Service { get; set; }
        public string SubCategory { get; set; }
        public string ServiceInfo { get; set; }
        public string DefaultPrice { get; set; }
        /// <summary>
        /// Only the ID string of the upgrade service is kept here, not a RENSANORService object.
        /// </summary>
        public string UpgradeServiceID { get; set; }
        public bool NotBookableByItself { get; set; }
        public string ServiceImage { get; set; }
        public string ServiceDescription { get; set; }
        public bool SkinTestRequired { get; set; }
        public string Category { get; set; }
    }

    /// <summary>
    /// The lower-case id maps to the JSON key id; CheckYesOrNO defaults to false until set.
    /// </summary>
    public class RENSANORQuestionsServiceList{
        public string Question { get; set; }
        public string id { get; set; }
        public int Sequence { get; set; }
        public bool CheckYesOrNO { get; set; }
    }

    public class RENSANORServiceListData
    {
        public List<RENSANORService> Services { get; set; }
        public List<RENSANORQuestionsServiceList> Questions { get; set; }
        public string SalonID { get; set; }
    }

    public class RENSANORServiceList : SIQAPIModelBase
    {
        public RENSANORServiceListData Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }

    public class RENSANORSelectTeamMember : RENSANORSelectService
    {
        public string ServiceID { get; set; }
        public RENSANORService Upsell { get; set; }
        public string ServiceName { get; set; }
    }

    public class RENSANORSubTitle
    {
        public string SubTitle { get; set; }
        public string Icon { get; set; }

    }
}
