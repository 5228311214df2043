using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Salon.Models;

namespace Salon.Services
{
    /// <summary>
    /// Facebook sign-in: the login dialog that RENSANORFacebookLoginPage shows, and the Graph API.
    /// </summary>
    public class RENSANORFacebookServices
    {
        // Facebook's addresses come from the app's settings (BackendSettings.json), the app's id from the salon's settings
        public static string FacebookUrl { get; set; } = App.Settings["FacebookUrl"];
        /// <summary>
        /// Both bases must end in "/" because the paths below are appended with no separator. They
        /// are read once, when the class is first used.
        /// </summary>
        public static string GraphUrl { get; set; } = App.Settings["FacebookGraphUrl"];

        public static string RedirectUrl => FacebookUrl + "connect/login_success.html";
        /// <summary>
        /// The redirect address is escaped because it sits inside the query string.
        /// response_type=token asks for the access token itself to come back on the redirect.
        /// </summary>
        public static string LoginUrl => FacebookUrl + "dialog/oauth?client_id=" + App.AppSettings.FacebookAppId + "&response_type=token&scope=email&redirect_uri=" + Uri.EscapeDataString(RedirectUrl);

        public async Task<RENSANORFacebookProfile> GetFacebookProfileAsync(string accessToken)
        {
            var httpClient = new HttpClient();
            // GetStringAsync throws on a non-success status, so a rejected token reaches the
            // caller as an exception.
            var profileJson = await httpClient.GetStringAsync(GraphUrl + "me?fields=id,name,first_name,last_name,email&access_token=" + accessToken);
            return JsonConvert.DeserializeObject<RENSANORFacebookProfile>(profileJson);
        }

        // revokes the app's Facebook session of the user
        public async Task LogoutFacebookUserAsync(string accessToken, string id)
        {
            // Any failure is ignored, so signing out goes on whether or not the revoke reached
            // Facebook.
            try
            {
                var httpClient = new HttpClient();
                await httpClient.DeleteAsync(GraphUrl + id + "/permissions?access_token=" + accessToken);
            }
            catch (Exception)
            {
            }
        }
    }
}
