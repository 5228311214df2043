/*
 * Holds the service picker's header and the salon it is for, and loads that salon's services
 * through a new cloud data store.
 */
using System;
using System.Threading.Tasks;
using Salon.Models;
using Salon.Services;

namespace Salon.ViewModels
{
    class RENSANORSelectServicePageViewModel
    {

        public RENSANORSelectService SelectService { get; set; }
        /// <summary>
        /// Nothing in this class assigns it, so it stays null until it is set from outside.
        /// </summary>
        public RENSANORService SelctedService { get; set; }
        public RENSANORSelectServicePageViewModel(string SalonID)
        {
            SelectService = new RENSANORSelectService
            {
                SubTitle = "Salon Services",
                Icon = "calendar",
                SalonID = SalonID
            };
        }
        
        public async Task<RENSANORServiceList> GetSalonServiceListAsync()
        {
            var RENSANORCloudDataStore = new RENSANORCloudDataStore();

            var response = await RENSANORCloudDataStore.GetSalonServiceListAsync(SelectService.SalonID);
            return response;
        }
    }
}
