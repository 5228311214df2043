/*
 * Backs the pre-booking questions page. The constructor marks every supplied question as yes and
 * stores the questions with the salon, service and date. RecordWrongQuestionMarkedrAsync sends the
 * IDs of questions still marked yes, together with a one-item booking option for the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Xamarin.Forms;

namespace Salon.ViewModels
{
    class RENSANORQuestionsPageViewModel
    {
        public RENSANORQuestions Question { get; set; }
        public RENSANORQuestionsPageViewModel( List<RENSANORQuestionsServiceList> questions,string SalonID,string ServiceID, string Date)
        {
            // Select is lazy, so ToList is what makes the assignment run for each question. The
            // caller's list objects are changed in place.
            questions.Select(q => q.CheckYesOrNO = true).ToList();

            Question = new RENSANORQuestions
            {
                ListItemQuestion = questions,
                SalonID = SalonID,
                ServiceID = ServiceID,
                SelectedDate = Date
            };
            // Starts empty, and the record call refills it each time.
            Question.QuestionOptionItemList = new List<RENSANORQuestionRequestOptionItem>();
        }

        public async Task<RENSANORPostQuestionResponse> RecordWrongQuestionMarkedrAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var result = "";
            string userid = DependencyService.Get<IUserInfo>().GetUserID();
            var item = new RENSANORQuestionRequestOptionItem
            {
                SalonID = Question.SalonID,
                ServiceID = Question.ServiceID,
                TeamMemberID = "0",
                SelectedDate = Question.SelectedDate
            };
            // Clearing first keeps exactly one item in the list however many times the call is
            // made.
            Question.QuestionOptionItemList.Clear();
            Question.QuestionOptionItemList.Add(item);
            var SelectOption = new SelectedOptions
            {
                ClientID = userid,
                items = Question.QuestionOptionItemList
            };
            var SelectOptionMainObject = new SelectOptionMainObject
            {
                SelectedOptions = SelectOption
            };
            // Joins the IDs of questions still marked yes with commas, e.g. IDs 3 and 7 give
            // "3,7," and TrimEnd turns that into "3,7". With none marked, an empty string is sent.
            foreach (var i in Question.ListItemQuestion)
            {
                if (i.CheckYesOrNO) result += i.id + ",";

            }
            var response = await RENSANORCloudDataStore.RecordWrongQuestionMarkedAsync(result.TrimEnd(','), SelectOptionMainObject);
            return response;
        }
    }
}
