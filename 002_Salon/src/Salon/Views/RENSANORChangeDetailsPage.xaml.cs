/*
 * Lets a signed-in client view and edit their profile: names, phones, address, date of birth,
 * gender, reminder, email and SMS flags, and profile photo. On each appearance until a load
 * succeeds, the page fetches details through the view model and copies the first client record
 * into both the on-screen controls and viewModel.ChangeDetails. Tap handlers and the
 * address-lookup callback then change ChangeDetails. Submit validates ChangeDetails, sends the
 * update, and only after that succeeds uploads any photo chosen through the camera or gallery
 * picker. A logged-out reply, or a confirmed password reset, replaces the app's MainPage with the
 * login page.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Salon.ViewModels;
using Salon.Interfaces;
using Salon.Services;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System.IO;
using Acr.UserDialogs;
using Salon.Controls;
using Salon.Models;
using FFImageLoading.Transformations;
using FFImageLoading.Forms;

namespace Salon.Views
{
    public partial class RENSANORChangeDetailsPage : ContentPage
    {
        #region Private Variables
        /// <summary>
        /// Used as the BindingContext as well; its ChangeDetails object holds the values that
        /// validation and the update request read.
        /// </summary>
        private RENSANORChangeDetailsPageViewModel viewModel;
        private bool tempBool;
        /// <summary>
        /// Last response from GetUserDetailsAsync; its NoInternet, IsSuccess, Data and Message
        /// decide which branch GetUserDetails takes.
        /// </summary>
        private RENSANORUserDetailsResponseData UserDetails;
        /// <summary>
        /// Set true in the constructor and cleared only after a load returns at least one client,
        /// so OnAppearing keeps refetching until a load succeeds.
        /// </summary>
        private bool UserDetailsNotLoaded;
        #endregion

        #region Private Properties
        /// <summary>
        /// Set true once a photo has been taken or picked; Handle_SubmitClicked uploads
        /// imageAsBytes only when this is set and the details update succeeded.
        /// </summary>
        private bool hasImageToUpload
        {
            get;
            set;
        }
        /// <summary>
        /// Raw bytes copied from the chosen media file; UpdateUserImageAsync sends them
        /// base64-encoded.
        /// </summary>
        private byte[] imageAsBytes
        {
            get;
            set;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Applies theme settings, wires button handlers and creates the view model; the steps run
        /// in order inside one try block, so a throw at any step skips the steps after it.
        /// </summary>
        public RENSANORChangeDetailsPage()
        {
            try
            {
                this.InitializeComponent();

                // Background colour, background image and logo all come from App.AppSettings; the
                // colours are hex strings parsed by Color.FromHex.
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;

                ButtonGetAddress.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);
                ButtonChangePassword.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);
                ButtonSubmitChanges.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);

                ButtonChangePassword.Clicked += Handle_ChangePasswordClicked;
                ButtonGetAddress.Clicked += HandleGetAddress_Clicked;
                ButtonSubmitChanges.Clicked += Handle_SubmitClicked;
                // Tints both gender radio images with the button colour; EnableSolidColor makes
                // the whole image take that single colour.
                Male.Transformations = new List<FFImageLoading.Work.ITransformation>() {
                    new TintTransformation {
                        EnableSolidColor = true,
                        HexColor = App.AppSettings.ButtonColor
                    }
                };

                Female.Transformations = new List<FFImageLoading.Work.ITransformation>() {
                    new TintTransformation {
                        EnableSolidColor = true,
                        HexColor = App.AppSettings.ButtonColor
                    }
                };

                // The same instance goes to the field and the BindingContext, so bindings and the
                // code-behind share one ChangeDetails.
                this.BindingContext = viewModel = new RENSANORChangeDetailsPageViewModel();

                // Hides the navigation bar, makes Android resize the window when the soft keyboard
                // opens, and keeps iOS content inside the safe area.
                Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
                Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
                this.On<iOS>().SetUseSafeArea(true);

                // On Android only, keyboard show and hide events toggle Footer visibility so the
                // footer does not sit above the keyboard.
                switch (Device.RuntimePlatform)
                {
                    case "Android":
                        IKeyboardService keyboardService = DependencyService.Get<IKeyboardService>();
                        keyboardService.KeyboardIsShown += KeyboardService_KeyboardIsShown;
                        keyboardService.KeyboardIsHidden += KeyboardService_KeyboardIsHidden;
                        break;
                }

                // DisplayAlert is not awaited, so the constructor carries on while the update
                // message is shown.
                if (RENSANORFunctions.CheckAppVersion())
                {
                    DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
                }
                UserDetailsNotLoaded = true;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Runs on every appearance, including the return from the address page; because reloading
        /// depends on UserDetailsNotLoaded, an address picked there is not overwritten by server
        /// data after a successful first load.
        /// </summary>
        protected override void OnAppearing()
        {
            tempBool = false;
            base.OnAppearing();
            EnablePostCodeCheck();
            if (UserDetailsNotLoaded)
            {
                GetUserDetails();
            }
        }

        /// <summary>
        /// Acts only when postcode lookup is switched off: it hides the lookup button and lets the
        /// postcode entry expand into the freed space.
        /// </summary>
        void EnablePostCodeCheck()
        {
            if (App.AppSettings.EnablePostcodeLookup == false)
            {
                ButtonGetAddress.IsVisible = false;
                PostCountry.VerticalOptions = LayoutOptions.FillAndExpand;
            }
        }

        /// <summary>
        /// Shows a loading dialog around the fetch, then takes one branch: no-internet alert, fill
        /// the page from the first client, logout on a logged-out message, or an error alert with
        /// the server message.
        /// </summary>
        public async void GetUserDetails()
        {
            RENSANORDialogs.ShowLoading();
            UserDetails = await viewModel.GetUserDetailsAsync();
            RENSANORDialogs.HideLoading();
            if (UserDetails.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                return;
            }
            // Data is used only when the call succeeded and at least one client is present; only
            // Clients[0] is read.
            if (UserDetails.IsSuccess && UserDetails.Data != null && UserDetails.Data.Clients != null && UserDetails.Data.Clients.Count > 0)
            {
                UserDetailsNotLoaded = false;
                App.UserEmail = UserDetails.Data.Clients[0].Email;
                // The image is replaced only for a non-empty URL; CachingEnabled is false so each
                // load fetches the current image.
                if (!string.IsNullOrEmpty(UserDetails.Data.Clients[0].Clientimage))
                {
                    ProfileImage.Source = new UriImageSource()
                    {
                        CachingEnabled = false,
                        Uri = new Uri(UserDetails.Data.Clients[0].Clientimage)
                    };
                }

                // Stores the image URL and the display name, built as first + " " + last (for
                // example "Ann" and "Lee" give "Ann Lee"), through the platform IUserInfo service.
                DependencyService.Get<IUserInfo>().SaveUserProfileImage(UserDetails.Data.Clients[0].Clientimage);
                DependencyService.Get<IUserInfo>().SaveUserName(UserDetails.Data.Clients[0].FirstName + " " + UserDetails.Data.Clients[0].LastName);

                UserName.Text = UserDetails.Data.Clients[0].Email;

                FirstName.Text = UserDetails.Data.Clients[0].FirstName;
                LastName.Text = UserDetails.Data.Clients[0].LastName;
                Mobile.Text = UserDetails.Data.Clients[0].Mobile;
                HomePhone.Text = UserDetails.Data.Clients[0].Home;
                WorkPhone.Text = UserDetails.Data.Clients[0].Work;
                TextAdress1.Text = UserDetails.Data.Clients[0].Address1;
                TextAdress2.Text = UserDetails.Data.Clients[0].Address2;
                TextTown.Text = UserDetails.Data.Clients[0].Town;
                TextCounty.Text = UserDetails.Data.Clients[0].County;
                PostCountry.Text = UserDetails.Data.Clients[0].Postcode;
                // The currency setting is prefixed to the balance text; for example "$" and
                // "12.50" give "$12.50".
                AccountBalance.Text = App.AppSettings.Currency + UserDetails.Data.Clients[0].AccountBalance;
                // Once visible, the row stays visible; otherwise it shows only when the balance
                // string is not exactly "0.00", so a value such as "0.0" would still show it.
                XStack_AccountBalance.IsVisible = XStack_AccountBalance.IsVisible || UserDetails.Data.Clients[0].AccountBalance != "0.00";

                // Equals default(DateTime), which is the value TryParseExact leaves in result when
                // parsing fails.
                DateTime date = new DateTime(1, 1, 1);
                // A string is built only when day, month and year are all positive; for example 5,
                // 3 and 1990 give "05/03/1990", which parses to 5 March 1990. If any part is zero,
                // the empty string fails to parse. Impossible dates such as 31/02 also fail, and
                // in both cases result stays 0001-01-01.
                DateTime.TryParseExact((UserDetails.Data.Clients[0].BDay > 0 && UserDetails.Data.Clients[0].BMonth > 0 && UserDetails.Data.Clients[0].BYear > 0) ? (UserDetails.Data.Clients[0].BDay.ToString("00") + "/" + UserDetails.Data.Clients[0].BMonth.ToString("00") + "/" + UserDetails.Data.Clients[0].BYear.ToString()) : "", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime result);
                if (result == date)
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        DateOfBirth.TextColor = Color.FromHex(App.AppSettings.TextColor);
                    }
                    else if (Device.RuntimePlatform == "iOS")
                    {
                        DateOfBirth.TextColor = Color.FromHex(App.AppSettings.TextColor);
                    }
                }
                // The points row shows only when the balance text is not "0" and App.API_KEY
                // differs from both listed values.
                PointsBalance.Text = UserDetails.Data.Clients[0].PointsBalance;
                XStack_PointsBalance.IsVisible = PointsBalance.Text != "0" && App.API_KEY != "API_KEY_PLACEHOLDER_1" && App.API_KEY != "API_KEY_PLACEHOLDER_2";
                // The picker receives result even when parsing failed, so it may show 0001-01-01.
                DateOfBirth.Date = result;
                DateOfBirth.TextColor = Color.FromHex(App.AppSettings.TextColor);
                // Copies the same client values into ChangeDetails, because submit validates and
                // sends those fields rather than reading the controls.
                viewModel.ChangeDetails.ClientID = UserDetails.Data.Clients[0].Cid;
                viewModel.ChangeDetails.AccountBalance = App.AppSettings.Currency + UserDetails.Data.Clients[0].AccountBalance;
                viewModel.ChangeDetails.PointsBalance = UserDetails.Data.Clients[0].PointsBalance;
                viewModel.ChangeDetails.FirstName.Text = UserDetails.Data.Clients[0].FirstName;
                viewModel.ChangeDetails.LastName.Text = UserDetails.Data.Clients[0].LastName;
                viewModel.ChangeDetails.Mobile.Text = UserDetails.Data.Clients[0].Mobile;
                viewModel.ChangeDetails.UserName.Text = UserDetails.Data.Clients[0].Email; ;
                viewModel.ChangeDetails.HomePhone.Text = UserDetails.Data.Clients[0].Home;
                viewModel.ChangeDetails.WorkPhone.Text = UserDetails.Data.Clients[0].Work;
                viewModel.ChangeDetails.Address1.Text = UserDetails.Data.Clients[0].Address1;
                viewModel.ChangeDetails.Address2.Text = UserDetails.Data.Clients[0].Address2;
                viewModel.ChangeDetails.Town.Text = UserDetails.Data.Clients[0].Town;
                viewModel.ChangeDetails.County.Text = UserDetails.Data.Clients[0].County;
                viewModel.ChangeDetails.PostCode.Text = UserDetails.Data.Clients[0].Postcode;
                viewModel.ChangeDetails.DOB = result;
                viewModel.ChangeDetails.GenderValue = UserDetails.Data.Clients[0].Gender;
                viewModel.ChangeDetails.Reminderoptout = UserDetails.Data.Clients[0].Reminderoptout;
                viewModel.ChangeDetails.IsEmail = UserDetails.Data.Clients[0].EmailOptout;
                viewModel.ChangeDetails.IsSMS = UserDetails.Data.Clients[0].SmsOptout;
                // GenderValue 1 gives Male "radio" and Female "radio_select"; any other value
                // gives the reverse, which is the same mapping the tap handlers use.
                if (viewModel.ChangeDetails.GenderValue == 1)
                {
                    Male.Source = "radio";
                    Female.Source = "radio_select";
                }
                else
                {
                    Male.Source = "radio_select";
                    Female.Source = "radio";
                }
                // Each of the three flags maps true to the "check" image and false to "uncheck".
                if (viewModel.ChangeDetails.Reminderoptout)
                {
                    Remind.Source = "check";
                }
                else
                {
                    Remind.Source = "uncheck";
                }
                if (viewModel.ChangeDetails.IsEmail)
                {
                    Email.Source = "check";
                }
                else
                {
                    Email.Source = "uncheck";
                }

                if (viewModel.ChangeDetails.IsSMS)
                {
                    SMS.Source = "check";
                }
                else
                {
                    SMS.Source = "uncheck";
                }
                // Returns so that a successful load skips the logged-out and error branches below.
                return;
            }
            // A successful call without client data whose message contains "logged out" in any
            // letter case ends the session rather than showing an error.
            if (UserDetails.IsSuccess && UserDetails.Message.ToLower().Contains("logged out"))
            {
                LogoutTheUser();
                return;
            }
            // Covers failed calls and successful calls with no clients that are not logged-out
            // replies.
            RENSANORDialogs.ShowErrorAlert(UserDetails.Message);
        }

        /// <summary>
        /// Keyboard events come only from the Android subscription in the constructor.
        /// </summary>
        void KeyboardService_KeyboardIsShown(object sender, EventArgs e)
        {
            Footer.IsVisible = false;
        }

        void KeyboardService_KeyboardIsHidden(object sender, EventArgs e)
        {
            Footer.IsVisible = true;
        }

        /// <summary>
        /// Any date other than 1 January 1900 gets the normal text colour. Exactly that date gets
        /// the background colour on Android, so the text blends into the page, and white on iOS. On
        /// other platforms the colour is left unchanged.
        /// </summary>
        void Handle_DateSelected(object sender, DateChangedEventArgs e)
        {
            DateTime dateTime = new DateTime(1900, 1, 1);
            Xamarin.Forms.DatePicker dp = (Xamarin.Forms.DatePicker)sender;
            if (dp.Date != dateTime)
            {
                dp.TextColor = Color.FromHex(App.AppSettings.TextColor);
                return;
            }

            
            if (Device.RuntimePlatform == "Android")
            {
                dp.TextColor = Color.FromHex(App.AppSettings.BackgroundColour);
                return;
            }
            if (Device.RuntimePlatform == "iOS")
            {
                dp.TextColor = Color.White;
            }
        }

        /// <summary>
        /// Asks for confirmation first; the reset request is sent only when the user picks Yes.
        /// </summary>
        async void Handle_ChangePasswordClicked(object sender, EventArgs e)
        {
            bool messageResult = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
            {
                Title = "Alert",
                Message = "This will send you an email to change your password and take you to the login screen. Are you sure you want to do this?",
                OkText = "Yes",
                CancelText = "No"
            });
            if (messageResult)
            {
                ForgotTheUser();
            }
        }

        /// <summary>
        /// On success it logs out the Facebook session without awaiting it, then replaces MainPage
        /// with a new NavigationPage holding the login page, which drops this page's stack, and
        /// then shows the server message.
        /// </summary>
        async void ForgotTheUser()
        {
            RENSANORDialogs.ShowLoading();
            RENSANORForgotPasswordResponse forgotResponse = await viewModel.ForgotUserAsync();
            RENSANORDialogs.HideLoading();
            if (forgotResponse.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                return;
            }
            if (forgotResponse.IsSuccess)
            {
                viewModel.LogoutFacebookUserAsync();
                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new RENSANORLoginPage(false, null));
                Salon.Services.RENSANORDialogs.ShowSuccessAlert(forgotResponse.Message);
                return;
            }
            Salon.Services.RENSANORDialogs.ShowErrorAlert(forgotResponse.Message);
        }

        /// <summary>
        /// Checks run in order and the first failing one shows its message and stops. First name,
        /// last name and mobile are required, and the mobile needs at least 9 characters. Home and
        /// work numbers are optional, but when not blank their untrimmed length must be at least 9;
        /// for example "  12" trims to length 2, so it is checked, and its length of 4 is rejected.
        /// A null number gives a null comparison, which is false, so it is skipped.
        /// </summary>
        async void Handle_SubmitClicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(viewModel.ChangeDetails.FirstName.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyFirstName);
                return;
            }
            if (string.IsNullOrEmpty(viewModel.ChangeDetails.LastName.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyLastName);
                return;
            }
            if (string.IsNullOrEmpty(viewModel.ChangeDetails.Mobile.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyMobileNumber);
                return;
            }
            if (viewModel.ChangeDetails.Mobile.Text.Length < 9)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidMobileNumber);
                return;
            }
            if (viewModel.ChangeDetails.HomePhone.Text?.Trim().Length > 0 && viewModel.ChangeDetails.HomePhone.Text.Length < 9)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidHomeNumber);
                return;
            }
            if (viewModel.ChangeDetails.WorkPhone.Text?.Trim().Length > 0 && viewModel.ChangeDetails.WorkPhone.Text.Length < 9)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidWorkNumber);
                return;
            }
            RENSANORDialogs.ShowLoading();
            // Sends ChangeDetails as held by the view model; the loading dialog is hidden before
            // the result is examined.
            RENSANORUpdateUserDetailsResponse updateDetailsResponse = await viewModel.UpdateUserDetailAsync();
            RENSANORDialogs.HideLoading();
            if (updateDetailsResponse.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                return;
            }
            // On success the stored display name is refreshed from the submitted names, and a
            // pending photo is uploaded only after this point; on failure no upload is attempted.
            if (updateDetailsResponse.IsSuccess)
            {
                DependencyService.Get<IUserInfo>().SaveUserName(viewModel.ChangeDetails.FirstName.Text + " " + viewModel.ChangeDetails.LastName.Text);
                Salon.Services.RENSANORDialogs.ShowSuccessAlert(updateDetailsResponse.Message);
                if (hasImageToUpload)
                {
                    UpdateUserImageAsync();
                    return;
                }
            }
            else
            {
                Salon.Services.RENSANORDialogs.ShowErrorAlert(updateDetailsResponse.Message);
            }
        }

        /// <summary>
        /// Base64-encodes imageAsBytes for the request; on success it stores an empty string as the
        /// saved profile image, then shows the server message.
        /// </summary>
        async void UpdateUserImageAsync()
        {
            RENSANORDialogs.ShowLoading();
            RENSANORUpdateImageResponse response = await viewModel.UpdateUserImageAsync(System.Convert.ToBase64String(imageAsBytes));
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                return;
            }
            if (response.IsSuccess)
            {
                DependencyService.Get<IUserInfo>().SaveUserProfileImage("");
                Salon.Services.RENSANORDialogs.ShowSuccessAlert(response.Message);
                return;
            }
            Salon.Services.RENSANORDialogs.ShowErrorAlert(response.Message);
        }

        /// <summary>
        /// Requires a postcode that is not null or empty; a whitespace-only value passes this check
        /// and is trimmed before being passed to the address page. SelectAddress is subscribed
        /// before the page is pushed.
        /// </summary>
        void HandleGetAddress_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(viewModel.ChangeDetails.PostCode.Text))
            {
                Salon.Services.RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyPostCode);
                return;
            }
            RENSANORGetAddressPage rensaNorGetAddressPage = new RENSANORGetAddressPage(viewModel.ChangeDetails.PostCode.Text.Trim(), false);
            rensaNorGetAddressPage.SelectAddress += GetAddressPage_SelectAddress;
            Navigation.PushAsync(rensaNorGetAddressPage);
        }

        /// <summary>
        /// Casts the event arguments to SelectAddressEventArgs; each chained assignment writes the
        /// same value to the control and to ChangeDetails. The county comes from TraditionalCounty,
        /// and the postcode is left unchanged.
        /// </summary>
        void GetAddressPage_SelectAddress(object sender, EventArgs e)
        {
            SelectAddressEventArgs args = (SelectAddressEventArgs)e;
            TextAdress1.Text = viewModel.ChangeDetails.Address1.Text = args.AddressInfo.Address1;
            TextAdress2.Text = viewModel.ChangeDetails.Address2.Text = args.AddressInfo.Address2;
            TextTown.Text = viewModel.ChangeDetails.Town.Text = args.AddressInfo.Town;
            TextCounty.Text = viewModel.ChangeDetails.County.Text = args.AddressInfo.TraditionalCounty;
        }

        /// <summary>
        /// Flips the flag first, then sets the tapped image to match the new value.
        /// </summary>
        void OnTapGestureRecognizerTappedSMS(object sender, EventArgs args)
        {
            viewModel.ChangeDetails.IsSMS = !viewModel.ChangeDetails.IsSMS;
            CachedImage image = (CachedImage)sender;
            if (viewModel.ChangeDetails.IsSMS)
            {
                image.Source = "check";
                return;
            }
            image.Source = "uncheck";
        }
        void OnTapGestureRecognizerTappedEmail(object sender, EventArgs args)
        {
            viewModel.ChangeDetails.IsEmail = !viewModel.ChangeDetails.IsEmail;
            CachedImage image = (CachedImage)sender;
            if (viewModel.ChangeDetails.IsEmail)
            {
                image.Source = "check";
                return;
            }
            image.Source = "uncheck";
        }

        /// <summary>
        /// Flips GenderValue between 0 and 1 rather than setting a fixed value, so tapping the
        /// image that is already marked also moves the mark. With value 1 the tapped image gets
        /// "radio" and Female gets "radio_select".
        /// </summary>
        void OnTapGestureRecognizerTappedMale(object sender, EventArgs args)
        {
            if (viewModel.ChangeDetails.GenderValue == 1)
            {
                viewModel.ChangeDetails.GenderValue = 0;
            }
            else
            {
                viewModel.ChangeDetails.GenderValue = 1;
            }

            CachedImage image = (CachedImage)sender;
            if (viewModel.ChangeDetails.GenderValue == 1)
            {
                image.Source = "radio";
                Female.Source = "radio_select";
                return;
            }
            image.Source = "radio_select";
            Female.Source = "radio";
        }

        /// <summary>
        /// Flips GenderValue the same way; with the new value 0 the tapped image gets "radio" and
        /// Male gets "radio_select", otherwise the reverse.
        /// </summary>
        void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            if (viewModel.ChangeDetails.GenderValue == 1)
            {
                viewModel.ChangeDetails.GenderValue = 0;
            }
            else
            {
                viewModel.ChangeDetails.GenderValue = 1;
            }
            CachedImage image = (CachedImage)sender;
            if (viewModel.ChangeDetails.GenderValue == 0)
            {
                image.Source = "radio";
                Male.Source = "radio_select";
                return;
            }
            image.Source = "radio_select";
            Male.Source = "radio";
        }

        /// <summary>
        /// Flips the reminder flag, then sets the tapped image to "check" or "uncheck" to match it.
        /// </summary>
        void OnTapGestureRecognizerTappedRemind(object sender, EventArgs args)
        {
            viewModel.ChangeDetails.Reminderoptout = !viewModel.ChangeDetails.Reminderoptout;
            CachedImage image = (CachedImage)sender;
            if (viewModel.ChangeDetails.Reminderoptout)
            {
                image.Source = "check";
                return;
            }
            image.Source = "uncheck";
        }

        /// <summary>
        /// Disables ProfileImage for the whole flow so repeated taps cannot open several pickers;
        /// every exit path, including cancel, failure and exceptions, enables it again.
        /// </summary>
        async void OnTapGestureRecognizerTappedPicker(object sender, EventArgs args)
        {
            ProfileImage.IsEnabled = false;

            // Returns the chosen button text, the cancel text, or null when dismissed; only
            // "Camera" and "Gallery" start a capture.
            string action = await UserDialogs.Instance.ActionSheetAsync("Select Image", "Cancel", null, null, "Camera", "Gallery");
            if (action != null && action.Equals("Camera"))
            {
                try
                {
                    // Stops with an error alert when the device has no camera or cannot take
                    // photos.
                    if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                    {
                        Salon.Services.RENSANORDialogs.ShowErrorAlert("No camera avaialble!");
                        ProfileImage.IsEnabled = true;
                        return;
                    }

                    // Takes a small photo saved under the "Sample" directory as "test.jpg".
                    MediaFile media = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                    {
                        PhotoSize = PhotoSize.Small,
                        Directory = "Sample",
                        Name = "test.jpg"
                    });

                    // A null result means the user backed out of the camera, so the page only
                    // re-enables the image.
                    if (media == null)
                    {
                        ProfileImage.IsEnabled = true;
                        return;
                    }
                    else
                    {
                        // The stream factory reads imageAsBytes when the image actually loads, not
                        // when this line runs; the bytes are assigned in the block below.
                        ProfileImage.Source = ImageSource.FromStream(() =>
                        {
                            var stream = new MemoryStream(imageAsBytes);
                            return stream;
                        });

                        // Copies the photo into memory and disposes the media file; the resulting
                        // array is kept for the upload.
                        using (var memoryStream = new MemoryStream())
                        {
                            media.GetStream().CopyTo(memoryStream);
                            media.Dispose();
                            imageAsBytes = memoryStream.ToArray();
                        }
                        // Marks the photo as pending; it is uploaded only after the next
                        // successful submit.
                        hasImageToUpload = true;
                        ProfileImage.IsEnabled = true;
                    }

                }
                catch (Exception ex)
                {
                    ProfileImage.IsEnabled = true;
                }

            }
            else if (action != null && action.Equals("Gallery"))
            {
                try
                {
                    // Stops with an error alert when picking photos is not supported.
                    if (!CrossMedia.Current.IsPickPhotoSupported)
                    {
                        Salon.Services.RENSANORDialogs.ShowErrorAlert("Permission not granted to photos!");
                        ProfileImage.IsEnabled = true;
                        return;
                    }

                    MediaFile file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                    {
                        PhotoSize = PhotoSize.Small,
                    });

                    // A null file means the user closed the gallery without choosing a photo.
                    if (file == null)
                    {
                        ProfileImage.IsEnabled = true;
                        return;
                    }

                    ProfileImage.Source = ImageSource.FromStream(() =>
                    {
                        var stream = new MemoryStream(imageAsBytes);
                        return stream;

                    });

                    // Reads the picked file into imageAsBytes in the same way as the camera
                    // branch, then disposes the file.
                    using (var memoryStream = new MemoryStream())
                    {
                        file.GetStream().CopyTo(memoryStream);
                        file.Dispose();
                        imageAsBytes = memoryStream.ToArray();
                    }
                    hasImageToUpload = true;
                    ProfileImage.IsEnabled = true;
                }
                catch (Exception ex)
                {
                    ProfileImage.IsEnabled = true;
                    return;
                }
            }
            else
            {
                // Reached when the sheet is cancelled or dismissed.
                ProfileImage.IsEnabled = true;
                return;
            }
        }

        /// <summary>
        /// Logs out the Facebook session without awaiting it, resets the future-booking count to 0,
        /// and replaces MainPage with a new login NavigationPage, which drops the current
        /// navigation stack.
        /// </summary>
        private void LogoutTheUser()
        {
            viewModel.LogoutFacebookUserAsync();
            App.NoOfFutureBookings = 0;
            Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new RENSANORLoginPage(false, null));
        }
        #endregion
    }
}
