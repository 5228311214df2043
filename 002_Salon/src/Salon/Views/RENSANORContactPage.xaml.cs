/*
 * Shows one card per salon, built from a salon list cached on the device as JSON, and keeps that
 * cache in step with the server. The constructor and each later refresh call SetContactList. It
 * deserializes the cache, gives each salon the shared action entries, its parsed opening-day
 * entries and its team colours, then rebuilds the container with one GetContactFrame card per
 * salon. Each card gets a header and a four-action row from GetContactImageNName, and a hidden
 * details block made of GetWeekGrid, GetMemberStk and a map, which the DETAILS action toggles. On
 * every appearance GetLastUpdateDate compares the server's refresh stamp with the stored one. When
 * they differ, GetSalonListAsync refetches the salons and GetServiceListAsync refetches each
 * salon's services into a second cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ImageCircle.Forms.Plugin.Abstractions;
using Newtonsoft.Json;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Salon.Views
{
	public partial class RENSANORContactPage : ContentPage
	{
        /// <summary>
        /// View model that runs the last-updated, salon list and per-salon service list requests;
        /// the constructor also sets it as the page's binding context.
        /// </summary>
        RENSANORContactPageViewModel viewModel;
        /// <summary>
        /// Salons deserialized from the cache by the most recent SetContactList call; each call
        /// replaces the whole list.
        /// </summary>
        List<RENSANORSalon> Salons;
        /// <summary>
        /// Four action entries built once in the constructor. Every salon's Options points at this
        /// same list instance, and GetContactImageNName reads indexes 0 to 3 in this fixed order.
        /// Reordering entries therefore changes which tap handler each tile gets, and removing one
        /// makes every card fail.
        /// </summary>
        List<RENSANORSalonOption> ShareOptions;
        /// <summary>
        /// Scratch holders for the two formatted address lines; GetContactImageNName overwrites
        /// both for each card before reading them, so no value carries from one salon to the next.
        /// </summary>
        string add1, add2;

        /// <summary>
        /// Sets up the page chrome, the four shared actions and the first cards from the cache; the
        /// server check happens later, in OnAppearing.
        /// </summary>
        public RENSANORContactPage()
        {
            // Any exception thrown during setup is caught and dropped, so the page still shows
            // with whatever was built up to that point and no message.
            try
            {
                InitializeComponent();
                // Background colour comes from app settings and the background image from a shared
                // helper, so both follow the configured theme.
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;
                BindingContext = viewModel = new RENSANORContactPageViewModel();
                NavigationPage.SetHasNavigationBar(this, false);
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
                // Must be filled before SetContactList runs, because that method hands this list
                // to every salon and each card reads its four entries by index.
                ShareOptions = new List<RENSANORSalonOption>();
                ShareOptions.Add(new RENSANORSalonOption { Icon = "icon_hours", Title = "DETAILS", Color = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactOpeningHoursColor"]), TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactDetailsIconColor"]) });
                ShareOptions.Add(new RENSANORSalonOption { Icon = "icon_direction", Title = "DIRECTIONS", Color = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactOpeningDirectionsColor"]), TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactDirectionsIconColor"]) });
                ShareOptions.Add(new RENSANORSalonOption { Icon = "icon_call", Title = "CALL THE SALON", Color = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactOpeningCallColor"]), TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactCallIconColor"]) });
                ShareOptions.Add(new RENSANORSalonOption { Icon = "icon_share", Title = "SHARE", Color = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactOpeningShareColor"]), TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactShareIconColor"]) });
                // Builds cards from whatever is already cached; on a first run with no cache
                // nothing is drawn until GetSalonListAsync saves a list and calls this again.
                SetContactList();
                // DisplayAlert returns a task that is not awaited here, so construction finishes
                // while the alert is still showing.
                if (RENSANORFunctions.CheckAppVersion())
                {
                    DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
                }
            }
            catch (Exception)
            {

            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // GetLastUpdateDate is async void and not awaited, so OnAppearing returns at once and
            // the cards may be rebuilt later when the reply arrives; it runs on every appearance,
            // including a return from another page.
            GetLastUpdateDate();
        }

        void SetContactList()
        {
            // Reads the cached salon JSON through the platform IUserInfo service; when it returns
            // null, the current cards and the Salons list stay as they are.
            string list = DependencyService.Get<IUserInfo>().GetSalonList();
            if (list != null)
            {
                Salons = JsonConvert.DeserializeObject<List<RENSANORSalon>>(list);
                // to add weekdays to method viw weekday model
                for (int i = 0; i < Salons.Count; i++)
                {
                    // SalonOpeningTime is split on commas into one week entry per piece, kept in
                    // source order. GetWeekGrid reads index 0 as Sunday and 1 to 6 as Monday to
                    // Saturday, so a salon with fewer than seven pieces gets a blank card. For
                    // example, "A: x,B: y" yields two entries with Day "A: x" and " B: y", and any
                    // space after a comma is kept.
                    string[] weekdays = Salons[i].SalonOpeningTime.Split(',');
                    List<RENSANORSalonWeek> SalonOpeningDays = new List<RENSANORSalonWeek>();
                    foreach (var day in weekdays)
                    {
                        SalonOpeningDays.Add(new RENSANORSalonWeek { Day = day });
                    }

                    // Assigns the shared ShareOptions list by reference, so all salons see the
                    // same four entries.
                    Salons[i].Options = ShareOptions;
                    Salons[i].WeekOptions = SalonOpeningDays;
                    // Fixed caption stored on each salon before its card is built.
                    Salons[i].BookingButtonText = "Make Booking";

                    for (int j = 0; j < Salons[i].Team.Count; j++)
                    {
                        // j % 3 cycles three background and name-colour pairs. Members 0, 3, 6 get
                        // circle_pink with ContactTeamMember1Color, members 1, 4, 7 get
                        // circle_yellow with ContactTeamMember2Color, and members 2, 5, 8 get
                        // circle_blue with ContactTeamMember3Color.
                        int temp = j % 3;
                        if (temp == 0)
                        {
                            Salons[i].Team[j].BackImage = "circle_pink";
                            Salons[i].Team[j].NameColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactTeamMember1Color"]);
                        }
                        else
                        {
                            Salons[i].Team[j].BackImage = temp == 1 ? "circle_yellow" : "circle_blue";
                            Salons[i].Team[j].NameColor = temp == 1 ? (Color)(Xamarin.Forms.Application.Current.Resources ["ContactTeamMember2Color"]) : (Color)(Xamarin.Forms.Application.Current.Resources ["ContactTeamMember3Color"]);
                        }
                    }
                }
                // Clearing first makes a repeated call replace the cards instead of adding a
                // second set.
                stkContact.Children.Clear();
                // Cards are added in list order, one per salon.
                foreach (RENSANORSalon temp in Salons)
                {
                    stkContact.Children.Add(GetContactFrame(temp));
                }
            }
        }

        void Handle_ScrollLeft(object sender, System.EventArgs e, ScrollView scrollviewer)
        {
            // Each tap moves the strip 98 units left (88 + 10), stopping at the start. Example:
            // from ScrollX 50 the target is -48, which is clamped to 0.
            double x = scrollviewer.ScrollX - (88 + 10);
            if (x < 0)
            {
                x = 0;
            }
            // ScrollToAsync is not awaited; the animated scroll runs while the handler returns.
            scrollviewer.ScrollToAsync(x, scrollviewer.ScrollY, true);
        }

        void Handle_ScrollRight(object sender, System.EventArgs e, ScrollView scrollviewer, StackLayout stackMember)
        {
            // Each tap moves 98 units right, capped at the member stack's width minus 294.
            // Example: with a width of 600 the cap is 306, so from ScrollX 250 the target of 348
            // is cut to 306.
            double x = scrollviewer.ScrollX + (88 + 10);
            if (x > stackMember.Width - 294)
            {
                x = stackMember.Width - 294;
            }
            scrollviewer.ScrollToAsync(x, scrollviewer.ScrollY, true);
        }

        void Handle_CollapseExpand(object sender, System.EventArgs e, StackLayout stkOtherDetails, RENSANORSalon contact, Map map)
        {
            // The button's ClassId holds the toggle state: "101" means collapsed and "102" means
            // expanded. Any other value falls to the else branch and collapses the block.
            if ((sender as Button).ClassId== "101")
            {
                (sender as Button).Image = "icon_down_expand";
                (sender as Button).ClassId = "102";
                // Showing the details block reveals the opening hours grid, the team strip and the
                // map together.
                stkOtherDetails.IsVisible = true;
                // The map is re-centred on the salon with a 1000 m radius on every expand, so it
                // is framed correctly even if it was laid out while hidden.
                map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(contact.GeocodeLatitude, contact.GeocodeLongitude),
                                Distance.FromMeters(1000)), true);
            }
            else
            {
                (sender as Button).Image = "icon_left_collapse";
                (sender as Button).ClassId = "101";
                // Collapsing only hides the block; its views stay built and are shown again on the
                // next expand.
                stkOtherDetails.IsVisible = false;
            }
        }

        /// <summary>
        /// Builds one 90-wide member tile. Row 0 holds the tinted background image and the round
        /// photo in the same cell, because the background is never given a row and defaults to 0.
        /// Row 1 holds the name, and the tint and name colours come from the cycle set in
        /// SetContactList.
        /// </summary>
        public Grid SetTeamMemberTemplate(RENSANORSalonTeamMember model)
        {
            Grid mainGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5, 5, 5, 5),
                WidthRequest = 90,
            };

            mainGrid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(1, GridUnitType.Auto)
            });

            mainGrid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(0.5, GridUnitType.Star)
            });

            var back = new RENSANORTintedImage()
            {
                Source = ImageSource.FromFile(model.BackImage),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TintColor = model.NameColor
            };

            var photo = new CircleImage()
            {
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // new Uri throws for a non-empty value that is not an absolute URI. Nothing here
            // catches that, so it reaches GetContactFrame's catch and the whole salon card becomes
            // an empty Frame.
            if (!string.IsNullOrEmpty(model.Imageurl))
            {
                photo.Source = ImageSource.FromUri(new Uri(model.Imageurl));
            }
            else
            {
                photo.Source = ImageSource.FromFile("no_img_circle");
            }

            // The photo is 72 units square on iOS and 80 on every other platform.
            photo.WidthRequest = Xamarin.Forms.Device.RuntimePlatform == "iOS" ? 72 : 80;
            photo.HeightRequest = Xamarin.Forms.Device.RuntimePlatform == "iOS" ? 72 : 80;

            // Name fallback order is NickName, then FirstName, then "NA". Example: NickName "" and
            // FirstName "Sam" shows "Sam"; both empty shows "NA".
            var name = new Label()
            {
                Text = string.IsNullOrEmpty(model.NickName) == true ? string.IsNullOrEmpty(model.FirstName) ? "NA" : model.FirstName : model.NickName,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(2, 2, 2, 2),
                TextColor = model.NameColor,
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Center
            };

            // Adding the background first places it beneath the photo, because later children of a
            // Grid cell are drawn on top.
            mainGrid.Children.Add(back);
            mainGrid.Children.Add(photo);
            mainGrid.Children.Add(name);

            Grid.SetRow(photo, 0);
            Grid.SetRow(name, 1);
            return mainGrid;
        }


        /// <summary>
        /// Builds one salon card: a header and action row that always show, then a hidden details
        /// block with the opening hours, the team strip (unless anonymous) and a map.
        /// </summary>
        public Frame GetContactFrame(RENSANORSalon contact)
        {
            // Any exception while building this card, including those thrown from GetWeekGrid,
            // GetMemberStk or GetContactImageNName, returns an empty Frame, so one bad salon
            // leaves a blank slot instead of stopping the others.
            try
            {
                Frame main = new Frame
                { 
                    OutlineColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]),
                    Padding = new Thickness(0, 0, 0, 0),
                    Margin = new Thickness(15, 5, 15, 5),
                    CornerRadius = 0
                };
                StackLayout stackMain = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };
                // Starts hidden; only Handle_CollapseExpand changes its IsVisible.
                StackLayout stkOtherDetails = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, Spacing = 0, IsVisible = false };

                // The opening hours grid is always the first child of the details block.
                stkOtherDetails.Children.Add(GetWeekGrid(contact.WeekOptions, contact.BookingButtonText,contact));


                // In anonymous mode the team strip is left out, so the block holds only the hours
                // grid and the map.
                if (!contact.AnonymousMode)
                {
                    stkOtherDetails.Children.Add(GetMemberStk(contact.Team));
                }

                // The map and a transparent BoxView share cell 0,0. The BoxView is added later, so
                // it sits on top and receives the tap, while the disabled map stays still.
                Grid stackmap = new Grid();

                BoxView boxMap = new BoxView(){ HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor =  Color.Transparent };
                TapGestureRecognizer mapTap = new TapGestureRecognizer();
                mapTap.Tapped += (object s, EventArgs e) =>
                {
                    // InvariantCulture forces a '.' decimal point. Under a culture that writes
                    // 51.5 as "51,5", the comma would blur into the one that separates latitude
                    // from longitude.
                    Device.OpenUri(new Uri("https://www.google.co.uk/maps/search/?api=1&query=" + contact.GeocodeLatitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + contact.GeocodeLongitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                };
                boxMap.GestureRecognizers.Add(mapTap);

                // Fixed 140-unit height; the map shows one pin at the salon's coordinates labelled
                // with its name.
                Map map = new Map() { VerticalOptions = LayoutOptions.StartAndExpand, HeightRequest = 140 };

                // Disabling the map and its zoom, rotate and location controls keeps it a static
                // preview; interaction goes through the overlay tap instead.
                map.IsEnabled = false;
                map.Pins.Add(new Pin { Position = new Position(contact.GeocodeLatitude, contact.GeocodeLongitude), Type = PinType.Place, Label = contact.Name});
                map.UiSettings.ZoomControlsEnabled = false;
                map.UiSettings.RotateGesturesEnabled = false;
                map.UiSettings.MyLocationButtonEnabled = false;
                map.MyLocationEnabled = false;

                stackmap.Children.Add(map, 0, 0);
                stackmap.Children.Add(boxMap, 0, 0);

                stkOtherDetails.Children.Add(stackmap);
                // The header and action row are added to stackMain before the details block is
                // appended, so the card reads top to bottom as header, actions, then details.
                GetContactImageNName(stackMain, stkOtherDetails, contact, map);
                stackMain.Children.Add(stkOtherDetails);

                // The finished stack becomes the content of the square white frame returned to
                // SetContactList.
                main.Content = stackMain;
                return main;
            }
            catch (Exception)
            {
                return new Frame();
            }

        }

        /// <summary>
        /// Builds the card header (image, name, two address lines, a Send Email link and the hidden
        /// arrow button) and the four-tile action row. It also wires every tap handler, and each
        /// handler captures this salon and its details block.
        /// </summary>
        void GetContactImageNName(StackLayout stackMain, StackLayout stkOtherDetails, RENSANORSalon contact, Map map)
        {
            StackLayout stackAddress = new StackLayout() 
            { 
                HorizontalOptions = LayoutOptions.FillAndExpand, 
                VerticalOptions = LayoutOptions.StartAndExpand,
                Spacing = 0,
                HeightRequest = 60,
                Orientation = StackOrientation.Horizontal
            };

            
            // A 48-unit square salon image, or a bundled placeholder when ImageLink is empty; the
            // same Uri rule as member photos applies.
            Image contactImage = new Image(){ Aspect = Aspect.AspectFill, HeightRequest = 48, WidthRequest = 48, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, Margin=new Thickness(10,10,10,5), };
            if (!string.IsNullOrEmpty(contact.ImageLink))
            {
                contactImage.Source = ImageSource.FromUri(new Uri(contact.ImageLink));
            }
            else
            {
                contactImage.Source = ImageSource.FromFile("no_img_square");
            }

            // Three auto-height rows hold the name, the first address line and the second address
            // line.
            Grid gridAddresses = new Grid(){ RowSpacing = 0, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, Margin = new Thickness(0, 0), Padding = new Thickness(0), MinimumWidthRequest = 100 };
            gridAddresses.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) }); //icon+name
            gridAddresses.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) }); //add1
            gridAddresses.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) }); //add2 

            gridAddresses.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) }); //longest
            Label contactName = new Label { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]), FontSize = 12, Margin = new Thickness(0,7,0,10) };
            contactName.Text = contact.Name;

            // The first line is Address1, plus ", " and Address2 when Address2 is not empty.
            // Example: "1 Main St" and "Unit 2" give "1 Main St, Unit 2".
            add1 = contact.Address1;
            // Only the empty string is tested here and below, so a null part counts as present and
            // is joined with its separator.
            if (contact.Address2 != "")
            {
                add1 = add1 + ", " + contact.Address2;
            }

            // Reset to null so that null can mean that no part of the second line has been added
            // yet.
            add2 = null;
            if (contact.Address3 != "")
            {
                add2 = contact.Address3;
            }

            if (contact.Address4 != "")
            {
                // Address4 follows Address3 after ", ", or stands alone when Address3 was empty.
                // Example: "Town" and "County" give "Town, County".
                add2 = add2 == null ? contact.Address4 : add2 + ", " + contact.Address4;
            }

            // The postcode is joined with "," and no space, so "Town" and "PC1" give "Town,PC1".
            if (add2 != null && contact.PostCode != "")
            {
                add2 = add2 + "," + contact.PostCode;
            }

            if (add2 == null)
            {
                // Runs when neither Address3 nor Address4 was set; joining null with PostCode
                // yields PostCode alone, and an empty PostCode gives "".
                add2 = add2 + contact.PostCode;
            }


            Label contactAdd1 = new Label { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]), Margin = new Thickness(0,0,0,0),FontSize = 10 };

            Label contactAdd2 = new Label { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]), Margin = new Thickness(0,0,0,0),  FontSize = 10 };
            contactAdd1.Text = add1;
            contactAdd2.Text = add2;

            gridAddresses.Children.Add(contactName, 0, 0);
            gridAddresses.Children.Add(contactAdd1, 0, 1);
            gridAddresses.Children.Add(contactAdd2, 0, 2);

            // Both address labels span two columns, so they can run under the Send Email link.
            Grid.SetColumnSpan(contactAdd1, 2);
            Grid.SetColumnSpan(contactAdd2, 2);

            StackLayout stackSendEmail = new StackLayout() { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(0, 0, 5, 0) };
            Label sendEmail = new Label { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LinkColour"]), FontSize = 12 };
            sendEmail.Text = "Send Email";
            // A 1-unit-high, 60-wide box drawn just under the Send Email label acts as its
            // underline.
            BoxView boxSendEmail = new BoxView() { HorizontalOptions = LayoutOptions.End, HeightRequest = 1, WidthRequest = 60, Margin = new Thickness(0, -5, 0, 0), VerticalOptions = LayoutOptions.CenterAndExpand, BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactSendEmailTextColor"])};

            stackSendEmail.Children.Add(sendEmail);
            stackSendEmail.Children.Add(boxSendEmail);

            TapGestureRecognizer sendEmailTap = new TapGestureRecognizer();
            sendEmailTap.Tapped += (object s, EventArgs e) =>
            {
                try
                {
                    // Opens a mailto link to the salon; any failure, such as a value that cannot
                    // form a URI, is caught and dropped with no message.
                    Device.OpenUri(new Uri("mailto:" + contact.EmailAddress));
                }
                catch (Exception)
                {

                }

            };
            stackSendEmail.GestureRecognizers.Add(sendEmailTap);

            // The Send Email link goes in column 1 of row 0, beside the salon name.
            gridAddresses.Children.Add(stackSendEmail, 1, 0);

            // Starts hidden, with ClassId "101" (collapsed). Both its click and the DETAILS tap
            // pass this same button to Handle_CollapseExpand, so the two triggers share one toggle
            // state.
            Button btnArrow = new Button(){ IsVisible=false,Image="icon_left_collapse", HeightRequest = 31,WidthRequest=30,HorizontalOptions=LayoutOptions.End,VerticalOptions=LayoutOptions.Start,Margin = new Thickness(0, 10, 0, 0),ClassId="101" };
            btnArrow.Clicked += (object s, EventArgs e) =>
            {
                Handle_CollapseExpand(btnArrow,null,stkOtherDetails,contact,map);
            };

            stackAddress.Children.Add(contactImage);
            stackAddress.Children.Add(gridAddresses);
            stackAddress.Children.Add(btnArrow);

            stackMain.Children.Add(stackAddress);

            // Needs at least four entries, read by fixed index; fewer throws and is caught by
            // GetContactFrame.
            List<RENSANORSalonOption> otherDetailsStack = contact.Options;

            // Star widths 2.5 : 2 : 2.5 : 1 split the row in eighths. Example: with 320 units
            // available the columns get 100, 80, 100 and 40.
            Grid shareGrid = new Grid(){ HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(5, 5, 5, 5), HeightRequest = 50 };
            shareGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.5, GridUnitType.Star) });
            shareGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            shareGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.5, GridUnitType.Star) });
            shareGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Index 0 is DETAILS, 1 DIRECTIONS, 2 CALL THE SALON and 3 SHARE, matching the order
            // in the constructor.
            StackLayout details = GetOptionsStk(otherDetailsStack[0].Title, otherDetailsStack[0].Icon, otherDetailsStack[0].Color, otherDetailsStack[0].TintColor);
            StackLayout directions = GetOptionsStk(otherDetailsStack[1].Title, otherDetailsStack[1].Icon, otherDetailsStack[1].Color, otherDetailsStack[1].TintColor);
            StackLayout call = GetOptionsStk(otherDetailsStack[2].Title, otherDetailsStack[2].Icon, otherDetailsStack[2].Color, otherDetailsStack[2].TintColor);
            StackLayout share = GetOptionsStk(otherDetailsStack[3].Title, otherDetailsStack[3].Icon, otherDetailsStack[3].Color, otherDetailsStack[3].TintColor);

            shareGrid.Children.Add(details);
            shareGrid.Children.Add(directions);
            shareGrid.Children.Add(call);
            shareGrid.Children.Add(share);

            // Column order here sets which tile each handler below is attached to.
            Grid.SetColumn(details, 0);
            Grid.SetColumn(directions, 1);
            Grid.SetColumn(call, 2);
            Grid.SetColumn(share, 3);


            TapGestureRecognizer detailsTapped = new TapGestureRecognizer();
            detailsTapped.Tapped += (object s, EventArgs e) =>
            {
                // Tapping DETAILS toggles the details block through the hidden arrow button, the
                // only visible way to expand it.
                Handle_CollapseExpand(btnArrow,null,stkOtherDetails,contact,map);
            };
            details.GestureRecognizers.Add(detailsTapped);

            TapGestureRecognizer contactTapped = new TapGestureRecognizer();
            contactTapped.Tapped += (object s, EventArgs e) =>
            {
                // The call tile passes the details block and map as well, but the dialling depends
                // only on the salon's phone number.
                HandlCallButtonTap(stkOtherDetails, contact, map);
            };
            call.GestureRecognizers.Add(contactTapped);

            TapGestureRecognizer directionTapped = new TapGestureRecognizer();
            directionTapped.Tapped += (object s, EventArgs e) =>
            {
                // Opens driving directions from the device's current location to the salon's
                // coordinates, using the same invariant number formatting as the map tap.
                Device.OpenUri(new Uri("https://maps.google.co.uk/maps?t=m&f=d&saddr=Current+Location&daddr=" + contact.GeocodeLatitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + contact.GeocodeLongitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            };
            directions.GestureRecognizers.Add(directionTapped);

            TapGestureRecognizer shareTapped = new TapGestureRecognizer();
            shareTapped.Tapped += (object s, EventArgs e) =>
            {
                // Shares through the platform IShareable service; the text is ShareMessage, a
                // newline, then FacebookPage.
                IShareable shareable = DependencyService.Get<IShareable>();
                shareable.OpenShareIntent(contact.ShareMessage + "\n" + contact.FacebookPage);
            };
            share.GestureRecognizers.Add(shareTapped);

            // The action row is added after the header, directly under it.
            stackMain.Children.Add(shareGrid);

        }

        public void HandlCallButtonTap(StackLayout stkOtherDetails, RENSANORSalon contact, Map map)
        {
            try
            {
                // A null or empty phone number shows a validation alert instead of dialling.
                if (string.IsNullOrEmpty(contact.PhoneNumber))
                {
                    RENSANORDialogs.ShowValidationAlert("Specify the number to start the call.");
                }
                else
                {
                    // Spaces are removed before building the tel URI. Example: "0123 456" becomes
                    // "tel:0123456".
                    Device.OpenUri(new Uri(string.Format("tel:{0}", contact.PhoneNumber.Replace(" ", ""))));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds one action tile: an 18-unit tinted icon above an 8-point caption in the given
        /// text colour.
        /// </summary>
        public StackLayout GetOptionsStk(string optionText, string optionImage, Color textColor, Color tintColor)
        {
            StackLayout stkOption = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Spacing = 0 };
            RENSANORTintedImage optionIcon = new RENSANORTintedImage
            {
                TintColor = tintColor,
                HeightRequest = 18,
                WidthRequest = 18,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile(optionImage)
            };
            Label lblOptionText = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center, TextColor = textColor, FontSize = 8, Text = optionText, Margin = new Thickness(0, 5, 0, 0) };
            stkOption.Children.Add(optionIcon);
            stkOption.Children.Add(lblOptionText);
            return stkOption;
        }

        /// <summary>
        /// Lays out a white rounded card as a 3-column, 5-row grid. Row 0 is the "Opening hours"
        /// heading, row 1 holds Monday to Wednesday, and row 2 holds Thursday to Saturday. Row 3
        /// holds Sunday with the website and booking tiles, and row 4 holds the about-us text.
        /// </summary>
        public Frame GetWeekGrid(List<RENSANORSalonWeek> options, string buttonText, RENSANORSalon contact)
        {
            Color LineColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]);
            Color PinkColor = (Color)(Xamarin.Forms.Application.Current.Resources ["PinkColor"]);
            Color WhiteColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]);
            Color BlackColor = (Color)(Xamarin.Forms.Application.Current.Resources ["BlackColor"]);
            Color Green = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]);

            Frame main = new Frame() { Margin = new Thickness(15, 5, 15, 5), HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, HasShadow = true, BackgroundColor = WhiteColor, Padding = new Thickness(0), IsClippedToBounds = true };
            Grid overAllDay = new Grid() { Padding = new Thickness(5), HorizontalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 5, 0, 5), RowSpacing = 5, VerticalOptions = LayoutOptions.FillAndExpand };
            overAllDay.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            overAllDay.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            overAllDay.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            overAllDay.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            overAllDay.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            overAllDay.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            overAllDay.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            overAllDay.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            // The heading is built with GetAddressOrWebsiteStack and later spans all three
            // columns.
            StackLayout address = GetAddressOrWebsiteStack("Opening hours",false);

            //1st Monday
            Frame monday = new Frame();
            // A day counts as closed when its lower-cased text contains "close", so "Closed" and
            // "CLOSED" both match. Indexes 1 to 6 map to Monday to Saturday.
            if (options[1].Day.ToLower().Contains("close"))
                monday = GetClosedDayFrame(options[1].Day, PinkColor);
            else
                monday = GetWeekDayFrame(options[1].Day, PinkColor);

            //2nd Tuesday
            Frame Tuesday = new Frame();
            if (options[2].Day.ToLower().Contains("close"))
                Tuesday = GetClosedDayFrame(options[2].Day, PinkColor);
            else
                Tuesday = GetWeekDayFrame(options[2].Day, PinkColor);

            //3rd Wednesday
            Frame Wednesday = new Frame();
            if (options[3].Day.ToLower().Contains("close"))
                Wednesday = GetClosedDayFrame(options[3].Day, PinkColor);
            else
                Wednesday = GetWeekDayFrame(options[3].Day, PinkColor);

            //4th Thursday
            Frame Thursday = new Frame();
            if (options[4].Day.ToLower().Contains("close"))
                Thursday = GetClosedDayFrame(options[4].Day, PinkColor);
            else
                Thursday = GetWeekDayFrame(options[4].Day, PinkColor);

            //5th  Friday
            Frame  Friday= new Frame();
            if (options[5].Day.ToLower().Contains("close"))
                Friday = GetClosedDayFrame(options[5].Day, PinkColor);
            else
                Friday = GetWeekDayFrame(options[5].Day, PinkColor);

            //6th   Saturday
            Frame Saturday = new Frame();
            if (options[6].Day.ToLower().Contains("close"))
                Saturday = GetClosedDayFrame(options[6].Day, PinkColor);
            else
                Saturday = GetWeekDayFrame(options[6].Day, PinkColor);

            //7th a    Sunday
            Frame  Sunday= new Frame();
            // Index 0 is Sunday and is placed last, in row 3 column 0.
            if (options[0].Day.ToLower().Contains("close"))
                Sunday = GetClosedDayFrame(options[0].Day, PinkColor);
            else
                Sunday = GetWeekDayFrame(options[0].Day, PinkColor);

            //7th b
            Frame website = GetWebsiteFrame(options[0].Day, options[0].TimeSlot, PinkColor);

            //8th
            Frame makeBooking = GetMakeBookingFrame(options[0].Day, options[0].TimeSlot, PinkColor);

            // A null AboutUs becomes "", so the label is still created and the row keeps its
            // place.
            StackLayout aboutUs = GetAboutUsStack(contact.AboutUs??"", false);
            TapGestureRecognizer websiteTap = new TapGestureRecognizer();
            websiteTap.Tapped += (object s, EventArgs e) =>
            {
                try
                {
                    // Opens the configured website link; a null or malformed link throws inside
                    // the try and is dropped with no message.
                    Device.OpenUri(new Uri(App.AppSettings.WebsiteLink));
                }
                catch (Exception)
                {
                }
            };
            website.GestureRecognizers.Add(websiteTap);

            TapGestureRecognizer makeBookingTap = new TapGestureRecognizer();
            makeBookingTap.Tapped += (object s, EventArgs e) =>
            {
                // Each tap replaces the global basket, dropping any earlier items, and seeds it
                // with today's date and the salon's booking settings.
                App.GlobalBasket = new RENSANORGlobalBasket();
                App.GlobalBasket.SelectedDate = DateTime.Now;
                App.GlobalBasket.BasketItems = new List<RENSANORBasketItem>();
                App.GlobalBasket.SalonID = contact.SalonID;
                App.GlobalBasket.SalonName = contact.Name;
                App.GlobalBasket.AnonymousMode = contact.AnonymousMode;
                App.GlobalBasket.PhoneNumber = contact.PhoneNumber;
                App.GlobalBasket.ClosedDays = contact.ClosedDays;
                App.GlobalBasket.SpecialDays = contact.SpecialDays;
                App.GlobalBasket.SpecialDayMessage = contact.SpecialDayMessage;
                App.GlobalBasket.BookingMessage = contact.OnlineBookingsBookingScreenMessage;
                // Replacing MainPage with a new NavigationPage resets the navigation stack, so
                // this page is not on the back stack of the booking flow.
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new RENSANORSelectSalonPage(true));
            };
            makeBooking.GestureRecognizers.Add(makeBookingTap);

            // Children are added first and then given their cells, because the Grid.SetColumn and
            // SetRow calls below set attached properties on each view.
            overAllDay.Children.Add(address);
            overAllDay.Children.Add(monday);
            overAllDay.Children.Add(Tuesday);
            overAllDay.Children.Add(Wednesday);
            overAllDay.Children.Add(Thursday);
            overAllDay.Children.Add(Friday);
            overAllDay.Children.Add(Saturday);
            overAllDay.Children.Add(Sunday);
            overAllDay.Children.Add(website);
            overAllDay.Children.Add(makeBooking);
            overAllDay.Children.Add(aboutUs);

            Grid.SetColumn(address, 0);

            Grid.SetColumn(monday, 0);
            Grid.SetColumn(Tuesday, 1);
            Grid.SetColumn(Wednesday, 2);

            Grid.SetColumn(Thursday, 0);
            Grid.SetColumn(Friday, 1);
            Grid.SetColumn(Saturday, 2);

            Grid.SetColumn(Sunday, 0);
            Grid.SetColumn(website, 1);
            Grid.SetColumn(makeBooking, 2);

            Grid.SetColumn(aboutUs, 0);

            // The heading and about-us rows span all three columns; every other tile fills one
            // cell.
            Grid.SetColumnSpan(address, 3);
            Grid.SetColumnSpan(aboutUs, 3);

            Grid.SetRow(address, 0);
            Grid.SetRow(monday, 1);
            Grid.SetRow(Tuesday, 1);
            Grid.SetRow(Wednesday, 1);
            Grid.SetRow(Thursday, 2);
            Grid.SetRow(Friday, 2);
            Grid.SetRow(Saturday, 2);
            Grid.SetRow(Sunday, 3);
            Grid.SetRow(website, 3);
            Grid.SetRow(makeBooking, 3);
            Grid.SetRow(aboutUs, 4);
            main.Content = overAllDay;
            return main;
        }

        /// <summary>
        /// Runs Device.OpenUri on a thread-pool task for the configured website link; being async
        /// void, a caller cannot await it or catch its errors.
        /// </summary>
        public async void OpenWebsiteInBrowser()
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                Device.OpenUri(new Uri(App.AppSettings.WebsiteLink));
            });
        }

        /// <summary>
        /// Builds an open-day tile. A pink outer frame shows around a grid inset by 1 unit, which
        /// draws a thin pink border. The 20-unit top row holds the day name and the 60-unit bottom
        /// row holds the time on white.
        /// </summary>
        public Frame GetWeekDayFrame(string dayText, Color PinkColor)
        {
            Frame main = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["PinkColor"]) };

            Grid dayGrid = new Grid() { HorizontalOptions = LayoutOptions.FillAndExpand, RowSpacing = 0, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(1, 1, 1, 1) };
            dayGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(20, GridUnitType.Absolute) });
            dayGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(60, GridUnitType.Absolute) });

            // The day name is the text before the first ':'. Example: "Mon: 9:00 - 17:00" gives
            // "Mon", shown as "MON".
            var firstTextArr = dayText.Split(':');
            // Splitting on the day name plus ':' keeps the colons inside the time. For the example
            // above, index 1 is " 9:00 - 17:00". Text with no ':' leaves only one piece, so index
            // 1 throws and the card falls to GetContactFrame's catch.
            string[] secondTextArr = dayText.Split(new string[] { firstTextArr[0] + ":" }, StringSplitOptions.None);

            Label day = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, VerticalOptions = LayoutOptions.FillAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]), FontSize = 10 };
            day.Text = firstTextArr[0].ToUpper();

            Label time = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, VerticalOptions = LayoutOptions.FillAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]), FontSize = 10 };
            // " - " becomes a line break, so the example shows " 9:00" above "17:00".
            time.Text = secondTextArr[1].Replace(" - ", "\n");


            Frame secondFrame = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]) };
            secondFrame.Content = time;

            dayGrid.Children.Add(day);
            dayGrid.Children.Add(secondFrame);

            Grid.SetRow(day, 0);
            Grid.SetRow(secondFrame, 1);

            main.Content = dayGrid;

            return main;
        }

        /// <summary>
        /// Builds a closed-day tile with the same pink-bordered layout as an open day; the lower
        /// cell shows the "closed" image tinted pink instead of a time.
        /// </summary>
        public Frame GetClosedDayFrame(string dayText, Color PinkColor)
        {
            Frame main = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["PinkColor"]) };

            Grid dayGrid = new Grid() { HorizontalOptions = LayoutOptions.FillAndExpand, RowSpacing = 0, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(1, 1, 1, 1) };
            dayGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(20, GridUnitType.Absolute) });
            dayGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(60, GridUnitType.Absolute) });

            // Only the day name before the first ':' is used, so text without a ':' still works
            // here, unlike in GetWeekDayFrame.
            var firstTextArr = dayText.Split(':');


            Label day = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, BackgroundColor = Color.Transparent, HorizontalTextAlignment = TextAlignment.Center, VerticalOptions = LayoutOptions.FillAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]), FontSize = 10 };
            day.Text = firstTextArr [0].ToUpper();

            RENSANORTintedImage close = new RENSANORTintedImage() { TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["PinkColor"]), HeightRequest = 30, WidthRequest = 30, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Source = "closed" };

            Frame secondFrame = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]) };
            secondFrame.Content = close;

            dayGrid.Children.Add(day);
            dayGrid.Children.Add(secondFrame);

            Grid.SetRow(day, 0);
            Grid.SetRow(secondFrame, 1);

            main.Content = dayGrid;

            return main;
        }
        /// <summary>
        /// Builds the website tile: a pink frame around a white frame with a 2-unit margin, holding
        /// one 70-unit row with an icon above a "WEBSITE" caption, both in
        /// ContactWebsiteImageTintColor.
        /// </summary>
        public Frame GetWebsiteFrame(string dayText, string timeSlot, Color PinkColor)
        {
            Frame main = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["PinkColor"]) };
            Frame secondFrame = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(2), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]) };

            Grid dayGrid = new Grid() { HorizontalOptions = LayoutOptions.FillAndExpand, RowSpacing = 0, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(1, 1, 1, 1) };
            dayGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(70, GridUnitType.Absolute) });

            var firstTextArr = dayText.Split(':');

            Label title = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent, HorizontalTextAlignment = TextAlignment.Center, VerticalOptions = LayoutOptions.FillAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactWebsiteImageTintColor"]), FontSize = 8 };
            title.Text = "WEBSITE";

            RENSANORTintedImage image = new RENSANORTintedImage() { TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactWebsiteImageTintColor"]), HeightRequest = 30, WidthRequest = 30, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Source = "checkout" };

            Frame innerFrame = new Frame() { BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0, 0, 0, -5), Padding = new Thickness(0), HasShadow = false };
            // The stack's pink background fills the inner area, and its -5 bottom margin, like the
            // inner frame's, lets it run past the bottom edge of the row.
            StackLayout innerStack = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(1, 1, 1, -5), Orientation = StackOrientation.Vertical, BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["PinkColor"]) };
            innerStack.Children.Add(image);
            innerStack.Children.Add(title);
            innerFrame.Content = innerStack;
            dayGrid.Children.Add(innerFrame);

            Grid.SetRow(innerFrame, 0);

            secondFrame.Content = dayGrid;
            main.Content = secondFrame;

            return main;
        }

        /// <summary>
        /// Builds the booking tile with the same layout as the website tile, using the booking
        /// background and tint colours, the "booking" image and a "MAKE BOOKING" caption.
        /// </summary>
        public Frame GetMakeBookingFrame(string dayText, string timeSloat, Color PinkColor)
        {
            Frame main = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactMakeBookingBackgroundColor"]) };
            Frame secondFrame = new Frame() { HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(2, 2, 2, 2), Padding = new Thickness(0), BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["WhiteColor"]) };

            Grid dayGrid = new Grid() { HorizontalOptions = LayoutOptions.FillAndExpand, RowSpacing = 0, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(1, 1, 1, 1) };
            dayGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(70, GridUnitType.Absolute) });

            var firstTextArr = dayText.Split(':');

            Label title = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent, HorizontalTextAlignment = TextAlignment.Center, VerticalOptions = LayoutOptions.FillAndExpand, TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactMakeBookingTintColor"]), FontSize = 8 };
            title.Text = "MAKE BOOKING";

            RENSANORTintedImage image = new RENSANORTintedImage() { TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactMakeBookingTintColor"]), HeightRequest = 30, WidthRequest = 30, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Source = "booking" };

            Frame innerFrame = new Frame() { BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 6, VerticalOptions = LayoutOptions.FillAndExpand, IsClippedToBounds = true, Margin = new Thickness(0, 0, 0, -5), Padding = new Thickness(0), HasShadow = false };
            StackLayout innerStack = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(1, 1, 1, -5), Padding = new Thickness(0), Orientation = StackOrientation.Vertical, BackgroundColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactMakeBookingBackgroundColor"]) };
            innerStack.Children.Add(image);
            innerStack.Children.Add(title);
            innerFrame.Content = innerStack;
            dayGrid.Children.Add(innerFrame);

            Grid.SetRow(innerFrame, 0);

            secondFrame.Content = dayGrid;
            main.Content = secondFrame;

            return main;
        }

        /// <summary>
        /// Builds the 140-high team strip: a left arrow, a horizontal scroll view of member tiles,
        /// and a right arrow, in that order.
        /// </summary>
        public StackLayout GetMemberStk(List<RENSANORSalonTeamMember> listMembers)
        {
           StackLayout stkSalonMembers = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing=0,
                HeightRequest=140
            };

            // Horizontal scrolling lets any number of 90-wide member tiles fit; the arrows give
            // tap-based paging on top of normal swiping.
            ScrollView scrollMembers = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions=LayoutOptions.CenterAndExpand
            };

            StackLayout stkMembers = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing=0
            };

            // One tile per member in list order, so tile position follows the same index as the
            // colour cycle set in SetContactList.
            foreach (var model in listMembers)
            {
                stkMembers.Children.Add(SetTeamMemberTemplate(model));
            }

            scrollMembers.Content = stkMembers;

            var imgLeft = new RENSANORTintedImage()
            {
                TintColor = (Color)(Xamarin.Forms.Application.Current.Resources ["ContactLeftRightArrowColor"]),
                HeightRequest = 18,
                WidthRequest = 18,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("icon_left_arrow_green")
            };
            TapGestureRecognizer moveLeft = new TapGestureRecognizer();
            moveLeft.Tapped += (object s, EventArgs e) =>
            {
               // Tapping the left arrow scrolls back one step, clamped at the start.
               Handle_ScrollLeft(imgLeft, null, scrollMembers);
            };
            imgLeft.GestureRecognizers.Add(moveLeft);

            var imgRight = new RENSANORTintedImage()
            {
                TintColor =   (Color)(Xamarin.Forms.Application.Current.Resources ["ContactLeftRightArrowColor"]),
                HeightRequest = 18,
                WidthRequest = 18,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("icon_right_arrow_green")
            };
            TapGestureRecognizer moveRight = new TapGestureRecognizer();
            moveRight.Tapped += (object s, EventArgs e) =>
            {
                // The right arrow passes the member stack as well, because its width sets the
                // scroll cap.
                Handle_ScrollRight(imgRight, null, scrollMembers, stkMembers);
            };
            imgRight.GestureRecognizers.Add(moveRight);

            stkSalonMembers.Children.Add(imgLeft);
            stkSalonMembers.Children.Add(scrollMembers);
            stkSalonMembers.Children.Add(imgRight);

            return stkSalonMembers;
        }

        /// <summary>
        /// Wraps the given text in a single 10-point label coloured LineColor, centred in its own
        /// stack; isLink does not change the result.
        /// </summary>
        public StackLayout GetAddressOrWebsiteStack(string address, bool isLink = false)
        {
            StackLayout stkLocation = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };

            Label lblLocation = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 10,
                Text = address
            };
            lblLocation.TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]);
            stkLocation.Children.Add(lblLocation);
            return stkLocation;
        }

        /// <summary>
        /// Builds the same centred single-label stack as GetAddressOrWebsiteStack, here filled with
        /// the salon's about-us text.
        /// </summary>
        public StackLayout GetAboutUsStack(string address, bool isLink = false)
        {
            StackLayout stkLocation = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };

            Label lblLocation = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 10,
                Text = address
            };
            lblLocation.TextColor = (Color)(Xamarin.Forms.Application.Current.Resources ["LineColor"]);
            stkLocation.Children.Add(lblLocation);
            return stkLocation;
        }

        /// <summary>
        /// Asks the server for its latest refresh stamp and triggers a full salon refetch when that
        /// stamp differs from the one stored after the last successful fetch.
        /// </summary>
        public async void GetLastUpdateDate()
        {
            RENSANORLastUpdateDateResponse result = await viewModel.GetLastUpdatedDate();
            // With no connection, an alert is shown and the cached cards stay as they are.
            if (result.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (result.IsSuccess && result.Data != null)
            {
                // The stored stamp is written by GetSalonListAsync and cleared to "" by
                // GetServiceListAsync on failure.
                var local_refreshedOn = DependencyService.Get<IUserInfo>().GetSalonLastUpdatedDate();

                if (!string.IsNullOrEmpty(local_refreshedOn))
                {
                    // Both stamps are parsed with the exact invariant format "yyyy/MM/dd
                    // HH:mm:ss". A parse that fails leaves DateTime.MinValue, so two unparsable
                    // stamps compare equal and skip the refresh, while one unparsable stamp forces
                    // it.
                    DateTime.TryParseExact(local_refreshedOn, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out DateTime fetchedDateResult);

                    DateTime.TryParseExact(result.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out DateTime current_RefreshedOn);
                    // Any difference, earlier or later, triggers a refetch; the stored stamp is
                    // not required to be older.
                    if (fetchedDateResult != current_RefreshedOn)
                    {
                        GetSalonListAsync(true, result.Data.RefreshedOn);
                    }
                }
                else
                {
                    // An empty stored stamp, on a first run or after a failed service fetch,
                    // always forces a full refetch.
                    GetSalonListAsync(true, result.Data.RefreshedOn);
                }
            }
        }

        /// <summary>
        /// Refetches salons when hasDataChanged is true; otherwise it only rebuilds the cards from
        /// the existing cache.
        /// </summary>
        public async void GetSalonListAsync(bool hasDataChanged, string RefreshedOn)
        {
            if (hasDataChanged)
            {
                // The loading indicator covers only the salon list request; each service request
                // below shows its own.
                RENSANORDialogs.ShowLoading();
                RENSANORSalonContactList result = await viewModel.GetSalonListAsync();
                RENSANORDialogs.HideLoading();
                if (result.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (result.IsSuccess && result.Data != null && result.Data.Salons != null && result.Data.Salons.Count > 0)
                {
                    // The list is saved before SetContactList runs, because that method reads from
                    // the cache and not from this reply.
                    DependencyService.Get<IUserInfo>().SaveSalonList(JsonConvert.SerializeObject(result.Data.Salons));
                    SetContactList();

                    // The service cache is emptied first, so the appends from the calls below
                    // build a fresh list and do not add to entries from an earlier fetch.
                    DependencyService.Get<IUserInfo>().SaveServiceList("");
                    foreach (RENSANORSalon salon in result.Data.Salons)
                    {
                        // Each call is async void and not awaited, so the service requests for all
                        // salons run concurrently and may finish in any order.
                        GetServiceListAsync(salon.SalonID);
                    }
                    // The stamp is saved as soon as the service requests start, not when they
                    // finish; a service request that fails later clears it again.
                    DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate(RefreshedOn);
                }
            }
            else
            {
                SetContactList();
            }
        }

        /// <summary>
        /// Fetches one salon's services and appends them, tagged with the salon ID, to the shared
        /// service cache.
        /// </summary>
        public async void GetServiceListAsync(string SalonId)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORServiceList result = await viewModel.GetSalonServiceListAsync(SalonId);
            RENSANORDialogs.HideLoading();
            if (result.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (result.IsSuccess)
            {
                // A successful reply with no services appends nothing and leaves the stored stamp
                // alone.
                if (result.Data != null && result.Data.Services != null && result.Data.Services.Count > 0)
                {
                    var list = DependencyService.Get<IUserInfo>().GetServiceList();
                    // Stamping the salon ID onto the data lets entries in the shared cache be
                    // matched to their salon.
                    result.Data.SalonID = SalonId;

                    // Read, append, save: the stored list is deserialized, extended by one entry
                    // and written back; an empty cache starts a new one-entry list.
                    if (!string.IsNullOrEmpty(list))
                    {
                        var savedlist = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(list);
                        savedlist.Add(result.Data);
                        DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(savedlist));
                    }
                    else
                    {
                        List<RENSANORServiceListData> newlist = new List<RENSANORServiceListData>();
                        newlist.Add(result.Data);
                        DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(newlist));
                    }
                }
            }
            else
            {
                // Any other failure clears the stored stamp, so the next GetLastUpdateDate finds
                // it empty and refetches every salon and service.
                DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate("");
            }
        }
	}
}
