/*
 * Holds the booking summary that a booking page shows, starting with prompt captions, and fetches
 * the salon list through a new cloud data store on each call.
 */
using System;
using System.Threading.Tasks;
using Salon.Models;
using Salon.Services;

namespace Salon.ViewModels
{
    public class RENSANORBookPageViewModel
    {
        public RENSANORBook Book { get; set; }
        public RENSANORBookPageViewModel()
        {
            Book = new RENSANORBook
            {
                SalonName = "Select Salon",
                ServiceName = "Select Service",
                TeamMemberName = RENSANORConstants.kMsgSelectTeamMember,
                SelectedDateCaption = App.GlobalBasket.SelectedDate.ToString("dd/MMMM/yyyy")
            };
        }
       
        public async Task<RENSANORSalonList> GetSalonListAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetSalonListAsync();
            return response;
        }
    }
}
