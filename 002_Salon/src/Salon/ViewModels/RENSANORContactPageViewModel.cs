/*
 * Thin async wrappers over RENSANORCloudDataStore for the contact screen: app settings, the salon
 * contact list, the last-updated date and the services of one salon. The class holds no state, so
 * its methods can be called in any order.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Salon.Models;
using Salon.Interfaces;

namespace Salon.ViewModels
{
	public class RENSANORContactPageViewModel
	{

		public RENSANORContactPageViewModel() { }

		public Task<RENSANORBaseAppSettings> GetSettingsAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();
            // The data store's task is returned without being awaited, so this method adds no
            // async wrapper of its own. The caller awaits the settings result directly.
            return _RENSANORCloudDataStore.GetSettingsAsync();
		}

		public async Task<RENSANORSalonContactList> GetSalonListAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORSalonContactList _RENSANORSalonContactList = await _RENSANORCloudDataStore.GetSalonTeamAsync();

			return _RENSANORSalonContactList;
		}

        public async Task<RENSANORLastUpdateDateResponse> GetLastUpdatedDate()
        {
            RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

            RENSANORLastUpdateDateResponse _RENSANORLastUpdateDateResponse = await _RENSANORCloudDataStore.GetLastUpdatedDate();

            return _RENSANORLastUpdateDateResponse;
        }

		public async Task<RENSANORServiceList> GetSalonServiceListAsync(String SalonID)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORServiceList _RENSANORServiceList = await _RENSANORCloudDataStore.GetSalonServiceListAsync(SalonID);

			return _RENSANORServiceList;
		}
	}
}
