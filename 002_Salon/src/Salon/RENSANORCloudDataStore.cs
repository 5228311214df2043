/*
 * Wraps each backend call of the app in an async method that hands back a response model instead
 * of throwing. Each request method follows one path: create an empty response, probe a fixed
 * remote URL through CrossConnectivity, and only if that answers build form fields (always
 * carrying App.API_KEY as the token), POST them to a relative endpoint name on the shared
 * HttpClient, then replace the response with the JSON body deserialized off the calling thread.
 * Most endpoints recompute IsSuccess from the body's Status text, while FindAppointmentsAsync,
 * FindNextAppointmentsAsync and GetAddressesForPostcodeAsync use their own rules. An unreachable
 * probe sets NoInternet, and any exception along the path is reported as IsSuccess false with the
 * exception text in Message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Linq;
using Salon.Models;

using Xamarin.Forms;
using Newtonsoft.Json;
using Plugin.Connectivity;

namespace Salon
{
    /// <summary>
    /// Every instance is independent: it builds its own HttpClient from App.BackendUrl when
    /// constructed, so a later change to App.BackendUrl only reaches instances created afterwards.
    /// </summary>
    public class RENSANORCloudDataStore
    {
        /// <summary>
        /// One client is shared by every request method of the instance, so calls made in parallel
        /// go through the same client and the same base address.
        /// </summary>
        HttpClient httpClient;
        
        /// <summary>
        /// Target of the reachability probe made before every request. The backend itself is never
        /// probed, so a true result shows the device can reach this host, not that the backend is
        /// up.
        /// </summary>
        string GoogleRemoteUrl = "https://google.com";

        public RENSANORCloudDataStore()
        {
            // Created once per instance and reused for every call, rather than a new client per
            // request.
            httpClient = new HttpClient();
            // The trailing slash matters for relative URIs: with a base path ending in /api,
            // adding the slash makes "GetSettings" resolve to /api/GetSettings, while without it
            // the last segment is dropped and the request goes to /GetSettings. HttpClient only
            // allows BaseAddress to be set before its first request, so it is set here.
            httpClient.BaseAddress = new Uri(App.BackendUrl + "/");
            
        }

        /// <summary>
        /// This method calls the backend to get the User loyalty cards.
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public async Task<RENSANORLoyaltyResponse> GetLoyaltyCardsAsync(string UserID)
        {
            // Starts as an empty model so that a result always comes back, even when the probe
            // fails or the server returns an error status.
            RENSANORLoyaltyResponse Loyalty = new RENSANORLoyaltyResponse();
            // The try covers the probe, the POST, reading the body and parsing it, so network
            // errors, timeouts and malformed JSON all end in the catch instead of reaching the
            // caller.
            try
            {
               // Awaited before any request is built, which costs an extra round trip per call.
               // When it is false no request is sent, and IsSuccess keeps whatever value the model
               // starts with.
               if(await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl)) {
                    // Keys are sent exactly as written, and their spelling and case differ between
                    // endpoints in this class, so a new or changed call must use the spelling its
                    // endpoint expects.
                    Dictionary<string, string> fields = new Dictionary<string, string>
                    {
                        { "TokenID", App.API_KEY },
                        { "ClientID", UserID }
                    };
                    // Encodes the pairs as an application/x-www-form-urlencoded body, escaping
                    // each key and value.
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // The name is relative, so it is appended to the BaseAddress set in the
                    // constructor.
                    HttpResponseMessage response = await httpClient.PostAsync("GetMyLCards", formEncodedDictionary);
                    
                        // Set from the HTTP status first so that a non-2xx reply returns this
                        // empty object with IsSuccess false, NoInternet false and no Message. For
                        // example a 500 reply skips the block below entirely.
                        Loyalty.IsSuccess = response.IsSuccessStatusCode;
                        if (response.IsSuccessStatusCode)
                        {
                            // Reads the whole body as text before parsing.
                            var result = response.Content.ReadAsStringAsync().Result;
                            // Task.Run moves the Json.NET parsing off the calling thread. The
                            // assignment replaces the object entirely, so the IsSuccess set from
                            // the HTTP status above is discarded and must be set again.
                            Loyalty = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORLoyaltyResponse>(result));
                            // The comparison ignores case: a Status of "Success" or "SUCCESS"
                            // lowers to "success" and gives true, while "failed" gives false. If
                            // the body has no Status, ToLower throws, and because Loyalty already
                            // points at the parsed object, the catch marks that object failed
                            // while its other parsed fields stay in place.
                            Loyalty.IsSuccess = Loyalty.Status.ToLower() == "success";
                        }
                } else {
              			// Only the flag is set here; Message stays empty, so callers should check
              			// NoInternet before relying on Message.
              			Loyalty.NoInternet = true;
              	  }      
                       
            }
            catch (Exception e)
            {
                // Reached for any exception in the try, including a timeout of the HttpClient, a
                // failed connection or invalid JSON.
                Loyalty.IsSuccess = false;
                // The exception text becomes the user-facing detail; the exception itself is not
                // rethrown or kept.
                Loyalty.Message = e.Message;
            }

            
            // The single exit, so callers read NoInternet, IsSuccess and Message from the same
            // object whichever branch ran.
            return Loyalty;
        }

        public async Task<SIQQRResponse> GetQRResponseAsync(string UserID, string QRCode)
        {
            // Sends the scanned code text together with the client identifier to the SendQRCode
            // endpoint, following the same probe, post and parse steps as GetLoyaltyCardsAsync.
            SIQQRResponse response = new SIQQRResponse();
            try
            {
                // When the probe fails the QR text is not sent and is not kept, so a caller that
                // wants to retry must hold on to it.
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    // Uses the same token and client keys as the loyalty call, plus QRCode for the
                    // scanned text.
                    Dictionary<string, string> fields = new Dictionary<string, string>
                    {
                        { "TokenID", App.API_KEY },
                        { "ClientID", UserID },
                        { "QRCode", QRCode }
                    };
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // The HTTP reply is named httpresponse so it does not clash with the response
                    // model being returned.
                    HttpResponseMessage httpresponse = await httpClient.PostAsync("SendQRCode", formEncodedDictionary);

                    // A non-2xx reply leaves this model with IsSuccess false and no Message.
                    response.IsSuccess = httpresponse.IsSuccessStatusCode;
                    if (httpresponse.IsSuccessStatusCode)
                    {
                        var result = httpresponse.Content.ReadAsStringAsync().Result;
                        // Replaces the model with the parsed body, as in the other methods, so
                        // only the fields the backend returned survive.
                        response = await Task.Run(() => JsonConvert.DeserializeObject<SIQQRResponse>(result));
                        // Same case-insensitive Status check as the loyalty call; a missing Status
                        // ends in the catch.
                        response.IsSuccess = response.Status.ToLower() == "success";
                    }
                }
                else
                {
                    response.NoInternet = true;
                }

            }
            catch (Exception e)
            {
                response.IsSuccess = false;
                response.Message = e.Message;
            }


            return response;
        }

        /// <summary>
        /// This method calls the backend to get the App settings.
        /// </summary>
        /// <returns></returns>
        public async Task<RENSANORBaseAppSettings> GetSettingsAsync()
        {
            // Needs no user identifier, only the app token, which is the one field sent.
            RENSANORBaseAppSettings BaseAppSettings = new RENSANORBaseAppSettings();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    // The dictionary is filled with Add, which throws on a duplicate key; each key
                    // is added once here.
                    fields.Add("TokenID", App.API_KEY);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetSettings", formEncodedDictionary);
                    
                        // A failed HTTP status returns settings with IsSuccess false and no other
                        // values filled in.
                        BaseAppSettings.IsSuccess = response.IsSuccessStatusCode;
                        if (response.IsSuccessStatusCode)
                        {
                            var result = response.Content.ReadAsStringAsync().Result;
                            // Settings values come only from the parsed body; nothing is cached
                            // between calls, so each call reaches the backend again.
                            BaseAppSettings = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORBaseAppSettings>(result));
                            BaseAppSettings.IsSuccess = BaseAppSettings.Status.ToLower() == "success";
                        }
                } else {
                	// No settings are returned offline; callers must handle NoInternet and fall
                	// back themselves.
                	BaseAppSettings.NoInternet = true;
                }       
            }

            catch (Exception e)
            {
                BaseAppSettings.IsSuccess = false;
                BaseAppSettings.Message = e.Message;
            }
            return BaseAppSettings;
        }

        /// <summary>
        /// This method calls the backend to validate the login credentials.
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<RENSANORLogmeInResponse> LoginUserAsync(RENSANORLogmeInRequest Request)
        {
            // Result of the credential check; the same response type is also returned by
            // RegisterUserAsync.
            RENSANORLogmeInResponse LoginUser = new RENSANORLogmeInResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // The whole request model is serialized to JSON and sent as one form field, so
                    // the backend receives a JSON string inside a url-encoded body; the property
                    // names inside come from the model's JSON serialization.
                    fields.Add("data", JsonConvert.SerializeObject(Request));
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // Credentials travel in the form body of the POST to LogmeIn, not in the URL.
                    HttpResponseMessage response = await httpClient.PostAsync("LogmeIn", formEncodedDictionary);

                    LoginUser.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        LoginUser = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORLogmeInResponse>(result));
                        // A successful HTTP reply still counts as a failed login unless Status
                        // reads "success" in any case.
                        LoginUser.IsSuccess = LoginUser.Status.ToLower() == "success";
                    }
                }
                else
                {
                    // No login attempt is made offline, and the flag lets the caller show a
                    // connectivity message instead of a credentials error.
                    LoginUser.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                LoginUser.IsSuccess = false;
                LoginUser.Message = e.Message;
            }
            return LoginUser;
        }

        /// <summary>
        /// This method calls the backend to register the user
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<RENSANORLogmeInResponse> RegisterUserAsync(RENSANORLogmeInRequest Request)
        {
            // Shares its request and response types with LoginUserAsync; only the endpoint name
            // differs.
            RENSANORLogmeInResponse LoginUser = new RENSANORLogmeInResponse();
            try
            {

                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // Sent under the lower-case key "data", as in the login call.
                    fields.Add("data", JsonConvert.SerializeObject(Request));
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // Posts to Register; the backend decides whether the account already exists,
                    // as nothing here checks it.
                    HttpResponseMessage response = await httpClient.PostAsync("Register", formEncodedDictionary);

                    LoginUser.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        LoginUser = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORLogmeInResponse>(result));
                        LoginUser.IsSuccess = LoginUser.Status.ToLower() == "success";
                    }
                }
                else
                {
                    LoginUser.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                LoginUser.IsSuccess = false;
                LoginUser.Message = e.Message;
            }
            return LoginUser;
        }

        /// <summary>
        /// This method validates the user to be sent an email.
        /// </summary>
        /// <param name="EmailAddress"></param>
        /// <returns></returns>
        public async Task<RENSANORForgotPasswordResponse> ForgotUserAsync(string EmailAddress)
        {
            // Sends only the email address; the backend decides whether it belongs to an account.
            RENSANORForgotPasswordResponse ForgotUser = new RENSANORForgotPasswordResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // The address is sent exactly as given, with no format check in this method.
                    fields.Add("EmailAddress", EmailAddress);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("ForgotPassword", formEncodedDictionary);

                    ForgotUser.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        // Whether an email is actually sent is known only from the Status text in
                        // the reply.
                        ForgotUser = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORForgotPasswordResponse>(result));
                        ForgotUser.IsSuccess = ForgotUser.Status.ToLower() == "success";
                    }
                }
                else
                {
                    ForgotUser.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                ForgotUser.IsSuccess = false;
                ForgotUser.Message = e.Message;
            }
            return ForgotUser;
        }

        /// <summary>
        /// This method gets the user details.
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public async Task<RENSANORUserDetailsResponseData> GetUserDetailsAsync(string UserID)
        {
            // Looks up one client by the identifier passed in; the returned model is filled only
            // from the parsed body.
            RENSANORUserDetailsResponseData UserDetails = new RENSANORUserDetailsResponseData();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // The identifier goes under the key "ClientID", matching the loyalty and QR
                    // calls.
                    fields.Add("ClientID", UserID);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetMyDetails", formEncodedDictionary);
                    
                    UserDetails.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        UserDetails = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORUserDetailsResponseData>(result));
                        // An unknown client identifier shows up only as a non-success Status, not
                        // as an HTTP error.
                        UserDetails.IsSuccess = UserDetails.Status.ToLower() == "success";
                    }
                }
                else
                {
                    UserDetails.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                UserDetails.IsSuccess = false;
                UserDetails.Message = e.Message;
            }
            return UserDetails;
        }

        /// <summary>
        /// This method updates the user details.
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<RENSANORUpdateUserDetailsResponse> UpdateUserDetailAsync(RENSANORUpdateUserDetails Request)
        {
            // The variable is named LoginUser, but it holds the update-details response.
            RENSANORUpdateUserDetailsResponse LoginUser = new RENSANORUpdateUserDetailsResponse();
            try
            {

                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // Request.ClientID is read before serializing, so a null Request throws here
                    // and ends in the catch. The identifier is sent both on its own and again
                    // inside the serialized Data.
                    fields.Add("ClientID", Request.ClientID);
                    // Uses the key "Data" with a capital D, unlike the "data" key of the login and
                    // register calls.
                    fields.Add("Data", JsonConvert.SerializeObject(Request));
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // Posts to SaveMyDetails; the whole details object is sent each time, not only
                    // the changed fields.
                    HttpResponseMessage response = await httpClient.PostAsync("SaveMyDetails", formEncodedDictionary);

                    LoginUser.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        LoginUser = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORUpdateUserDetailsResponse>(result));
                        LoginUser.IsSuccess = LoginUser.Status.ToLower() == "success";
                    }
                }
                else
                {
                    LoginUser.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                LoginUser.IsSuccess = false;
                LoginUser.Message = e.Message;
            }
            return LoginUser;
        }

        /// <summary>
        /// This method updates the user image.
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="Base64Image"></param>
        /// <returns></returns>
        public async Task<RENSANORUpdateImageResponse> UpdateUserImageAsync(string ClientID, string Base64Image)
        {
            // The only call that sends multipart form data instead of a url-encoded form.
            RENSANORUpdateImageResponse UserImage = new RENSANORUpdateImageResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    // Each value becomes a named text part. StringContent throws
                    // ArgumentNullException for a null string, so a null ClientID or image ends in
                    // the catch with that message.
                    var formContent = new MultipartFormDataContent
                    {
                        {
                            new StringContent(App.API_KEY),
                            "TokenID"
                        },
                        {
                            new StringContent(ClientID),
                            "ClientID"
                        },
                        {
                            new StringContent(Base64Image),
                            "base64String"
                        }
                    };

                    // The base64 text is posted as-is in a part named base64String; its size is
                    // limited only by the server and the HttpClient timeout.
                    HttpResponseMessage response = await httpClient.PostAsync("UploadClientimage", formContent);

                    UserImage.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        UserImage = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORUpdateImageResponse>(result));
                        // Same Status check as the url-encoded calls.
                        UserImage.IsSuccess = UserImage.Status.ToLower() == "success";
                    }
                }
                else
                {
                    UserImage.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                UserImage.IsSuccess = false;
                UserImage.Message = e.Message;
            }
            return UserImage;
        }

        /// <summary>
        /// This method gets the list of Salons for the Brand.
        /// </summary>
        /// <returns></returns>
        public async Task<RENSANORSalonList> GetSalonListAsync()
        {
            // Fetches every salon at once, with no paging or filter fields.
            RENSANORSalonList SalonsList = new RENSANORSalonList();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    // The token is the only field, so every caller gets the same list.
                    fields.Add("TokenID", App.API_KEY);
                  
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetSalons", formEncodedDictionary);

                    SalonsList.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        SalonsList = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORSalonList>(result));
                        // An empty list with a "success" Status still gives IsSuccess true;
                        // callers must check the list itself.
                        SalonsList.IsSuccess = SalonsList.Status.ToLower() == "success";
                    }
                }
                else
                {
                    SalonsList.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                SalonsList.IsSuccess = false;
                SalonsList.Message = e.Message;
            }
            return SalonsList;
        }

        /// <summary>
        /// This method gets the Salon Team List for the Brand.
        /// </summary>
        /// <returns></returns>
        public async Task<RENSANORSalonContactList> GetSalonTeamAsync()
        {
            // Fetches the team contacts for all salons at once; no salon identifier is sent.
            RENSANORSalonContactList SalonTeam = new RENSANORSalonContactList();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                  
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // Posts to GetSalonTeam with the same token-only body as GetSalonListAsync.
                    HttpResponseMessage response = await httpClient.PostAsync("GetSalonTeam", formEncodedDictionary);

                    SalonTeam.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        SalonTeam = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORSalonContactList>(result));
                        // As with the salon list, success depends on Status alone, not on how many
                        // contacts came back.
                        SalonTeam.IsSuccess = SalonTeam.Status.ToLower() == "success";
                    }
                }
                else
                {
                    SalonTeam.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                SalonTeam.IsSuccess = false;
                SalonTeam.Message = e.Message;
            }
            return SalonTeam;
        }

        /// <summary>
        /// This method gets the list of services for a particular salon.
        /// </summary>
        /// <param name="SalonID"></param>
        /// <returns></returns>
        public async Task<RENSANORServiceList> GetSalonServiceListAsync(string SalonID)
        {
            // Service list for one salon, tagged with that salon's identifier after parsing.
            RENSANORServiceList ServiceList = new RENSANORServiceList();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // The key is spelled "Salonid" here, while GetServiceTeamMemberListAsync uses
                    // "SalonID"; each endpoint keeps its own spelling.
                    fields.Add("Salonid", SalonID);
               
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetServices", formEncodedDictionary);

                    ServiceList.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        ServiceList = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORServiceList>(result));
                        ServiceList.IsSuccess = ServiceList.Status.ToLower() == "success";
                        // Stamps the requested salon onto the parsed data so later code holding
                        // only Data still knows which salon it belongs to. It is skipped when the
                        // body had no Data, and runs after the Status check, so a missing Status
                        // skips it too.
                        if (ServiceList.Data != null) ServiceList.Data.SalonID = SalonID;
                    }
                }
                else
                {
                    ServiceList.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                ServiceList.IsSuccess = false;
                ServiceList.Message = e.Message;
            }
            return ServiceList;
        }

        /// <summary>
        /// This method gets list of Team Member for a service for a particular Salon.
        /// </summary>
        /// <param name="SalonID"></param>
        /// <param name="ServiceID"></param>
        /// <returns></returns>
        public async Task<RENSANORTeamMemberList> GetServiceTeamMemberListAsync(string SalonID, string ServiceID)
        {
            // Lists the team members who can perform one service at one salon.
            RENSANORTeamMemberList TeamMemberList = new RENSANORTeamMemberList();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("SalonID", SalonID);
                    // The service key is "Serviceid", with a lower-case id, next to "SalonID" in
                    // full capitals.
                    fields.Add("Serviceid", ServiceID);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetTeamMembersForService", formEncodedDictionary);

                    TeamMemberList.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        TeamMemberList = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORTeamMemberList>(result));
                        // The list is taken as returned; no filtering or sorting happens here.
                        TeamMemberList.IsSuccess = TeamMemberList.Status.ToLower() == "success";
                    }
                }
                else
                {
                    TeamMemberList.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                TeamMemberList.IsSuccess = false;
                TeamMemberList.Message = e.Message;
            }
            return TeamMemberList;
        }

        /// <summary>
        /// This method gets the time slots for a particular date for a particular user.
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<RENSANORTimeSlotsResponse> FindAppointmentsAsync(RENSANORTimeSlotsRequest Request)
        {
            // Success here means at least one slot came back, not that Status says "success".
            RENSANORTimeSlotsResponse TimeSlots = new RENSANORTimeSlotsResponse();
            try
            {

                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // The whole slot request is serialized and sent as one JSON string under
                    // SelectedOptions.
                    fields.Add("SelectedOptions", JsonConvert.SerializeObject(Request));
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // A non-2xx reply skips the slot check below and returns IsSuccess false with
                    // no Message.
                    HttpResponseMessage response = await httpClient.PostAsync("FindAppointments", formEncodedDictionary);

                    TimeSlots.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        TimeSlots = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORTimeSlotsResponse>(result));
                        // Status is never read. For example a reply whose inner Data list holds 0
                        // entries gives IsSuccess false even if Status says success, so "no free
                        // slots" and a failed search look alike unless the caller checks Message.
                        // The null checks keep a body with no Data from throwing.
                        if (TimeSlots.Data != null && TimeSlots.Data.Data != null && TimeSlots.Data.Data.Count > 0)
                        {
                            TimeSlots.IsSuccess = true;
                        }
                        else
                        {
                            TimeSlots.IsSuccess = false;
                        }
                    }
                }
                else
                {
                    // Offline, no slots are returned and the caller sees NoInternet rather than an
                    // empty search.
                    TimeSlots.NoInternet = true;
                }
            }

            catch(Exception e)
            {
                TimeSlots.IsSuccess = false;
                TimeSlots.Message = e.Message;
            }
            return TimeSlots;
        }

        /// <summary>
        /// This method gets the time slots for a particular date at a later date for a particular user.
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="StartDate"></param>
        /// <returns></returns>
        public async Task<RENSANORTimeSlotsResponse> FindNextAppointmentsAsync(RENSANORTimeSlotsRequest Request, string StartDate)
        {
            // Same slot search as FindAppointmentsAsync, but starting from a caller-given date.
            RENSANORTimeSlotsResponse TimeSlots = new RENSANORTimeSlotsResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("SelectedOptions", JsonConvert.SerializeObject(Request));
                    // The date goes under the lower-case key "startdate" as the exact string
                    // given; its format is left entirely to the caller.
                    fields.Add("startdate", StartDate);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // The endpoint name is singular, FindNextAppointment, although the method name
                    // is plural.
                    HttpResponseMessage response = await httpClient.PostAsync("FindNextAppointment", formEncodedDictionary);

                    TimeSlots.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        TimeSlots = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORTimeSlotsResponse>(result));
                        // Uses the same rule as FindAppointmentsAsync: success only when the inner
                        // list has more than 0 entries, whatever the Status says.
                        if (TimeSlots.Data != null && TimeSlots.Data.Data != null && TimeSlots.Data.Data.Count > 0)
                        {
                            TimeSlots.IsSuccess = true;
                        }
                        else
                        {
                            TimeSlots.IsSuccess = false;
                        }
                    }
                }
                else
                {
                    TimeSlots.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                TimeSlots.IsSuccess = false;
                TimeSlots.Message = e.Message;
            }
            return TimeSlots;
        }

        /// <summary>
        /// This method gets the list of giftcards available
        /// </summary>
        /// <returns></returns>
        public async Task<RENSANORDenominationList> GetDenominationListAsync()
        {
            // Fetches the gift card values on offer, with only the token sent.
            RENSANORDenominationList DenominationList = new RENSANORDenominationList();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                   
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // The endpoint is GetMyDenominations even though no client identifier is sent.
                    HttpResponseMessage response = await httpClient.PostAsync("GetMyDenominations", formEncodedDictionary);

                    DenominationList.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        DenominationList = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORDenominationList>(result));
                        // The same case-insensitive Status check decides success.
                        DenominationList.IsSuccess = DenominationList.Status.ToLower() == "success";
                    }
                }
                else
                {
                    DenominationList.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                DenominationList.IsSuccess = false;
                DenominationList.Message = e.Message;
            }
            return DenominationList;
        }

        /// <summary>
        /// This method gets the list of giftcards bought by a user for a brand group.
        /// </summary>
        /// <param name="ClientID"></param>
        /// <returns></returns>
        public async Task<RENSANORBoughtGiftCardList> GetBoughtGiftCardListAsync(string ClientID)
        {
            // Lists the cards one client has bought.
            RENSANORBoughtGiftCardList BoughtGiftCardList = new RENSANORBoughtGiftCardList();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // The key is "Clientid" with a lower-case id, unlike the "ClientID" used by
                    // the user-detail calls.
                    fields.Add("Clientid", ClientID);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetMyGiftCards", formEncodedDictionary);

                    BoughtGiftCardList.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        BoughtGiftCardList = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORBoughtGiftCardList>(result));
                        // A client with no cards still gets IsSuccess true if Status says success.
                        BoughtGiftCardList.IsSuccess = BoughtGiftCardList.Status.ToLower() == "success";
                    }
                }
                else
                {
                    BoughtGiftCardList.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                BoughtGiftCardList.IsSuccess = false;
                BoughtGiftCardList.Message = e.Message;
            }
            return BoughtGiftCardList;
        }

        /// <summary>
        /// This method send the balance of one giftcard to the user.
        /// </summary>
        /// <param name="Reference"></param>
        /// <returns></returns>
        public async Task<RENSANORBoughtGiftCardBalance> GetGiftCardBalanceAsync(string Reference)
        {
            // Looks up one card by its reference alone; no client identifier is sent, so any valid
            // reference can be queried.
            RENSANORBoughtGiftCardBalance BoughtGiftCardBalance = new RENSANORBoughtGiftCardBalance();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // Sent under the lower-case key "reference".
                    fields.Add("reference", Reference);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GiftCardBalance", formEncodedDictionary);

                    BoughtGiftCardBalance.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        BoughtGiftCardBalance = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORBoughtGiftCardBalance>(result));
                        // The balance is only as current as this reply; nothing is cached between
                        // calls.
                        BoughtGiftCardBalance.IsSuccess = BoughtGiftCardBalance.Status.ToLower() == "success";
                    }
                }
                else
                {
                    BoughtGiftCardBalance.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                BoughtGiftCardBalance.IsSuccess = false;
                BoughtGiftCardBalance.Message = e.Message;
            }
            return BoughtGiftCardBalance;
        }

        /// <summary>
        /// This method buys a gift card for a user.
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<RENSANORBuyGCResponse> BuyAGiftCardAsync(RENSANORBuyGCRequest Request)
        {
            // Purchases one card; payment details and the billing address go in the same request.
            RENSANORBuyGCResponse GCBuyResponse = new RENSANORBuyGCResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // Every field is read from Request, so a null Request throws here and ends in
                    // the catch before anything is sent.
                    fields.Add("DenominationID", Request.DenominationID);
                    fields.Add("StripeTokenID", Request.StripeTokenID);
                    // bool.ToString gives "True" or "False" with a capital first letter, and that
                    // exact text is what the backend receives.
                    fields.Add("NewCard", Request.NewCard.ToString());
                    // CardID and StripeTokenID are both sent whatever NewCard says; the backend
                    // picks which one to use.
                    fields.Add("CardID", Request.CardID);
                    fields.Add("ClientID", Request.ClientID);
                    // The address object is serialized to a JSON string inside the form, while the
                    // other values are sent as plain fields.
                    fields.Add("Address", JsonConvert.SerializeObject(Request.Address));
                   
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("BuyAGiftCard", formEncodedDictionary);

                    GCBuyResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        GCBuyResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORBuyGCResponse>(result));
                        // A charge may have been attempted even when this comes back false; Status
                        // and Message are the only detail this method returns.
                        GCBuyResponse.IsSuccess = GCBuyResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    GCBuyResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                GCBuyResponse.IsSuccess = false;
                GCBuyResponse.Message = e.Message;
            }
            return GCBuyResponse;
        }

        /// <summary>
        /// This method sends the giftcard to the user via email
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<RENSANORSendEmailResponse> SendMyGCAnEmailAsync(RENSANORSendEmailRequest request)
        {
            // Asks the backend to email one bought card to the given address.
            RENSANORSendEmailResponse GCSendEmailResponse = new RENSANORSendEmailResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    // The token key here is spelled "Tokenid", and the client key "clientid",
                    // unlike the "TokenID" and "ClientID" used elsewhere.
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("clientid", request.ClientID);
                    fields.Add("reference", request.Reference);
                    // The address comes from the request, so it may differ from the client's
                    // stored email.
                    fields.Add("EmailAddress", request.EmailAddress);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("SendMyGC", formEncodedDictionary);

                    GCSendEmailResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        // The reply is parsed into its own response type even though the request
                        // type is shared with PrintMyGiftCardAsync.
                        GCSendEmailResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORSendEmailResponse>(result));
                        GCSendEmailResponse.IsSuccess = GCSendEmailResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    GCSendEmailResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                GCSendEmailResponse.IsSuccess = false;
                GCSendEmailResponse.Message = e.Message;
            }
            return GCSendEmailResponse;
        }

        /// <summary>
        /// This method sends the completes giftcard details to the email
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<RENSANORPrintMyGiftCardResponse> PrintMyGiftCardAsync(RENSANORSendEmailRequest request)
        {
            // Reuses the email request type, but only the client identifier and reference are
            // sent.
            RENSANORPrintMyGiftCardResponse GCPrintMyGiftcardResponse = new RENSANORPrintMyGiftCardResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("clientid", request.ClientID);
                    // EmailAddress on the request is ignored here; where the card details go is
                    // decided by the backend.
                    fields.Add("reference", request.Reference);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // The endpoint name is spelled PrintmyGC, with a lower-case m.
                    HttpResponseMessage response = await httpClient.PostAsync("PrintmyGC", formEncodedDictionary);

                    GCPrintMyGiftcardResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        GCPrintMyGiftcardResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORPrintMyGiftCardResponse>(result));
                        GCPrintMyGiftcardResponse.IsSuccess = GCPrintMyGiftcardResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    GCPrintMyGiftcardResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                GCPrintMyGiftcardResponse.IsSuccess = false;
                GCPrintMyGiftcardResponse.Message = e.Message;
            }
            return GCPrintMyGiftcardResponse;
        }

        /// <summary>
        /// This method gets the list of address from the address finder.
        /// </summary>
        /// <param name="Postcode"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public async Task<RENSANORAddressList> GetAddressesForPostcodeAsync(string Postcode, string userID)
        {
            // Looks up addresses for a postcode through the backend, which returns them as a list.
            RENSANORAddressList AddressList = new RENSANORAddressList();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("ClientID", userID);
                    // The postcode is sent exactly as typed; spacing and case are not normalized
                    // here.
                    fields.Add("Postcode", Postcode);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetAddressesForPostcode", formEncodedDictionary);

                    AddressList.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        AddressList = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORAddressList>(result));
                        // The rule is inverted compared with the other calls: IsSuccess is true
                        // only when the body has no Status. A reply carrying any Status, such as
                        // "error", gives false, and a missing Status causes no exception here
                        // because ToLower is never called.
                        AddressList.IsSuccess = AddressList.Status == null;
                    }
                }
                else
                {
                    // Offline, no lookup is made and the caller gets NoInternet with an empty
                    // list.
                    AddressList.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                AddressList.IsSuccess = false;
                AddressList.Message = e.Message;
            }
            return AddressList;
        }

        /// <summary>
        /// This method gets all the stripe cards associated with the user.
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="SalonID"></param>
        /// <returns></returns>
        public async Task<RENSANORStripeCardList> GetStripeCardsAsync(string ClientID, string SalonID)
        {
            // Lists the saved payment cards of one client for one salon, so the same client can
            // have different cards per salon.
            RENSANORStripeCardList StripeCardList = new RENSANORStripeCardList();
            try
            {

                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("Clientid", ClientID);
                    // Both identifiers are needed; the salon goes under "SalonID" and the client
                    // under "Clientid".
                    fields.Add("SalonID", SalonID);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetStripeCards", formEncodedDictionary);

                    StripeCardList.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        StripeCardList = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORStripeCardList>(result));
                        // A client with no saved cards still succeeds when Status says success.
                        StripeCardList.IsSuccess = StripeCardList.Status.ToLower() == "success";
                    }
                }
                else
                {
                    StripeCardList.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                StripeCardList.IsSuccess = false;
                StripeCardList.Message = e.Message;
            }
            return StripeCardList;
        }

        /// <summary>
        /// This method deletes a particular stripe card for a user.
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="SalonID"></param>
        /// <param name="CardId"></param>
        /// <returns></returns>
        public async Task<RENSANORCardDeleteResponse> DeleteCardAsync(string ClientID, string SalonID, string CardId)
        {
            // Removes one saved card; DeleteStripeCardAsync sends the same four fields to an
            // endpoint spelled with a lower-case d and returns a different response type.
            RENSANORCardDeleteResponse DeleteCard = new RENSANORCardDeleteResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("Clientid", ClientID);
                    fields.Add("SalonID", SalonID);
                    // The card key is "cardID", starting with a lower-case c.
                    fields.Add("cardID", CardId);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("DeleteStripeCard", formEncodedDictionary);

                    DeleteCard.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        DeleteCard = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORCardDeleteResponse>(result));
                        // The card counts as removed only when Status says success; this method
                        // changes nothing locally.
                        DeleteCard.IsSuccess = DeleteCard.Status.ToLower() == "success";
                    }
                }
                else
                {
                    DeleteCard.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                DeleteCard.IsSuccess = false;
                DeleteCard.Message = e.Message;
            }
            return DeleteCard;
        }

        /// <summary>
        /// This method posts the questions marked as wrong to the backend
        /// </summary>
        /// <param name="QuestionList"></param>
        /// <param name="RENSANORQuestionRequest"></param>
        /// <returns></returns>
        public async Task<RENSANORPostQuestionResponse> RecordWrongQuestionMarkedAsync(string QuestionList, SelectOptionMainObject RENSANORQuestionRequest)
        {
            // Reports questions the user marked as wrong, together with the options chosen at the
            // time.
            RENSANORPostQuestionResponse PostQuestionResponse = new RENSANORPostQuestionResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    // The options object is serialized here, while QuestionList comes in already
                    // as text and is sent unchanged.
                    fields.Add("SelectedOptions", JsonConvert.SerializeObject(RENSANORQuestionRequest));
                    fields.Add("Questions", QuestionList);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // The token key here is "Tokenid".
                    HttpResponseMessage response = await httpClient.PostAsync("RecordWrongQuestionMarked", formEncodedDictionary);

                    PostQuestionResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        PostQuestionResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORPostQuestionResponse>(result));
                        // Same Status check as the other calls.
                        PostQuestionResponse.IsSuccess = PostQuestionResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    PostQuestionResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                PostQuestionResponse.IsSuccess = false;
                PostQuestionResponse.Message = e.Message;
            }
            return PostQuestionResponse;
        }

        /// <summary>
        /// This method gets the list of My Bookings for the user.
        /// </summary>
        /// <param name="ClientID"></param>
        /// <returns></returns>
        public async Task<RENSANORMyBookingResponse> GetMyBookingListAsync(string ClientID)
        {
            // Fetches every booking of one client in a single reply.
            RENSANORMyBookingResponse MyBookingResponse = new RENSANORMyBookingResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("ClientID", ClientID);
                  
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // No date range is sent, so filtering past and future bookings is left to the
                    // backend or the caller.
                    HttpResponseMessage response = await httpClient.PostAsync("GetMyBookings", formEncodedDictionary);

                    MyBookingResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        MyBookingResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMyBookingResponse>(result));
                        // An empty booking list with Status "success" still gives IsSuccess true.
                        MyBookingResponse.IsSuccess = MyBookingResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    MyBookingResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                MyBookingResponse.IsSuccess = false;
                MyBookingResponse.Message = e.Message;
            }
            return MyBookingResponse;
        }

        /// <summary>
        /// This method emails a particular booking to the user.
        /// </summary>
        /// <param name="BookingId"></param>
        /// <returns></returns>
        public async Task<RENSANORMyBookingSendEmailResponse> SendMyBookingEmailAsync(string BookingId)
        {
            // Asks the backend to email one booking; only the booking identifier is sent, with no
            // client or address.
            RENSANORMyBookingSendEmailResponse MyBookingSendEmailResponse = new RENSANORMyBookingSendEmailResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    // The booking key is "BookingID", shared by the cancel and rebook calls below.
                    fields.Add("BookingID", BookingId);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("SendBookingEmail", formEncodedDictionary);

                    MyBookingSendEmailResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        MyBookingSendEmailResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMyBookingSendEmailResponse>(result));
                        // Whether the email went out is known only from Status.
                        MyBookingSendEmailResponse.IsSuccess = MyBookingSendEmailResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    MyBookingSendEmailResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                MyBookingSendEmailResponse.IsSuccess = false;
                MyBookingSendEmailResponse.Message = e.Message;
            }
            return MyBookingSendEmailResponse;
        }

        /// <summary>
        /// This method calls to the backend to cancel a booking.
        /// </summary>
        /// <param name="BookingId"></param>
        /// <returns></returns>
        public async Task<RENSANORMyBookingCancelResponse> CancelMyBookingAsync(string BookingId)
        {
            // Cancels a whole booking by its identifier.
            RENSANORMyBookingCancelResponse MyBookingCancelResponse = new RENSANORMyBookingCancelResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    // Only the token and the booking identifier are sent; whether this client may
                    // cancel it is left to the backend.
                    fields.Add("BookingID", BookingId);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("CancelBooking", formEncodedDictionary);

                    MyBookingCancelResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        MyBookingCancelResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMyBookingCancelResponse>(result));
                        // A refused cancellation shows up as a non-success Status with an HTTP
                        // success code.
                        MyBookingCancelResponse.IsSuccess = MyBookingCancelResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    MyBookingCancelResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                MyBookingCancelResponse.IsSuccess = false;
                MyBookingCancelResponse.Message = e.Message;
            }
            return MyBookingCancelResponse;
        }

        /// <summary>
        /// This method books the existing booking again
        /// </summary>
        /// <param name="BookingId"></param>
        /// <returns></returns>
        public async Task<RENSANORMyBookingReBookResponse> ReBookMyBookingAsync(string BookingId)
        {
            // Asks the backend to book the same services again from an earlier booking.
            RENSANORMyBookingReBookResponse RebookResponse = new RENSANORMyBookingReBookResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("BookingID", BookingId);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // Posts to RebookBooking; what the new booking contains comes only from the
                    // parsed reply.
                    HttpResponseMessage response = await httpClient.PostAsync("RebookBooking", formEncodedDictionary);

                    RebookResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        RebookResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMyBookingReBookResponse>(result));
                        // Success follows the Status text as in the other calls.
                        RebookResponse.IsSuccess = RebookResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    RebookResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                RebookResponse.IsSuccess = false;
                RebookResponse.Message = e.Message;
            }
            return RebookResponse;
        }

        /// <summary>
        /// This method books part of a multi-service booking again.
        /// </summary>
        /// <param name="BookingId"></param>
        /// <param name="BookingLineId"></param>
        /// <returns></returns>
        public async Task<RENSANORMyBookingRebookBookingLineResponse> ReBookMyBookingServiceAsync(string BookingId, string BookingLineId)
        {
            // Rebooks a single line of a multi-service booking instead of the whole booking.
            RENSANORMyBookingRebookBookingLineResponse RebookBookingLineResponse = new RENSANORMyBookingRebookBookingLineResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("BookingID", BookingId);
                    // The line key is all lower case, "bookinglineid", next to "BookingID" in
                    // mixed case.
                    fields.Add("bookinglineid", BookingLineId);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("RebookBookingLine", formEncodedDictionary);

                    RebookBookingLineResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        RebookBookingLineResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMyBookingRebookBookingLineResponse>(result));
                        // Only this line's result is reported; other lines of the booking are not
                        // touched here.
                        RebookBookingLineResponse.IsSuccess = RebookBookingLineResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    RebookBookingLineResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                RebookBookingLineResponse.IsSuccess = false;
                RebookBookingLineResponse.Message = e.Message;
            }
            return RebookBookingLineResponse;
        }

        /// <summary>
        /// This method cancels part of a multi-service booking.
        /// </summary>
        /// <param name="BookingId"></param>
        /// <param name="BookingLineId"></param>
        /// <returns></returns>
        public async Task<RENSANORMyBookingCancelBookingLine> CancelMyBookingLineAsync(string BookingId, string BookingLineId)
        {
            // Cancels one line of a multi-service booking; the response type name has no Response
            // suffix, unlike the others.
            RENSANORMyBookingCancelBookingLine CancelBookingLineResponse = new RENSANORMyBookingCancelBookingLine();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("BookingID", BookingId);
                    // Same two identifier keys as the line rebook call, sent to CancelBookingLine.
                    fields.Add("bookinglineid", BookingLineId);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("CancelBookingLine", formEncodedDictionary);

                    CancelBookingLineResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        CancelBookingLineResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMyBookingCancelBookingLine>(result));
                        // Success is decided by Status, as with whole-booking cancellation.
                        CancelBookingLineResponse.IsSuccess = CancelBookingLineResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    CancelBookingLineResponse.NoInternet = true;
                }
            }
            catch (Exception e)
            {
                CancelBookingLineResponse.IsSuccess = false;
                CancelBookingLineResponse.Message = e.Message;
            }
            return CancelBookingLineResponse;
        }

        /// <summary>
        /// This method gets the depoist amount to be taken for the booking.
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SalonID"></param>
        /// <param name="ClientID"></param>
        /// <param name="PromoCode"></param>
        /// <returns></returns>
        public async Task<RENSANORDepositResponse> GetDepositAmountAsync(RENSANORTimeSlotsRequest Request, string SalonID, string ClientID, string PromoCode)
        {
            // Asks the backend how much deposit a planned booking needs, taking any promo code
            // into account.
            RENSANORDepositResponse DepositResponse = new RENSANORDepositResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    // Unlike MakeBookingAsync, the serialized request is passed through FormatJson
                    // before it is added.
                    string EncodedRequest = FormatJson(JsonConvert.SerializeObject(Request));
                    
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("SelectedOptions", EncodedRequest);
                    fields.Add("ClientID", ClientID);
                    fields.Add("SalonID", SalonID);
                    // The promo key is "PromoCode" here but "promocode" in MakeBookingAsync and
                    // MakePaymentAsync.
                    fields.Add("PromoCode", PromoCode);
                  
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("GetDepositAmount", formEncodedDictionary);

                    DepositResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        DepositResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORDepositResponse>(result));
                        // The amount comes only from the parsed body; no value is worked out in
                        // this method.
                        DepositResponse.IsSuccess = DepositResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    DepositResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                DepositResponse.IsSuccess = false;
                DepositResponse.Message = e.Message;
            }
            return DepositResponse;
        }

        /// <summary>
        /// This method books a booking for a user
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SalonID"></param>
        /// <param name="ClientID"></param>
        /// <param name="Message"></param>
        /// <param name="PromoCode"></param>
        /// <returns></returns>
        public async Task<RENSANORMakeBookingResponse> MakeBookingAsync(RENSANORMakeBookingRequest Request, string SalonID, string ClientID, string Message, string PromoCode)
        {
            // Places a booking without a payment; MakePaymentAsync returns the same response type
            // for the paid path.
            RENSANORMakeBookingResponse MakeBookingResponse = new RENSANORMakeBookingResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    // The booking request is serialized as-is, without the FormatJson step used
                    // for the deposit call.
                    fields.Add("SelectedOptions", JsonConvert.SerializeObject(Request));
                    fields.Add("ClientID", ClientID);
                    fields.Add("SalonID", SalonID);
                    // The caller's message is sent under the key "memo".
                    fields.Add("memo", Message);
                    fields.Add("promocode", PromoCode);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("MakeBooking", formEncodedDictionary);

                    MakeBookingResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        MakeBookingResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMakeBookingResponse>(result));
                        // A "success" Status is the only sign here that the booking was made.
                        MakeBookingResponse.IsSuccess = MakeBookingResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    MakeBookingResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                MakeBookingResponse.IsSuccess = false;
                MakeBookingResponse.Message = e.Message;
            }
            return MakeBookingResponse;
        }

        /// <summary>
        /// This method makes a booking for a user
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SalonID"></param>
        /// <param name="ClientID"></param>
        /// <param name="Message"></param>
        /// <param name="StripeTokenID"></param>
        /// <param name="NewCard"></param>
        /// <param name="CardID"></param>
        /// <param name="Amount"></param>
        /// <param name="PromoCode"></param>
        /// <returns></returns>
        public async Task<RENSANORMakeBookingResponse> MakePaymentAsync(RENSANORMakeBookingRequest Request, string SalonID, string ClientID, string Message, string StripeTokenID, bool NewCard, string CardID, string Amount, string PromoCode)
        {
            // Books and pays in one call, sending every field of MakeBookingAsync plus the payment
            // fields.
            RENSANORMakeBookingResponse MakeBookingResponse = new RENSANORMakeBookingResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("SelectedOptions", JsonConvert.SerializeObject(Request));
                    fields.Add("ClientID", ClientID);
                    fields.Add("SalonID", SalonID);
                    fields.Add("memo", Message);
                    // Both the token and the saved card identifier are sent whatever NewCard says,
                    // as in BuyAGiftCardAsync.
                    fields.Add("StripeTokenID", StripeTokenID);
                    // Sent as "True" or "False", the text bool.ToString produces.
                    fields.Add("NewCard", NewCard.ToString());
                    fields.Add("CardID", CardID);
                    // The amount is passed as the exact string given; no number formatting or
                    // rounding happens here.
                    fields.Add("Amount", Amount);
                    fields.Add("promocode", PromoCode);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("MakePayment", formEncodedDictionary);

                    MakeBookingResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        MakeBookingResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMakeBookingResponse>(result));
                        // On failure the payment outcome is known only through Status and Message.
                        MakeBookingResponse.IsSuccess = MakeBookingResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    MakeBookingResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                MakeBookingResponse.IsSuccess = false;
                MakeBookingResponse.Message = e.Message;
            }
            return MakeBookingResponse;
        }

        /// <summary>
        /// This method sends the rating given by the user to the backend.
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<RENSANORRateItResponse> RateItAsync(RENSANORRateItRequest Request)
        {
            // Sends one rating with optional feedback text for a client.
            RENSANORRateItResponse RateItResponse = new RENSANORRateItResponse();
            try
            {

                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("Tokenid", App.API_KEY);
                    fields.Add("ClientID", Request.ClientID);
                    fields.Add("Feedback", Request.Feedback);
                    // Rating is already a string on the request and is sent unchanged; its range
                    // is checked only by the backend, if at all.
                    fields.Add("Rating", Request.Rating);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("RateIt", formEncodedDictionary);

                    RateItResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        RateItResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORRateItResponse>(result));
                        // Success depends on Status, as in the other calls.
                        RateItResponse.IsSuccess = RateItResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    RateItResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                RateItResponse.IsSuccess = false;
                RateItResponse.Message = e.Message;
            }
            return RateItResponse;
        }

        /// <summary>
        /// This method removes a stripe card upon request.
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="CardID"></param>
        /// <param name="SalonID"></param>
        /// <returns></returns>
        public async Task<RENSANORDeleteStripeCardResponse> DeleteStripeCardAsync(string ClientID, string CardID, string SalonID)
        {
            // Sends the same three identifiers as DeleteCardAsync, in a different order, to the
            // lower-case "deleteStripeCard" endpoint.
            RENSANORDeleteStripeCardResponse DeleteStripCardResponse = new RENSANORDeleteStripeCardResponse();
            try
            {

                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("Clientid", ClientID);
                    fields.Add("cardID", CardID);
                    // SalonID is added last here, after the card identifier.
                    fields.Add("SalonID", SalonID);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("deleteStripeCard", formEncodedDictionary);

                    DeleteStripCardResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        DeleteStripCardResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORDeleteStripeCardResponse>(result));
                        // The parsed reply type differs from DeleteCardAsync even though the
                        // request carries the same data.
                        DeleteStripCardResponse.IsSuccess = DeleteStripCardResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    DeleteStripCardResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                DeleteStripCardResponse.IsSuccess = false;
                DeleteStripCardResponse.Message = e.Message;
            }
            return DeleteStripCardResponse;
        }

        /// <summary>
        /// This method gets the date for the last time the database was updated.
        /// </summary>
        /// <returns></returns>
        public async Task<RENSANORLastUpdateDateResponse> GetLastUpdatedDate()
        {

            // Fetches the backend's last update date so callers can compare it with what they
            // hold.
            RENSANORLastUpdateDateResponse LastUpdateDateResponse = new RENSANORLastUpdateDateResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    
                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // The endpoint name starts with a lower-case g.
                    HttpResponseMessage response = await httpClient.PostAsync("getLastUpdatedDate", formEncodedDictionary);

                    LastUpdateDateResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        LastUpdateDateResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORLastUpdateDateResponse>(result));
                        // The date text comes from the parsed body; this method does not compare
                        // or store it.
                        LastUpdateDateResponse.IsSuccess = LastUpdateDateResponse.Status.ToLower() == "success";
                    }
                }
                else
                {
                    LastUpdateDateResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                LastUpdateDateResponse.IsSuccess = false;
                LastUpdateDateResponse.Message = e.Message;
            }
            return LastUpdateDateResponse;
        }

        /// <summary>
        /// This method updates the user with his missing details and stripe cards.
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<RENSANORMissingDetailsResponse> SetMissingDetails(RENSANORMissingDetailsRequest Request)
        {
            // Sends missing account details for a client as one JSON payload.
            RENSANORMissingDetailsResponse MissingDetailsResponse = new RENSANORMissingDetailsResponse();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    // Uses the lower-case "data" key, like login and register.
                    fields.Add("data", JsonConvert.SerializeObject(Request));
                    

                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response = await httpClient.PostAsync("SetMissingDetails", formEncodedDictionary);

                    MissingDetailsResponse.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        MissingDetailsResponse = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORMissingDetailsResponse>(result));
                        // If Status is missing this throws, and the line below never runs.
                        MissingDetailsResponse.IsSuccess = MissingDetailsResponse.Status.ToLower() == "success";
                        // Copied from the request so the caller learns which user the reply
                        // belongs to; it is set whether Status said success or not, but not on an
                        // HTTP error or when the Status check throws. A null MissingDetails throws
                        // here and ends in the catch.
                        MissingDetailsResponse.UserId = Request.MissingDetails.Clientid;
                    }
                }
                else
                {
                    // Offline, UserId stays unset along with everything else.
                    MissingDetailsResponse.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                MissingDetailsResponse.IsSuccess = false;
                MissingDetailsResponse.Message = e.Message;
            }
            return MissingDetailsResponse;
        }

        /// <summary>
        /// This method gets the team members of a salon for a date, optionally for one service.
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public async Task<API_GG_Response> GetGGTM(API_GG_Request Request)
        {
            // Looks up team members for a salon on a date, and for one service when one is given.
            API_GG_Response gg_Response = new API_GG_Response();
            try
            {
                if (await CrossConnectivity.Current.IsRemoteReachable(GoogleRemoteUrl))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    fields.Add("TokenID", App.API_KEY);
                    fields.Add("SalonID", Request.SalonID);
                    // The date goes as the exact string on the request; its format is left to the
                    // caller.
                    fields.Add("SelectedDate", Request.SelectedDate);

                    // When HasServiceID is false the key is left out entirely rather than sent
                    // empty, so the backend returns members for all services that day.
                    if (Request.HasServiceID)
                    {
                        fields.Add("ServiceID", Request.ServiceID);
                    }

                    FormUrlEncodedContent formEncodedDictionary = new FormUrlEncodedContent(fields);
                    // Posts to GetTMByDateService whether or not a service was added.
                    HttpResponseMessage response = await httpClient.PostAsync("GetTMByDateService", formEncodedDictionary);

                    gg_Response.IsSuccess = response.IsSuccessStatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        gg_Response = await Task.Run(() => JsonConvert.DeserializeObject<API_GG_Response>(result));
                        // Same case-insensitive Status check as the other calls.
                        gg_Response.IsSuccess = gg_Response.Status.ToLower() == "success";
                    }
                }
                else
                {
                    gg_Response.NoInternet = true;
                }
            }

            catch (Exception e)
            {
                gg_Response.IsSuccess = false;
                gg_Response.Message = e.Message;
            }
            return gg_Response;
        }

        /// <summary>
        /// This method formats the serialized JSON before it is sent.
        /// </summary>
        /// <param name="toFormat"></param>
        /// <returns></returns>
        string FormatJson(string toFormat)
        {
            // Called only from GetDepositAmountAsync on the serialized slot request; its result
            // goes into the SelectedOptions field.
            string ModifiedString = toFormat.Replace('"', '"');
            ModifiedString = ModifiedString.Replace('"', '"');

            return ModifiedString;
        }
    }
}
