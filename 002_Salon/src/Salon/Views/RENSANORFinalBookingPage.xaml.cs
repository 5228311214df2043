/*
 * Shows the final summary of a salon booking and lets the client either book directly or go to
 * checkout to pay a deposit or the full amount. The constructor wires the buttons, builds the list
 * of chosen services from the view model and starts GetDepositAmountAsync. That method fetches the
 * amounts, optionally with a promo code, and decides which of the three action stacks to show. The
 * values it stores in viewModel.FinalBooking (AmountInfo, Total, Amount) are read later by the
 * click handlers. Every action handler first passes through HasPhoneNo, which may save a mobile
 * number for the client before going on.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Salon.Controls;
using Salon.ViewModels;
using Salon.Models;
using Salon.Interfaces;
using Salon.Services;

using Xamarin.Forms;
using FFImageLoading.Forms;

namespace Salon.Views
{
    public partial class RENSANORFinalBookingPage : ContentPage
    {
        //Global reference for ViewModel
        RENSANORFinalBookingPageViewModel viewModel;

        /// <summary>
        /// The selected appointment and date format are handed straight to the view model, which
        /// the rest of the page reads through viewModel.FinalBooking.
        /// </summary>
        public RENSANORFinalBookingPage(RENSANORDateBooking SelectedAppointment, string DateTimeFormat)
        {
            // Any exception raised while setting up the page is shown as an error alert, and the
            // page is still returned to the caller.
            try
            {
                // Must run first, because every named element used below (MainBG, Header, buttons,
                // frames) is created by it.
                InitializeComponent();

                //Set Background Colour and Image
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour); 
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                //Set Header Image
                Header.LogoURL = App.AppSettings.LogoImage;

                // The handlers only read viewModel when clicked, so subscribing them before the
                // view model exists is fine.
                ButtonPayInFull.Clicked += Handle_PayInFullClicked;
                ButtonPayDeposit.Clicked += Handle_PayDepositClicked;
                ButtonMakeBooking.Clicked += Handle_MakeBookingClicked;
                ButtonPromo.Clicked += Handle_ApplyPromoClicked;

                //Instanting ViewModel
                this.BindingContext = viewModel = new RENSANORFinalBookingPageViewModel(SelectedAppointment, DateTimeFormat);

                // The page draws its own header, so the navigation bar is hidden.
                NavigationPage.SetHasNavigationBar(this, false);

                // iOS-specific code... 
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
                // This sets the resize mode on the whole Application, not on this page, so it
                // stays in force for every page shown afterwards.
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>(), Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);


                // Keyboard show and hide events are subscribed only on Android; other platforms
                // keep the footer visible at all times.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        // If no IKeyboardService is registered, the next line throws and the
                        // exception is caught by the surrounding try.
                        var KbService = DependencyService.Get<IKeyboardService>();
                        KbService.KeyboardIsShown += KeyboardService_KeyboardIsShown;
                        KbService.KeyboardIsHidden += KeyboardService_KeyboardIsHidden;
                        break;
                }

                // SetFinalBookingListChild reads viewModel.FinalBooking, so it has to run after
                // the view model is assigned.
                MainItemContainer.Children.Add(SetFinalBookingListChild());

                // When the API key equals this literal, the promo entry area is hidden and no
                // promo can be applied.
                if (App.API_KEY == "YOUR_API_KEY") 
                {
                    PromoFrame.IsVisible = false;
                }

                //Retrieving Deosit Amount
                GetDepositAmountAsync();
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// Hides the footer while the keyboard is open, so the resized layout has room for the
        /// entries.
        /// </summary>
        void KeyboardService_KeyboardIsShown(object sender, EventArgs e)
        {
            Footer.IsVisible = false;

        }
        /// <summary>
        /// Brings the footer back once the keyboard closes.
        /// </summary>
        void KeyboardService_KeyboardIsHidden(object sender, EventArgs e)
        {
            Footer.IsVisible = true;
        }


        /// <summary>
        /// This is async void, so callers cannot await it, and an exception thrown after the first
        /// await is not caught by the constructor's try block. An empty PromoCode asks for amounts
        /// with no code; a non-empty one tries to apply that code.
        /// </summary>
        public async void GetDepositAmountAsync(string PromoCode = "")
        {
            // Everything that depends on the result is hidden first, so nothing from an earlier
            // call stays on screen while a new request runs or after it fails.
            StackAppliedPromo.IsVisible = false;
            LabelAppliedPromoCode.Text = "";
            FrameDepositRequired.IsVisible = false;
            StackMakeBooking.IsVisible = false;
            StackPayDeposit.IsVisible = false;
            StackPayInFull.IsVisible = false;

            RENSANORDialogs.ShowLoading();

            // The loading dialog stays up only for the length of this request.
            var ReturnedData = await viewModel.GetDepositAmountAsync(PromoCode);
            RENSANORDialogs.HideLoading();


            // With no connection, the method returns with all payment stacks still hidden, so none
            // of the three actions can be used.
            if (ReturnedData.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                return;
            }


            // A success flag with null Data is handled as a failure and shows the returned
            // message.
            if (ReturnedData.IsSuccess && ReturnedData.Data != null)
            {
                viewModel.FinalBooking.AmountInfo = ReturnedData.Data;
                // Total is reset to SubTotal on each call, so repeated calls (apply, then remove
                // promo) never subtract a discount twice. For example, SubTotal 50 and
                // AutoDiscount 10 give Total 40 and Amount = Currency + "40.00".
                viewModel.FinalBooking.Total = viewModel.SubTotal;
                viewModel.FinalBooking.Amount = App.AppSettings.Currency + viewModel.FinalBooking.Total.ToString("F");
                LabelAmount.Text = viewModel.FinalBooking.Amount;

                // Clears the promo entry once the server has answered successfully.
                LabelPromoCode.Text = "";

                // The alerts appear only when a code was typed: no discount means the code is
                // invalid, a positive discount means it worked. An empty code shows no alert even
                // when a discount comes back.
                if (PromoCode.Length > 0 && ReturnedData.Data.AutoDiscount <= 0.0)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgInvalidPromo);
                }else if (PromoCode.Length > 0 && ReturnedData.Data.AutoDiscount > 0.0)
                {                    
                    RENSANORDialogs.ShowSuccessAlert(RENSANORConstants.kMsgAppliedPromo);
                }




                // A discount can come back without any code, and it is still shown as applied.
                if (ReturnedData.Data.AutoDiscount > 0.0)
                {
                    StackAppliedPromo.IsVisible = true;
                    LabelAppliedPromoCode.Text = ReturnedData.Data.Discountdescription;
                    LabelAppliedPromoAmount.Text = "-" + App.AppSettings.Currency + ReturnedData.Data.AutoDiscount.ToString("F");

                    // When FullAmount is zero or less, the total is forced to 0 instead of
                    // subtracting the discount.
                    if (ReturnedData.Data.FullAmount > 0.0)
                    {
                        viewModel.FinalBooking.Total -= ReturnedData.Data.AutoDiscount;
                        viewModel.FinalBooking.Amount = App.AppSettings.Currency + viewModel.FinalBooking.Total.ToString("F");

                        LabelAmount.Text = viewModel.FinalBooking.Amount;
                    }
                    else
                    {                        
                        viewModel.FinalBooking.Total = 0.0;
                        viewModel.FinalBooking.Amount = App.AppSettings.Currency + viewModel.FinalBooking.Total.ToString("F");
                        
                        LabelAmount.Text = viewModel.FinalBooking.Amount;
                    }
                }

                // Make Booking appears when there is no deposit or no full amount. With deposit 0
                // and full 30, the client sees Make Booking and Pay In Full. With deposit 10 and
                // full 30, only the two pay buttons show. With deposit 10 and full 0, Make Booking
                // and Pay Deposit show.
                if (ReturnedData.Data.DepositAmount <= 0.0 || ReturnedData.Data.FullAmount <= 0.0)
                {
                    StackMakeBooking.IsVisible = true;
                }

                if (ReturnedData.Data.DepositAmount > 0.0)
                {
                    StackPayDeposit.IsVisible = true;
                    FrameDepositRequired.IsVisible = true;

                    LabelDepositAmount.Text = App.AppSettings.Currency + ReturnedData.Data.DepositAmount.ToString("F");
                    // The button caption reuses the deposit label text, so the currency prefix and
                    // two decimals match what the frame shows.
                    ButtonPayDeposit.Text = viewModel.FinalBooking.PayDeposit + " (" + LabelDepositAmount.Text + ")";
                }

                if (ReturnedData.Data.FullAmount > 0.0)
                {
                    StackPayInFull.IsVisible = true;
                    // The caption shows FullAmount from the server, which can differ from the
                    // Total shown in LabelAmount.
                    ButtonPayInFull.Text = viewModel.FinalBooking.PayInFullCaption + " (" + App.AppSettings.Currency + ReturnedData.Data.FullAmount.ToString("F") + ")";
                }

                //Show Phone number field if empty for client
                if (await viewModel.GetClientDetails())
                {
                    // The phone entry is revealed only when client details load and the stored
                    // mobile is empty. HasPhoneNo then requires that entry before any booking or
                    // payment.
                    if (String.IsNullOrEmpty(viewModel.user.Mobile))
                    {
                        PhoneNoFrm.IsVisible = true;
                    }
                }
            }
            else
            {
                // Any failure other than no internet shows the server message, and all action
                // stacks stay hidden.
                RENSANORDialogs.ShowErrorAlert(ReturnedData.Message);
            }
        }

        //For Dynamic prototype
        public StackLayout SetFinalBookingListChild()
        {
            // These colour keys must exist in the application resources, or the lookup fails and
            // the constructor's catch shows the error.
            Color WhiteColor = (Color)Application.Current.Resources["WhiteColor"];
            Color BlackColor = (Color)Application.Current.Resources["BlackColor"];


            // Outer container: a header row with the formatted date, then one block for each
            // booking option.
            var itemStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = WhiteColor,
                Margin = new Thickness(15, 5),
                Spacing = 0
            };

            // One row is built for each entry of BookingOptions, in collection order.
            var SelectedBookings = viewModel.FinalBooking.SelectedAppointment.BookingOptions;


            Color LineColor = (Color)Application.Current.Resources["LineColor"];

            // The coloured header band holds the formatted booking date in white text.
            var FormattedDateContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = LineColor,
                HeightRequest = 40,
                Padding = new Thickness(10, 0, 10, 0)
            };

            var lblFormattedWeekday = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Text = viewModel.FinalBooking.SelectedAppointment.BookingFormattedDate,
                TextColor = WhiteColor,
                FontSize = 15
            };
            FormattedDateContainer.Children.Add(lblFormattedWeekday);

            itemStackLayout.Children.Add(FormattedDateContainer);

            
            // An empty BookingOptions collection produces only the date header.
            for (var i = 0; i < SelectedBookings.Count; i++)
            {

                DateTime ParsedStart;
                // Start and end must match "dd/MM/yyyy HH:mm" exactly. If parsing fails, the value
                // stays DateTime.MinValue and the row shows "00:00".
                DateTime.TryParseExact(SelectedBookings.ElementAt(i).StartDate, "dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ParsedStart);

                DateTime ParsedEnd;
                DateTime.TryParseExact(SelectedBookings.ElementAt(i).EndDate, "dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ParsedEnd);



                // A wrapper around each row's grid.
                var objStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = WhiteColor,
                    Padding = 0,
                    Spacing = 0
                };


                //Creating Inner Grid
                var grid = new Grid()
                {
                    Padding = new Thickness(10, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    RowSpacing = 0
                };
                // Columns: image sized to content, text taking the remaining width, price sized to
                // content.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });

                //First and Last are auto-sized to specific content.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                // The middle row takes the leftover height, so the service name sits between the
                // time and the team member name.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });


                string SelectedItemImage = SelectedBookings.ElementAt(i).TeamMemberImage;
                // A value containing "icon_tm" is loaded as a local file. Anything else must be an
                // absolute URI, otherwise the Uri constructor throws.
                ImageSource ItemImage = SelectedItemImage.Contains("icon_tm") ? ImageSource.FromFile(SelectedItemImage) : ImageSource.FromUri(new Uri(SelectedItemImage));

                // The same local icon is shown while the remote image loads and if loading fails.
                var imgTeamMemberImage = new CachedImage
                {
                    Source = ItemImage,
                    ErrorPlaceholder = "icon_tm",
                    LoadingPlaceholder = "icon_tm",
                    WidthRequest = 60,
                    HeightRequest = 60,
                    Margin = new Thickness(0,0, 5, 0),
                    Aspect = Aspect.AspectFill
                };

                // Only hours and minutes are shown; the date already appears in the header.
                var lblItemTime = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Text = ParsedStart.ToString("HH:mm") + " - " + ParsedEnd.ToString("HH:mm"),
                    TextColor = BlackColor,
                    FontSize = 10
                };

                var lblItemServiceName = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Text = SelectedBookings.ElementAt(i).ServiceName,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = BlackColor,
                    FontSize = 12
                };

                var lblItemTeamMemberName = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    Text = SelectedBookings.ElementAt(i).TeamMemberName,
                    TextColor = BlackColor,
                    FontSize = 10
                };

                // The price text is shown exactly as it comes from the booking option, with no
                // currency formatting.
                var lblItemPrice = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    Text = SelectedBookings.ElementAt(i).Price,
                    TextColor = BlackColor,
                    FontSize = 10
                };


                // Children are added first and positioned afterwards with the attached Grid
                // properties.
                grid.Children.Add(imgTeamMemberImage);

                grid.Children.Add(lblItemTime);
                grid.Children.Add(lblItemServiceName);
                grid.Children.Add(lblItemTeamMemberName);
                grid.Children.Add(lblItemPrice);

                // The image fills column 0 across all three rows. Time and price share row 0 in
                // columns 1 and 2. The service and team member names span columns 1–2, so only the
                // first row reserves space for the price.
                Grid.SetRow(imgTeamMemberImage, 0);
                Grid.SetRow(lblItemTime, 0);
                Grid.SetRow(lblItemServiceName, 1);
                Grid.SetRow(lblItemTeamMemberName, 2);
                Grid.SetRow(lblItemPrice, 0);

                Grid.SetColumn(imgTeamMemberImage, 0);
                Grid.SetColumn(lblItemTime, 1);
                Grid.SetColumn(lblItemServiceName, 1);
                Grid.SetColumn(lblItemTeamMemberName, 1);
                Grid.SetColumn(lblItemPrice, 2);
                                              
                Grid.SetRowSpan(imgTeamMemberImage, 3);

                Grid.SetColumnSpan(lblItemServiceName, 2);
                Grid.SetColumnSpan(lblItemTeamMemberName, 2);

                objStackLayout.Children.Add(grid);

                // Each row is appended right after the date header, in the same order as
                // BookingOptions.
                itemStackLayout.Children.Add(objStackLayout);
            }
      
            return itemStackLayout;
        }


        /// <summary>
        /// Books without any payment; its button is visible only when there is no deposit or no
        /// full amount.
        /// </summary>
        async void Handle_MakeBookingClicked(object sender, EventArgs e)
        {
            //Do not proceed with Deposit/Full payment if Phone No is empty
            if (await HasPhoneNo() == false)
                return;


            RENSANORDialogs.ShowLoading();
            // The optional message from the editor is sent with the booking.
            var MakeBooking = await viewModel.MakeBookingAsync(EditorMessage.Text);
            RENSANORDialogs.HideLoading();

            if (MakeBooking.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                return;
            }


            // On success the editor is cleared before the thank-you page is pushed, with the
            // current Total and a true flag.
            if (MakeBooking.IsSuccess)
            {
                //Reset Message
                EditorMessage.Text = "";

                await this.Navigation.PushAsync(new RENSANORThankYouPage(viewModel.FinalBooking.SelectedAppointment, viewModel.FinalBooking.DateTimeFormat, viewModel.FinalBooking.Total, true));
            }
            else
            {
                // On failure the last page in the navigation stack is removed and then a pop is
                // performed, so two pages are left before the error alert appears.
                this.Navigation.RemovePage(this.Navigation.NavigationStack[this.Navigation.NavigationStack.Count - 1]);

                await this.Navigation.PopAsync();

                RENSANORDialogs.ShowErrorAlert(MakeBooking.Message);
            }
        }

        async void Handle_PayDepositClicked(object sender, EventArgs e)
        {
            //Do not proceed with Deposit/Full payment if Phone No is empty
            if (await HasPhoneNo() == false)
                return;

            // Reads AmountInfo, which is set only after a successful GetDepositAmountAsync, the
            // same step that makes this button visible. The applied promo text is empty when no
            // discount was applied.
            await this.Navigation.PushAsync(new RENSANORCheckOutPage(viewModel.FinalBooking.SelectedAppointment, viewModel.FinalBooking.AmountInfo.DepositAmount, "As a deposit towards your appointment.", LabelAppliedPromoCode.Text, EditorMessage.Text, viewModel.FinalBooking.DateTimeFormat));
        }

        async void Handle_PayInFullClicked(object sender, EventArgs e)
        {
            //Do not proceed with Deposit/Full payment if Phone No is empty
            if (await HasPhoneNo() == false)
                return;

            // Sends the server's FullAmount, not the locally discounted Total, together with the
            // applied promo text and the message.
            await this.Navigation.PushAsync(new RENSANORCheckOutPage(viewModel.FinalBooking.SelectedAppointment, viewModel.FinalBooking.AmountInfo.FullAmount, "As full payment for your appointment.", LabelAppliedPromoCode.Text, EditorMessage.Text, viewModel.FinalBooking.DateTimeFormat));
        }

        /// <summary>
        /// Asks for the amounts again with no code. Because Total is rebuilt from SubTotal, any
        /// promo discount is dropped.
        /// </summary>
        void OnTapGestureRecognizerTappedRemovePromo(object sender, EventArgs e)
        {
            GetDepositAmountAsync();
        }

        void Handle_ApplyPromoClicked(object sender, EventArgs e)
        {
            // LabelPromoCode is the promo input. Blank input is ignored, and surrounding spaces
            // are trimmed before the request.
            if (!String.IsNullOrEmpty(LabelPromoCode.Text))
            {
                GetDepositAmountAsync(LabelPromoCode.Text.Trim());
            }
        }


        /// <summary>
        /// Checks if User/Client Object has null PhoneNumber
        /// </summary>
        async Task<bool> HasPhoneNo()
        {            
            // A client who already has a stored mobile passes straight through, and the entry is
            // not read.
            if (String.IsNullOrEmpty(viewModel.user.Mobile))
            {
                //Check if Phone Number Entry is not empty
                if (!String.IsNullOrEmpty(PhoneNoEnt.Text))
                {
                    // Only the length is checked: "12345678" (8 characters) is rejected, while any
                    // text of 9 or more characters is sent to SaveClient.
                    if (PhoneNoEnt.Text.Length >= 9)
                    {
                        //Try send begin payment after saving Mobile Number
                        if (await viewModel.SaveClient(PhoneNoEnt.Text))
                        {
                            return true;
                        } else {
                            // A failed save clears the entry and puts focus back on it so the
                            // client can type the number again.
                            PhoneNoEnt.Text = "";
                            RENSANORDialogs.ShowValidationAlert("Saving mobile number was unsuccessful. Please try again later.");
                            PhoneNoEnt.Focus();
                            return false;
                        }
                    }
                    else
                    {
                        // Too short and empty input both show the same empty-mobile message.
                        RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyMobileNumber);
                        return false;
                    }
                }
                else
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyMobileNumber);
                    return false;
                }

            }
           
            // Reached only when a mobile number was already stored.
            return true;
            
        }
    }
}
