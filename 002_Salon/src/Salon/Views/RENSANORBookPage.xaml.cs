/*
 * Runs the booking screen, where the user picks a salon, date, service and team member, and shares
 * its state with the app-wide App.GlobalBasket. Both constructors call InitializePreRequisites,
 * which builds the UI, creates the view model and, unless the page was opened from bookings,
 * replaces the basket with an empty one dated now. On each appearance OnAppearing refreshes the
 * cart header and date label, and it loads the salon list until one load succeeds. That load
 * applies a repeat-booking salon or auto-selects a lone salon before handing on to the date or
 * salon tap handler. Later steps check their inputs in a fixed order: salon, then service, then
 * team member unless the salon is in anonymous mode.
 */
using Plugin.CurrentActivity;
using Salon.Controls;
using Salon.Extensions;
using Salon.Helpers;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using static Salon.Services.RENSANORConstants;

namespace Salon.Views
{
	public partial class RENSANORBookPage : ContentPage
	{
        /// <summary>
        /// Created in InitializePreRequisites, so no other member may run before a constructor has
        /// called it.
        /// </summary>
        RENSANORBookPageViewModel viewModel;
        /// <summary>
        /// Set only after a successful, non-empty salon load, so a failed or empty load is retried
        /// the next time the page appears.
        /// </summary>
        bool SalonListLoaded = false;

        /// <summary>
        /// Calls InitializePreRequisites with FromMyBookings false, so a fresh basket is always
        /// started; any construction failure is shown as an error alert.
        /// </summary>
        public RENSANORBookPage()
		{
            try
            {
                InitializePreRequisites();
            }
            catch (Exception ex) { RENSANORDialogs.ShowErrorAlert(ex.Message); }
        }

        /// <summary>
        /// FromMyBookings defaults to true here, so the current basket is kept unless the caller
        /// passes false.
        /// </summary>
        public RENSANORBookPage(string SalonId, bool FromMyBookings=true)
        {
            try
            {
                InitializePreRequisites(FromMyBookings);
                // Must follow InitializePreRequisites, which creates viewModel; GetSalonListAsync
                // later matches this ID against the loaded salons.
                viewModel.Book.SalonIDForRepeatBook = SalonId;
            }
            catch (Exception ex) { RENSANORDialogs.ShowErrorAlert(ex.Message); }
            
        }

        public void InitializePreRequisites(bool FromMyBookings=false)
        {
            InitializeComponent();
            // The colours are hex strings from App.AppSettings, parsed by Color.FromHex.
            MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
            MainBG.Source = RENSANORFunctions.BackgroundImageSource();
            SubmitButtonAddToBasket.BackgroundColor = Color.FromHex(App.AppSettings.SubmitButton);
            
            // When not coming from bookings, the shared basket is replaced with the current date
            // and an empty item list, dropping anything a previous booking left in it.
            if (!FromMyBookings)
            {
                App.GlobalBasket = new RENSANORGlobalBasket
                {
                    SelectedDate = System.DateTime.Now,
                    BasketItems = new System.Collections.Generic.List<RENSANORBasketItem>()
                };

            }
            BindingContext = viewModel = new RENSANORBookPageViewModel();
            NavigationPage.SetHasNavigationBar(this, false);
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        /// <summary>
        /// Resets the choices that depend on salon and date (service, upsell, team member) and
        /// updates their labels; the team member placeholder follows AnonymousMode. Only when
        /// SalonOrDateChanged is true are the basket items also emptied and the cart badge set to
        /// "0".
        /// </summary>
        public void ClearBelowFields(bool SalonOrDateChanged)
        {
            viewModel.Book.ServiceName = "Please Select Service";
            viewModel.Book.ServiceID = "";
            LblService.Text = viewModel.Book.ServiceName;
            viewModel.Book.Upsell = null;
            viewModel.Book.TeamMemberName = viewModel.Book.AnonymousMode ? kMsgNextTeamMember : kMsgSelectTeamMember;
            LblTeamMember.Text = viewModel.Book.TeamMemberName;
            viewModel.Book.TeamMemberID = "";
            if (SalonOrDateChanged)
            {
                App.GlobalBasket.BasketItems = new System.Collections.Generic.List<RENSANORBasketItem>();
                HeaderStack.HasCart = false;
                HeaderStack.CartCount = "0";
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // HasCart is true only for a non-null, non-empty list; with three items the badge
            // reads "3", otherwise it is empty.
            HeaderStack.HasCart = App.GlobalBasket.BasketItems != null && App.GlobalBasket.BasketItems.Count > 0;
            HeaderStack.CartCount = HeaderStack.HasCart ? App.GlobalBasket.BasketItems.Count.ToString() : string.Empty;
            // The format prints the day, the full month name and the four-digit year, separated by
            // slashes.
            LblSelectedDate.Text = App.GlobalBasket.SelectedDate.ToString("dd/MMMM/yyyy");

            if (HeaderStack.HasCart)
            {
                var items = App.GlobalBasket.BasketItems.Select(b => b.Upsell).ToList();
            }
            
            if (!SalonListLoaded)
            {
                GetSalonListAsync();
            }
           
        }

        /// <summary>
        /// Shows a loading dialog around the view-model call, then takes exactly one branch: a
        /// no-internet alert, the success path when at least one salon came back, or an error alert
        /// with the response message.
        /// </summary>
        public async void GetSalonListAsync()
        {
            RENSANORDialogs.ShowLoading();
            var response = await viewModel.GetSalonListAsync();
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(kMsgNoInternet);
            }
            else if (response.IsSuccess && response.Data != null && response.Data.Salons != null && response.Data.Salons.Count > 0)
            {
                SalonListLoaded = true;
                viewModel.Book.SalonList = response.Data.Salons;
                // For a repeat booking the salon is looked up by ID; if no salon matches, nothing
                // is set and the flow below continues as for a new booking.
                if (viewModel.Book.SalonIDForRepeatBook != null)
                {
                    var salon = viewModel.Book.SalonList.FirstOrDefault(s => s.SalonID == viewModel.Book.SalonIDForRepeatBook);
                    if (salon != null)
                    {
                        viewModel.Book.SalonName = salon.Name;
                        LblSalon.Text = viewModel.Book.SalonName;
                        viewModel.Book.SalonID = salon.SalonID;
                        viewModel.Book.AnonymousMode = salon.AnonymousMode;
                        App.GlobalBasket.SalonName = viewModel.Book.SalonName;
                        App.GlobalBasket.PhoneNumber = salon.PhoneNumber;
                        App.GlobalBasket.ClosedDays = salon.ClosedDays;
                        App.GlobalBasket.SpecialDays = salon.SpecialDays;
                        App.GlobalBasket.SpecialDayMessage = salon.SpecialDayMessage;
                    }
                }

                // A single salon is chosen automatically. salonChanged compares it with the
                // previously chosen ID, so the basket is emptied only when the salon actually
                // differs; a matching repeat booking gives false, yet service and team member are
                // still reset.
                if (viewModel.Book.SalonList.Count == 1)
                {
                    bool salonChanged = viewModel.Book.SalonID != viewModel.Book.SalonList[0].SalonID;
                    viewModel.Book.SalonName = viewModel.Book.SalonList[0].Name;
                    LblSalon.Text = viewModel.Book.SalonName;
                    viewModel.Book.SalonID = viewModel.Book.SalonList[0].SalonID;
                    viewModel.Book.AnonymousMode = viewModel.Book.SalonList[0].AnonymousMode;
                    App.GlobalBasket.SalonName=viewModel.Book.SalonName;
                    App.GlobalBasket.PhoneNumber = viewModel.Book.SalonList[0].PhoneNumber;
                    App.GlobalBasket.ClosedDays = viewModel.Book.SalonList[0].ClosedDays;
                    App.GlobalBasket.SpecialDays = viewModel.Book.SalonList[0].SpecialDays;
                    App.GlobalBasket.SpecialDayMessage = viewModel.Book.SalonList[0].SpecialDayMessage;

                    ClearBelowFields(salonChanged);
                    OnDateTappedHandler(null, null);
                }
                else if (viewModel.Book.SalonList.Count > 1)
                {
                    // With several salons, a new booking goes to salon selection, while a repeat
                    // booking whose salon was applied above goes straight to the date step.
                    if (String.IsNullOrEmpty(viewModel.Book.SalonIDForRepeatBook))
                        OnSalonTappedHandler(null, null);
                    else
                        OnDateTappedHandler(null, null);
                }
                // The team member row and its divider are hidden in anonymous mode, where no
                // member is picked.
                GridTeamMemberName.IsVisible = DividerLineTeamMember.IsVisible = !viewModel.Book.AnonymousMode;
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        void OnSalonTappedHandler(object sender, EventArgs args)
        {
            
        }

        void OnServiceTappedHandler(object sender, EventArgs args)
        {
            
        }

        void OnDateTappedHandler(object sender, EventArgs args)
        {
           
        }

        void CalendarPage_DateSelected(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// In anonymous mode the team member step is skipped and HandleNext_Clicked runs directly;
        /// otherwise a salon and then a service must be chosen, and the first missing one is
        /// reported.
        /// </summary>
        void OnTeamMemberTappedHandler(object sender, EventArgs args)
        {
            if (!viewModel.Book.AnonymousMode)
            {
                if (viewModel.Book.SalonID != null && viewModel.Book.SalonID != "")
                {
                   
                    if (viewModel.Book.ServiceID != null && viewModel.Book.ServiceID != "")
                    {
                        
                    }
                    else
                    {
                        RENSANORDialogs.ShowValidationAlert(kMsgSelectSalonService);
                    }
                }
                else
                {
                    RENSANORDialogs.ShowValidationAlert(kMsgSelectSalon);
                }
            }
            else
            {
                HandleNext_Clicked(null, null);
            }
        }

        public void SelectSalonEvent(object sender, EventArgs e)
        {
         
        }

        public void SelectServiceEvent(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// e must be a QuestionServiceArgs, or the cast throws InvalidCastException. An answered
        /// question resets both flags and clears the form; otherwise the flow moves on to the team
        /// member step.
        /// </summary>
        public void QuestionMarkEventHandler(object sender, EventArgs e)
        {

            QuestionServiceArgs args = (QuestionServiceArgs)e;
            viewModel.Book.VisitedSkinTestPage = args.VisitedSkinTestPage;
            viewModel.Book.AnsweredQuestion = args.AnsweredQuestion;
            if (viewModel.Book.AnsweredQuestion)
            {
                viewModel.Book.VisitedSkinTestPage = false;
                viewModel.Book.AnsweredQuestion = false;
                ClearForm();
            }
            else
            {
                OnTeamMemberTappedHandler(null, null);
            }
        }

        void TeamMembers_SelectTeamMember(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Checks run in order (salon, service, then team member only when not anonymous), and only
        /// the first failing check raises an alert.
        /// </summary>
        void HandleNext_Clicked(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(viewModel.Book.SalonID))
            {
                if (!String.IsNullOrEmpty(viewModel.Book.ServiceID))
                {
                    var strSelectedDate = App.GlobalBasket.SelectedDate.ToString("dd/MM/yyyy");
                    if ((!viewModel.Book.AnonymousMode) && (String.IsNullOrEmpty(viewModel.Book.TeamMemberID)))
                    {
                        RENSANORDialogs.ShowValidationAlert(kMsgSelectTeamMember);
                    }
                    else
                    {
                    }
                }
                else
                {
                    RENSANORDialogs.ShowValidationAlert(kMsgSelectSalonService);
                }
            }
            else
            {
                RENSANORDialogs.ShowValidationAlert(kMsgSelectSalon);
            }
        }

        /// <summary>
        /// Choosing from the basket re-enters the service step.
        /// </summary>
        public void SelectBasketEvent(object sender, EventArgs e)
        {
            OnServiceTappedHandler(null, null);
        }

        /// <summary>
        /// Unlike ClearBelowFields, never touches the basket and always uses the non-anonymous team
        /// member placeholder and the "Select Service" text.
        /// </summary>
        void ClearForm()
        {
            viewModel.Book.ServiceID = "";
            viewModel.Book.TeamMemberID = "";
            viewModel.Book.Upsell = null;
            LblTeamMember.Text=viewModel.Book.TeamMemberName = kMsgSelectTeamMember;
            LblService.Text=viewModel.Book.ServiceName = "Select Service";
        }
    }
}
