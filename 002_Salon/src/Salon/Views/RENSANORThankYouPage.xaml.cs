/*
 * Shows the confirmation page after a booking is made. The constructor applies the app-wide theme
 * settings, tints the five rating stars, creates the view model from the amount and the payment
 * flag, and raises the shared future-bookings counter. It then renders one summary card for the
 * chosen appointment. Star taps write a rating into the view model. Submit sends that rating and
 * the feedback through the view model and then replaces the root page with the Me page, while the
 * other button restarts the flow at salon selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace Salon.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RENSANORThankYouPage : ContentPage
	{
		#region Fields
		/// <summary>
		/// Created once in the constructor and shared by every method below. The card builder reads
		/// its DateTimeFormat, the star handler writes its Rating, and the submit handler sends it.
		/// </summary>
		RENSANORThankYouPageViewModel viewModel;
		#endregion

		#region Constructor
		public RENSANORThankYouPage(RENSANORDateBooking SelectedAppointment, string DateTimeFormat, double Amount, bool IsCompleteBookingWitoutPayment = false)
		{
			// Any failure during setup, including a missing colour resource in the card builder,
			// ends here as an error alert, so the page can be shown partly built.
			try
			{
				InitializeComponent();
				MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
				MainBG.Source = RENSANORFunctions.BackgroundImageSource();
				Header.LogoURL = App.AppSettings.LogoImage;
				ButtonSubmit.Clicked += Handle_SubmitClicked;
				ButtonMakeAnotherBooking.Clicked += Handle_MakeBookingClicked;
				// Each star gets its own transformation list, tinted solid with the configured
				// star colour.
				star1.Transformations = new List<ITransformation> 
				{
					new TintTransformation
					{
						EnableSolidColor = true,
						HexColor = App.AppSettings.StarColor
					}
				};
				star2.Transformations = new List<ITransformation>
				{
					new TintTransformation
					{
						EnableSolidColor = true,
						HexColor = App.AppSettings.StarColor
					}
				};
				star3.Transformations = new List<ITransformation>
				{
					new TintTransformation
					{
						EnableSolidColor = true,
						HexColor = App.AppSettings.StarColor
					}
				};
				star4.Transformations = new List<ITransformation>
				{
					new TintTransformation
					{
						EnableSolidColor = true,
						HexColor = App.AppSettings.StarColor
					}
				};
				star5.Transformations = new List<ITransformation>
				{
					new TintTransformation
					{
						EnableSolidColor = true,
						HexColor = App.AppSettings.StarColor
					}
				};
				// The same instance serves as the binding source and the field the handlers use.
				BindingContext = viewModel = new RENSANORThankYouPageViewModel(Amount,IsCompleteBookingWitoutPayment);

				NavigationPage.SetHasNavigationBar(this, false);
				On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
				Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);

				// The counter is static app state and rises by one each time this page is
				// constructed, so the footer badge includes the booking just made.
				App.NoOfFutureBookings++;
				Footer.FutureBookingsCount = App.NoOfFutureBookings.ToString();
				Footer.HasFutureBookings = App.NoOfFutureBookings > 0;

				// Only Android listens for keyboard events here; other platforms keep the footer
				// visible.
				switch (Device.RuntimePlatform)
					{
						case Device.Android:
						var keyboardService = DependencyService.Get<IKeyboardService>();
						keyboardService.KeyboardIsShown += KeyboardService_KeyboardIsShown;
						keyboardService.KeyboardIsHidden += KeyboardService_KeyboardIsHidden;
						break;
				}

				// This must be set before the card is built, because the builder parses each
				// option's start and end times with this format.
				viewModel.ThankYou.DateTimeFormat = DateTimeFormat;
				StackFinalBookingList.Children.Add(SetFinalBookingListChild(SelectedAppointment));
			}
			catch (Exception ex)
			{
				RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
		}
		#endregion

		/// <summary>
		/// The footer is hidden while the keyboard is up and shown again by the handler below.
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
		/// Builds one card: a header strip with the formatted booking date, then one inner frame
		/// per booking option holding the team member image, service name, time range and team
		/// member name. The caller adds the returned stack to the page.
		/// </summary>
		public StackLayout SetFinalBookingListChild(RENSANORDateBooking SelectedAppointment)
        {
			// The resource indexer throws if a key is missing; in the constructor that lands in
			// its catch.
			Color PinkColor = (Color)Application.Current.Resources["PinkColor"];
			Color WhiteColor = (Color)Application.Current.Resources["WhiteColor"];
			Color BlackColor = (Color)Application.Current.Resources["BlackColor"];

			StackLayout MainStack = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Margin = new Thickness(0),
			};

			Frame FrameMainList = new Frame
			{
				HasShadow =false,
				CornerRadius = 6,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = WhiteColor,
				Margin = new Thickness(15, 5),
				Padding = 0,
				IsClippedToBounds=true,
			};

			StackLayout StackFrame = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
			};

			StackLayout HeaderLayout = new StackLayout
			{
				BackgroundColor = PinkColor,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				Padding = new Thickness(10, 5),
			};

			Label LabelBookingDateHeader = new Label
			{
				Text = SelectedAppointment.BookingFormattedDate,
				TextColor = WhiteColor,
				FontSize = 12,
				VerticalOptions = LayoutOptions.Center,
			};

			HeaderLayout.Children.Add(LabelBookingDateHeader);			
			StackFrame.Children.Add(HeaderLayout);

			// With no booking options, the card holds only the date header.
			for (int noOfBooking = 0; noOfBooking < SelectedAppointment.BookingOptions.Count; noOfBooking++)
			{
				RENSANORDateBookingOption BookingData = SelectedAppointment.BookingOptions.ElementAt(noOfBooking);

				DateTime StartDateTime;
				// The parse result is ignored; on failure the value stays DateTime.MinValue and
				// the label shows 00:00. For example, with format HH:mm, start 09:30 and end
				// 10:15, the label reads "09:30 - 10:15".
				DateTime.TryParseExact(BookingData.StartDate, viewModel.ThankYou.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out StartDateTime);

				DateTime EndDateTime;
				DateTime.TryParseExact(BookingData.EndDate, viewModel.ThankYou.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out EndDateTime);

				#region Booking data
				Frame FrameTime = new Frame
				{
					HasShadow =false,
					CornerRadius = 6,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = WhiteColor,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Padding = 10,
					IsClippedToBounds = true,
				};

				StackLayout StackFrameMain = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.FillAndExpand,
				};

				// A null or empty image URL falls back to the bundled no_img_square image.
				Image ImageBarber = new Image
				{
					HorizontalOptions=LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					HeightRequest = 60,
					WidthRequest = 60,
					Source = string.IsNullOrEmpty(BookingData.TeamMemberImage) ? "no_img_square" : BookingData.TeamMemberImage,
					Aspect = Aspect.AspectFill,
				};

				StackFrameMain.Children.Add(ImageBarber);

				StackLayout StackFrameConent = new StackLayout
				{ 
					HorizontalOptions = LayoutOptions.FillAndExpand, 
					VerticalOptions = LayoutOptions.StartAndExpand,
				};

				StackLayout StackFrameTitleAndTime = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Start,
				};

				Label LabelServiceName = new Label
				{ 
					Text = BookingData.ServiceName,
					TextColor = BlackColor,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					FontAttributes = FontAttributes.Bold,
					FontSize = 12
				};

				StackFrameTitleAndTime.Children.Add(LabelServiceName);

				Label LabelBookingTimeSelected = new Label
                {
					Text = StartDateTime.ToString("HH:mm") + " - " + EndDateTime.ToString("HH:mm"),
					TextColor = BlackColor,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					FontAttributes = FontAttributes.Bold,
					FontSize = 10
				};

				Label LabelTeamMemberName = new Label
				{                    
					Text = BookingData.TeamMemberName,
					TextColor = BlackColor,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					FontAttributes = FontAttributes.Bold,
					FontSize = 10
				};

				// These three rows stack vertically beside the image: service name, then time
				// range, then team member.
				StackFrameConent.Children.Add(StackFrameTitleAndTime);
				StackFrameConent.Children.Add(LabelBookingTimeSelected);
				StackFrameConent.Children.Add(LabelTeamMemberName);

				StackFrameMain.Children.Add(StackFrameConent);
				FrameTime.Content = StackFrameMain;

				StackFrame.Children.Add(FrameTime);
				#endregion
			}	

				FrameMainList.Content = StackFrame;
				MainStack.Children.Add(FrameMainList);
			return MainStack;
		}   

		/// <summary>
		/// Each star's AutomationId holds its position from 1 to 5. Tapping star 3 sets stars 1 to
		/// 3 to the full image and stars 5 and 4 to the empty image, then stores 3 as the rating.
		/// </summary>
		void OnTapGestureRecognizerTappedSTAR(object sender, EventArgs args)
		{
			int ratSTAR;
			ratSTAR = Convert.ToInt16((sender as FFImageLoading.Forms.CachedImage).AutomationId);

			for (int i = 1; i <= ratSTAR; i++)
			{
				// FindByName resolves the x:Name, star1 to star5, in the page's name scope.
				StackStars.FindByName<FFImageLoading.Forms.CachedImage>("star" + i.ToString()).Source = RENSANORConstants.kImgStarFull;
			}

			for (int i = 5; i > ratSTAR; i--)
			{
				StackStars.FindByName<FFImageLoading.Forms.CachedImage>("star" + i.ToString()).Source = RENSANORConstants.kImgStar;
			}

			viewModel.ThankYou.Rating = ratSTAR;
		}

        #region Events
        async void Handle_SubmitClicked(object sender, EventArgs e)
		{            
			// Any non-negative rating passes, including 0, so in practice the non-blank feedback
			// text decides whether anything is sent.
			if(viewModel.ThankYou.Rating >= 0 && !string.IsNullOrWhiteSpace(FeedbackText.Text))
            {
				RENSANORDialogs.ShowLoading();
				// The loading indicator covers only the awaited call and is hidden before the
				// response is examined.
				var response = await viewModel.RateItAsync();
				RENSANORDialogs.HideLoading();

				// Without internet the user stays on this page and can submit again.
				if (response.NoInternet)
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
				}
				else
				{
					// Both outcomes show the server message in a success-style alert and go to the
					// Me page; the failure branch also resets the rating to 0.
					if (response.IsSuccess)
					{
						RENSANORDialogs.ShowSuccessAlert(response.Message);
						// Assigning a new NavigationPage as MainPage discards the current stack,
						// so Back cannot return to this page.
						Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
					}
					else
					{
						RENSANORDialogs.ShowSuccessAlert(response.Message);
						viewModel.ThankYou.Rating = 0;
						Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
					}
				}
			}
			else
			{
				// Without feedback, no request is made; a generic thank-you is shown and the user
				// goes to the Me page.
				RENSANORDialogs.ShowSuccessAlert("Thank you for booking with us!");
				viewModel.ThankYou.Rating = 0;
				Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
			}

		}   

		void Handle_MakeBookingClicked(object sender, EventArgs e)
        {
			// Starts a fresh booking flow at salon selection on a new navigation stack.
			Application.Current.MainPage = new NavigationPage(new RENSANORSelectSalonPage(false));
		}
        #endregion
    }
}
