/*
 * Fetches the data a salon picker needs: the salon contact list, the last update date and the
 * service list for a given salon. Each call uses a new cloud data store and keeps no state between
 * calls.
 */
using System;
using System.Threading.Tasks;
using Salon.Models;
using Salon.Services;

namespace Salon.ViewModels
{
    class RENSANORSelectSalonPageViewModel
    {
        public RENSANORSelectSalonPageViewModel()
        {
           
        }
        
        /// <summary>
        /// Reads salons through the data store's team endpoint and returns them as a contact list.
        /// </summary>
        public async Task<RENSANORSalonContactList> GetSalonListAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();

            var response = await RENSANORCloudDataStore.GetSalonTeamAsync();
            return response;
        }

        public async Task<RENSANORLastUpdateDateResponse> GetLastUpdatedDate()
        {
            var RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetLastUpdatedDate();
            return response;
        }

        public async Task<RENSANORServiceList> GetSalonServiceListAsync(string SalonID)
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetSalonServiceListAsync(SalonID);
            return response;
        }
    }
}
