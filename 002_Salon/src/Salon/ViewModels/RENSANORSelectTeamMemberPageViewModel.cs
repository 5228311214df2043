/*
 * Backs the team member picker for one salon and service. The constructor stores the salon,
 * service and upsell details and records whether App.API_KEY is the GG key. There are two loaders.
 * One is the service team member call keyed by salon and service. The other is GetGGTeamMembers,
 * which also sends the basket's selected date and maps its response into the same list type.
 */
using System;
using System.Threading.Tasks;
using Salon.Models;
using Salon.Services;

namespace Salon.ViewModels
{
    public class RENSANORSelectTeamMemberPageViewModel
    {
        public RENSANORSelectTeamMember SelectTeamMember { get; set; }
        public bool IsGG { get; set; }

        public RENSANORSelectTeamMemberPageViewModel(string SalonID, string ServiceInfo, string ServiceID,RENSANORService Upsell, string ServiceName)
        {
            SelectTeamMember = new RENSANORSelectTeamMember
            {
                SubTitle = "Select Team Member",
                Icon = "icon_team",
                SalonID = SalonID,
                ServiceID =  ServiceID,
                Upsell= Upsell,
                ServiceName = ServiceName,
                ServiceInfo = ServiceInfo
            };
            IsGG = App.API_KEY == "YOUR_GG_API_KEY";
        }

        
        public async Task<RENSANORTeamMemberList> GetServiceTeamMemberListAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();

            var response = await RENSANORCloudDataStore.GetServiceTeamMemberListAsync(SelectTeamMember.SalonID, SelectTeamMember.ServiceID);
            return response;
        }
        /// <summary>
        /// Exceptions become results rather than escaping. A successful response with data is
        /// copied into a RENSANORTeamMemberList. A failure keeps the message, status and offline
        /// flag but no data. Any exception becomes a failed list carrying the exception message and
        /// status "fail".
        /// </summary>
        public async Task<RENSANORTeamMemberList> GetGGTeamMembers()
        {
            RENSANORTeamMemberList data;
            try
            {
                RENSANORCloudDataStore dataStore = new RENSANORCloudDataStore();
                // The date is formatted with the invariant culture, so the 5th of March is sent as
                // 05/03 followed by the four-digit year, whatever the device culture.
                API_GG_Request request = new API_GG_Request
                {
                    SalonID = SelectTeamMember.SalonID,
                    SelectedDate = App.GlobalBasket.SelectedDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                    HasServiceID = true,
                    ServiceID = SelectTeamMember.ServiceID
                };
                var response = await dataStore.GetGGTM(request);
                if (response.IsSuccess && response.Data!=null)
                {
                    data = new RENSANORTeamMemberList
                    {
                        Data = response.Data,
                        IsSuccess = response.IsSuccess,
                        Message = response.Message,
                        Status = response.Status,
                        NoInternet = response.NoInternet
                    };
                    return data;
                }
                else return new RENSANORTeamMemberList { IsSuccess = false, Message = response.Message, Status = response.Status, NoInternet = response.NoInternet };
            }
            catch (Exception e)
            {
                data = new RENSANORTeamMemberList
                {
                    IsSuccess = false,
                    Message = e.Message,
                    Status = "fail"
                };
                return data;
            }
        }

    }
}
