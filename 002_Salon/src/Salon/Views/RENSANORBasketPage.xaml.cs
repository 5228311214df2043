/*
 * Builds the basket screen from the app-wide App.GlobalBasket: one row per basket item is drawn
 * into ListContainer, and buttons handle the upsell offer, adding another service and finding
 * appointments. Rows are never edited in place. Each change to BasketItems, whether a removal in
 * DeleteTapEvent or an upsell in Handle_UpsellClicked, clears ListContainer and calls
 * SetBasketListItem again to rebuild every row from the shared basket. When the last item is
 * removed the app's MainPage is replaced, and the fromLogin flag given to the constructor picks
 * the new page.
 */
using System;
using System.Linq;
using Salon.Controls;
using Salon.Models;
using Salon.ViewModels;
using Salon.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace Salon.Views
{
    public partial class RENSANORBasketPage : ContentPage
    {
        /// <summary>
        /// Kept as a field so Handle_FindAppointmentsClicked calls FindAppointmentsAsync on the
        /// same instance that serves as BindingContext.
        /// </summary>
        private RENSANORBasketPageViewModel viewModel;
        /// <summary>
        /// Set once in the constructor and read only in DeleteTapEvent, to pick where to go once
        /// the basket becomes empty.
        /// </summary>
        bool _fromLogIn;
        public RENSANORBasketPage(bool fromLogin = false)
        {
            // Any exception during setup is shown as an error alert, and the steps after the
            // failing one do not run, so the page can appear partly set up.
            try
            {
                // Must run first, because MainBG, Header, the buttons and ListContainer come from
                // the XAML and are null until it runs.
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;

                // These handlers are attached once here; rebuilding the list later does not touch
                // these buttons.
                ButtonUpsell.Clicked += Handle_UpsellClicked;
                ButtonAnotherService.Clicked += Handle_AddAnotherClicked;
                ButtonFindAppointments.Clicked += Handle_FindAppointmentsClicked;

                _fromLogIn = fromLogin;

                BindingContext = viewModel = new RENSANORBasketPageViewModel();
                NavigationPage.SetHasNavigationBar(this, false);
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<iOS>(), true);
                Header.IsChild = false;

                // Only the first item carrying an Upsell offer drives the button, e.g. text "ADD "
                // + service + " - " + currency + default price; offers on later items are not
                // shown until this one is taken.
                var upsellItem = App.GlobalBasket.BasketItems.FirstOrDefault(b => b.Upsell != null);
                if (upsellItem != null)
                {
                    // The button is only made visible here; when no item has an offer its
                    // visibility is left as the XAML sets it.
                    ButtonUpsell.IsVisible = true;
                    ButtonUpsell.Text = $"ADD {upsellItem.Upsell.Service} - {App.AppSettings.Currency}{upsellItem.Upsell.DefaultPrice}";
                }

                // SetBasketListItem returns a single StackLayout holding every row, so later
                // rebuilds can clear ListContainer and add one fresh child.
                ListContainer.Children.Add(SetBasketListItem());
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        //Method to define the Item style within a list.
        public StackLayout SetBasketListItem()
        {
            // Outer container for all rows; each basket item adds one child to it, and an empty
            // basket yields an empty layout.
            var item = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 0, 0, 0),
                Spacing = 0
            };

            // The basket is read afresh on every call, so a rebuild reflects the current contents,
            // including items added or removed since the last build.
            for (int i = 0; i < App.GlobalBasket.BasketItems.Count; i++)
            {
                // Captured per iteration so the delete lambda below refers to this item rather
                // than to the loop variable i.
                RENSANORBasketItem listItemBasket = App.GlobalBasket.BasketItems.ElementAt(i);

                //create the parent container for the whole list.
                var frameitem = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["WhiteColor"],
                    Margin = new Thickness(0),
                    Spacing = 0

                };


                // Three auto-height rows and four columns: a 60-wide image column, a star column
                // for the names, and two 60-wide columns for the info button and for cost and
                // remove.
                var mainLayout = new Grid
                {
                    Margin = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0
                };
                mainLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                mainLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                mainLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                mainLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                mainLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                mainLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                mainLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

                // The same line colour is used for the row text and for the separator below.
                var lineColor = (Color)Xamarin.Forms.Application.Current.Resources["LineColor"];
                var serviceNameLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Text = App.GlobalBasket.BasketItems.ElementAt(i).ServiceName,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextColor = lineColor,
                    FontSize = 14
                };
                //Label for team member name
                var teamMemberNameLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Text = App.GlobalBasket.BasketItems.ElementAt(i).TeamMemberName,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextColor = lineColor,
                    FontSize = 14
                };
                //Image for team member
                var teamMemberImage = new Image
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 60,
                    WidthRequest = 60,
                    Source = string.IsNullOrEmpty(App.GlobalBasket.BasketItems.ElementAt(i).TeamMemberImage) || App.GlobalBasket.BasketItems.ElementAt(i).TeamMemberImage == "icon_tm.png" ? "icon_tm.png" : ImageSource.FromUri(new Uri(App.GlobalBasket.BasketItems.ElementAt(i).TeamMemberImage)),
                    Aspect = Aspect.AspectFill
                };

                // Applied after the image and label are built, so anonymous mode overrides the
                // per-item member. Above, an empty image path or the literal "icon_tm.png" gives
                // the local placeholder, and any other value is passed to new Uri, which throws
                // for a string that is not an absolute URI.
                if(App.GlobalBasket.AnonymousMode)
                {
                    teamMemberImage.Source = "icon_tm";
                    teamMemberNameLabel.Text = "Next Available Team Member";
                }

                //Label for service cost
                var serviceCostLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Text = App.GlobalBasket.BasketItems.ElementAt(i).Price.Contains(App.AppSettings.Currency) ?  App.GlobalBasket.BasketItems.ElementAt(i).Price : App.AppSettings.Currency + App.GlobalBasket.BasketItems.ElementAt(i).Price.ToString() ,
                    HorizontalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextColor = lineColor,
                    FontSize = 12
                };
                // The price text is used as is when it already contains the currency, otherwise
                // the currency is prefixed, e.g. "£" and "25" give "£25". Any result containing
                // "NA" then collapses to plain "NA", e.g. "£NA" becomes "NA".
                if (serviceCostLabel.Text.Contains("NA"))
                {
                    serviceCostLabel.Text = "NA";
                }

                //X button to remove the item.
                var deleteImageButton = new RENSANORTintedImage
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 5, 0),
                    Source = "remove",
                    TintColor= (Color)Xamarin.Forms.Application.Current.Resources["GrayColor"],
                    Aspect = Aspect.AspectFill
                };

                // Only on Android does the remove icon get a fixed 25 by 25 size and AspectFit;
                // other platforms keep AspectFill with no size request.
                if(Device.RuntimePlatform == "Android")
                {
                    deleteImageButton.Aspect = Aspect.AspectFit;
                    deleteImageButton.HeightRequest = 25;
                    deleteImageButton.WidthRequest = 25;
                }

                //Info Button
                var infoButton = new RENSANORTintedImage
                {
                    IsVisible = !string.IsNullOrEmpty(App.GlobalBasket.BasketItems.ElementAt(i).ServiceInfo),
                    Source = "infoButton",
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 30,
                    Aspect = Aspect.AspectFit,
                    TintColor = (Color)Xamarin.Forms.Application.Current.Resources["GrayColor"]
                };

                //service frame
                var serviceFrame = new Frame
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    CornerRadius = 0,
                    HasShadow = false,
                    Padding = new Thickness(5, 5, 5, 5),
                    BackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["GrayColor"],
                    Margin = new Thickness(5, 5, 5, 5),
                    IsVisible = false,
                    Content = new Label()
                    {
                        TextColor = (Color)Xamarin.Forms.Application.Current.Resources["WhiteColor"],
                        FontSize = 12,
                        Text = App.GlobalBasket.BasketItems.ElementAt(i).ServiceInfo
                    }
                };


                // Children are added first and placed afterwards with SetRow and SetColumn. The
                // info button is visible only when ServiceInfo is non-empty, and the info frame
                // starts hidden.
                mainLayout.Children.Add(teamMemberImage);
                mainLayout.Children.Add(teamMemberNameLabel);
                mainLayout.Children.Add(serviceNameLabel);
                mainLayout.Children.Add(serviceCostLabel);
                mainLayout.Children.Add(deleteImageButton);
                mainLayout.Children.Add(infoButton);
                mainLayout.Children.Add(serviceFrame);
                // Row 0 holds the team member name, info button and remove icon; row 1 holds the
                // service name and cost; row 2 holds the info frame.
                Grid.SetRow(teamMemberImage, 0);
                Grid.SetRow(teamMemberNameLabel, 0);
                Grid.SetRow(serviceNameLabel, 1);
                Grid.SetRow(deleteImageButton, 0);
                Grid.SetRow(serviceCostLabel, 1);
                Grid.SetRow(infoButton, 0);
                Grid.SetRow(serviceFrame, 2);
                Grid.SetColumn(teamMemberImage, 0);
                Grid.SetColumn(teamMemberNameLabel, 1);
                Grid.SetColumn(serviceNameLabel, 1);
                Grid.SetColumn(deleteImageButton, 3);
                Grid.SetColumn(serviceCostLabel, 3);
                Grid.SetColumn(infoButton, 2);
                Grid.SetColumn(serviceFrame, 0);

                // The image and info button span rows 0 and 1, and the frame spans all four
                // columns so its text gets the full row width.
                Grid.SetRowSpan(teamMemberImage, 2);
                Grid.SetRowSpan(infoButton, 2);
                Grid.SetColumnSpan(serviceFrame, 4);

                var infoButtonTaps = new TapGestureRecognizer();
                infoButton.GestureRecognizers.Add(infoButtonTaps);
                // Toggles only this row's frame, which the lambda captures. A rebuild creates new
                // frames hidden, so any open info closes after a removal or upsell.
                infoButtonTaps.Tapped += (sender, e) =>
                {
                    if (serviceFrame.IsVisible)
                    {
                        serviceFrame.IsVisible = false;
                    }
                    else
                    {
                        serviceFrame.IsVisible = true;
                    }

                };


                var lineBoxStyle = (Color)Xamarin.Forms.Application.Current.Resources["LineColor"];
                // A 1-unit-high separator drawn under each row.
                var lineBox = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    HeightRequest = 1,
                    BackgroundColor = lineBoxStyle
                };


                frameitem.Children.Add(mainLayout);
                frameitem.Children.Add(lineBox);
                item.Children.Add(frameitem);
                // Removal is triggered by a tap gesture on the remove image.
                var tapGestureRecognizer = new TapGestureRecognizer();

                //When the remove button is tapped
                tapGestureRecognizer.Tapped += (s, e) =>
                {
                    // Passes the captured basket item, so the right entry is removed even though
                    // rows are rebuilt later.
                    DeleteTapEvent(listItemBasket);
                };
                deleteImageButton.GestureRecognizers.Add(tapGestureRecognizer);
            }
            return item;
        }

        /// <summary>
        /// Asks for confirmation before removing, then rebuilds the list and navigates away when
        /// nothing is left; async void lets it be called directly from the tap lambda.
        /// </summary>
        public async void DeleteTapEvent(RENSANORBasketItem model)
        {
            int index = App.GlobalBasket.BasketItems.IndexOf(model);
            var accept = await DisplayAlert("Remove", "Are you sure you want to delete this from basket?", "Yes", "No");
            if (accept)
            {
                // Remove takes out the first matching entry and returns false when the item is
                // already gone, in which case the list is still rebuilt.
                App.GlobalBasket.BasketItems.Remove(model);

                // Clear before adding, otherwise the old rows would stay on screen above the new
                // ones.
                ListContainer.Children.Clear();
                ListContainer.Children.Add(SetBasketListItem());
                // Replacing MainPage with a new NavigationPage discards the current navigation
                // stack. fromLogin leads to RENSANORMePage(false), otherwise to
                // SelectServicePage("SEE ALL", true).
                if(App.GlobalBasket.BasketItems.Count == 0)
                {
                    if(_fromLogIn)
                    {
                        Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
                    }
                    else 
                    {
                        Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new SelectServicePage("SEE ALL", true));
                    }
                }              
            }
        }
        /// <summary>
        /// Pushes a service selection page onto this page's stack with false as the second
        /// argument, unlike the true used when the basket empties.
        /// </summary>
        void Handle_AddAnotherClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new SelectServicePage("SEE ALL", false));
            }
            catch (Exception _)
            {
            }
        }

        /// <summary>
        /// Shows the loading indicator around the call. The outcomes are checked in order:
        /// NoInternet first, then IsSuccess, otherwise the response message is shown.
        /// </summary>
        async void Handle_FindAppointmentsClicked(object sender, EventArgs e) 
        {
            RENSANORDialogs.ShowLoading();
            var resp = await viewModel.FindAppointmentsAsync();
            // Hidden before any alert or navigation, so the indicator does not stay over what
            // follows.
            RENSANORDialogs.HideLoading();
            if(resp.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if(resp.IsSuccess)
            {
                await Navigation.PushAsync(new TimeSlotsView());
            }
            else
            {
                RENSANORDialogs.ShowValidationAlert(resp.Message);
            }
        }

        /// <summary>
        /// Turns the first item's upsell offer into a basket item of its own and hides the button.
        /// </summary>
        void Handle_UpsellClicked(object sender, EventArgs e)
        {
            //change the upsell to just service
            var upsellItem = App.GlobalBasket.BasketItems.FirstOrDefault(b => b.Upsell != null);
            if (upsellItem != null)
            {
                //turn it off 
                ButtonUpsell.IsVisible = false;
                // The new item gets TeamMemberID "0", the text "Any team member" and an empty
                // image path, which SetBasketListItem maps to the placeholder image.
                RENSANORBasketItem upsell = new RENSANORBasketItem
                {
                    ServiceID = upsellItem.Upsell.ServiceId,
                    ServiceName = upsellItem.Upsell.Service,
                    TeamMemberID = "0",
                    TeamMemberName = "Any team member", 
                    TeamMemberImage = "",
                    Price = upsellItem.Upsell.DefaultPrice
                };

                // upsellItem was taken from this same list, so IndexOf finds it. Clearing its
                // Upsell stops FirstOrDefault matching it again, so each offer can be added once.
                int index = App.GlobalBasket.BasketItems.IndexOf(upsellItem);
                App.GlobalBasket.BasketItems[index].Upsell = null;
                // Appended at the end, so it shows as the last row after the rebuild.
                App.GlobalBasket.BasketItems.Add(upsell);

                ListContainer.Children.Clear();
                ListContainer.Children.Add(SetBasketListItem());
            }
        }

        /// <summary>
        /// Has no body, so raising this event does nothing.
        /// </summary>
        void OnDateTappedHandler(Object sender, System.EventArgs args)
        {
        }

        /// <summary>
        /// Has no body, so raising this event does nothing.
        /// </summary>
        void CalendarPage_DateSelected(object sender, EventArgs e)
        {
        }
    }
}
