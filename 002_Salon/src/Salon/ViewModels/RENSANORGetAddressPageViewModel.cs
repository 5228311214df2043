/*
 * Looks up addresses for a postcode and sends the current client ID with the lookup. The data
 * store's task is returned unawaited, for the caller to await.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Salon.Models;
using Salon.Interfaces;

namespace Salon.ViewModels
{
	public class RENSANORGetAddressPageViewModel
	{
		public RENSANORGetAddressPageViewModel() {}

		public Task<RENSANORAddressList> GetAddressesForPostcodeAsync(String Postcode)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			String ClientId = DependencyService.Get<IUserInfo>().GetUserID();

			return _RENSANORCloudDataStore.GetAddressesForPostcodeAsync(Postcode, ClientId);
		}
	}
}
