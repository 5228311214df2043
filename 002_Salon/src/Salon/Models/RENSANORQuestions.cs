/*
 * Models the pre-booking question step. RENSANORQuestions holds the question list and option items
 * for one salon, service and date. SelectOptionMainObject wraps the option items and the client ID
 * as SelectedOptions.items for posting. The post response has no data payload, only Message,
 * Status and Type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Salon.Models
{
    /// <summary>
    /// Declared with no access modifier, so it is internal and usable only inside this assembly.
    /// </summary>
    class RENSANORQuestionListItem
    {
        public string QuestionText { get; set; }
        public bool YesOrNo { get; set; }

    }

    public class RENSANORQuestions
    {
        public string TitleQuestion { get; set; }
        public string SalonID { get; set; }
        public string ServiceID { get; set; }
        public string SelectedDate { get; set; }
        public List<RENSANORQuestionsServiceList> ListItemQuestion { get; set; }
        public List<RENSANORQuestionRequestOptionItem> QuestionOptionItemList { get; set; }

    }
    public class RENSANORQuestionRequestOptionItem
    {
        public string SalonID { get; set; }
        public string ServiceID { get; set; }
        public string TeamMemberID { get; set; }
        public string SelectedDate { get; set; }
    }
    public class SelectedOptions
    {
        /// <summary>
        /// The lower-case property name makes the JSON key items without needing an attribute.
        /// </summary>
        public List<RENSANORQuestionRequestOptionItem> items { get; set; }
        public string ClientID { get; set; }
    }
    public class SelectOptionMainObject
    {
        public SelectedOptions SelectedOptions { get; set; }
    }

    public class RENSANORPostQuestionResponse: SIQAPIModelBase
    {
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }
}
