/*
 * Builds an expandable card for each salon passed in, listing its team with a switch per person
 * that edits their favourite flag directly on the shared Salons list. The constructor stores the
 * list and then calls FetchContent, which adds one auto-height row to ContentBase per salon and
 * fills it. Tapping a salon's header row shows or hides its team list, resizes the salon image and
 * rotates the arrow. Clicked_Save serialises the whole Salons list to JSON, including the changed
 * flags and re-sorted teams. It hands the JSON to the IUserInfo service and then offers to
 * navigate back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using System.Runtime.CompilerServices;
using Salon.Interfaces;
using Salon.Services;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Salon.Models;
using FFImageLoading.Work;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Salon.Views
{
    public partial class GGStylistsPage : ContentPage
    {
        /// <summary>
        /// Shared by the card builder and Clicked_Save; the switches change the stylist objects
        /// inside it, so saving picks up every toggle without a separate copy.
        /// </summary>
        public List<RENSANORSalon> Salons;

        public GGStylistsPage(List<RENSANORSalon> salons)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
            MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
            MainBG.Source = RENSANORFunctions.BackgroundImageSource();
            Header.LogoURL = App.AppSettings.LogoImage;
            // Must be assigned before FetchContent runs, because FetchContent iterates this list.
            Salons = salons;

            FetchContent();
        }

        void FetchContent()
        {
            // Row index into ContentBase, one row per salon, so the third salon lands in row 2.
            int i = 0;

            foreach (RENSANORSalon salon in Salons)
            {
                var baseStack = new StackLayout { VerticalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Vertical, Spacing = 10, Margin = new Thickness(10, 0), Padding = 10 };

                // Columns are the image at its requested size, the name taking the remaining
                // width, and a fixed 30-unit column for the arrow.
                var grid = new Grid { VerticalOptions = LayoutOptions.StartAndExpand, ColumnSpacing = 10, ColumnDefinitions = new ColumnDefinitionCollection {

                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = 30 }
                    }
                };

                var salonImage = new CachedImage { HeightRequest = 70, WidthRequest = 70, Source = salon.ImageLink, Aspect = Aspect.AspectFill };
                var nameLbl = new Label { Text = salon.Name, VerticalTextAlignment = TextAlignment.Center, FontSize = 12, TextColor = Color.FromHex(App.AppSettings.TextColor) };

                var expand_img = new CachedImage { HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Center, Margin = new Thickness(0, 0, 10, 0), Aspect = Aspect.AspectFit, WidthRequest = 20, HeightRequest = 20, Source = "down_arrow_green", Transformations = new List<ITransformation>() { new TintTransformation() { EnableSolidColor = true, HexColor = App.AppSettings.ButtonColor } } };

                // Hidden until the header is tapped; it holds the column headings and one row per
                // team member.
                var stylistStack = new StackLayout { IsVisible = false, VerticalOptions = LayoutOptions.StartAndExpand, Padding = 0, Margin = 0 };

                grid.Children.Add(salonImage, 0, 0);
                grid.Children.Add(nameLbl, 1, 0);
                grid.Children.Add(expand_img, 2, 0);
                baseStack.Children.Add(grid);
                baseStack.Children.Add(stylistStack);

                var salonTapped = new TapGestureRecognizer();
                // The handler captures this iteration's stylistStack, salonImage and expand_img,
                // so each card toggles only itself. Collapsing restores the image to 70 and turns
                // the arrow back to 0 degrees. Expanding shrinks the image to 40 and turns the
                // arrow to 180 degrees, each rotation over 250 ms.
                salonTapped.Tapped += async (s, e) =>
                {
                    if (stylistStack.IsVisible)
                    {
                        stylistStack.IsVisible = false;
                        salonImage.WidthRequest = 70;
                        salonImage.HeightRequest = 70;

                        await expand_img.RotateTo(0, 250, Easing.CubicInOut);
                    }
                    else
                    {
                        stylistStack.IsVisible = true;
                        salonImage.WidthRequest = 40;
                        salonImage.HeightRequest = 40;

                        await expand_img.RotateTo(180, 250, Easing.CubicInOut);
                    }
                };
                grid.GestureRecognizers.Add(salonTapped);

                // Favourites sort first because the negated key puts false before true, and ties
                // sort by first name. For example, favourite Zoe sits above non-favourite Amy. The
                // sorted list replaces the salon's Team, so this order is also what Clicked_Save
                // stores.
                salon.Team = salon.Team.OrderBy(x => !x.IsGGFavourite).ThenBy(x => x.FirstName).ToList();

                var headerStack = new StackLayout { VerticalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor).MultiplyAlpha(0.2) };

                var headerLbl = new Label { Text = "Stylist", FontSize = 10, TextColor = Color.FromHex(App.AppSettings.TextColor) };
                var favHeaderLbl = new Label { HorizontalOptions = LayoutOptions.EndAndExpand, Text = "Favourite", FontSize = 10, TextColor = Color.FromHex(App.AppSettings.TextColor) };

                headerStack.Children.Add(headerLbl);
                headerStack.Children.Add(favHeaderLbl);

                stylistStack.Children.Add(headerStack);

                foreach (var stylist in salon.Team)
                {
                    // Favourite rows use the button colour at 0.5 alpha and the others at 0.2; the
                    // Toggled handler below repeats the same choice.
                    var stylistBase = new Grid { VerticalOptions = LayoutOptions.StartAndExpand, Padding = 5, BackgroundColor = stylist.IsGGFavourite ? Color.FromHex(App.AppSettings.ButtonColor).MultiplyAlpha(0.5) : Color.FromHex(App.AppSettings.ButtonColor).MultiplyAlpha(0.2), ColumnSpacing = 10, ColumnDefinitions = new ColumnDefinitionCollection
                        {
                            new ColumnDefinition {Width = 60},
                            new ColumnDefinition {Width = GridLength.Star},
                            new ColumnDefinition {Width = GridLength.Auto}
                        }
                    };

                    // An image URL containing "noimage" in any letter case falls back to the
                    // icon_tm resource.
                    var stylistImage = new CachedImage { HeightRequest = 60, WidthRequest = 60, Aspect = Aspect.AspectFill, DownsampleToViewSize = true, Source = stylist.Imageurl.ToLower().Contains("noimage") ? "icon_tm" : stylist.Imageurl };

                    stylistBase.Children.Add(stylistImage, 0, 0);

                    // Builds the display name. For example, first name Sam, nickname Sammy and
                    // last name Lee give Sam "Sammy" Lee. A nickname equal to the first name is
                    // skipped, and an empty last name adds nothing.
                    var username = stylist.FirstName;

                    if (!String.IsNullOrEmpty(stylist.NickName))
                    {
                        if(stylist.NickName != username)
                        {
                            username = $"{username} \"{stylist.NickName}\"";
                        }
                    }

                    if (!String.IsNullOrEmpty(stylist.LastName))
                    {
                        username = $"{username} {stylist.LastName}";
                    }

                    var nameLabel = new Label { Text = username, VerticalTextAlignment = TextAlignment.Center, FontSize = 12, TextColor = Color.FromHex(App.AppSettings.TextColor), LineBreakMode = LineBreakMode.WordWrap };

                    stylistBase.Children.Add(nameLabel, 1, 0);

                    var stylistSwitch = new Switch { WidthRequest = 40, VerticalOptions = LayoutOptions.Center, Margin = new Thickness(0, 0, 10, 0), OnColor = Color.FromHex(App.AppSettings.ButtonColor), IsToggled = stylist.IsGGFavourite };

                    // Writes the new state straight into the stylist object and recolours its row.
                    // The team is not re-sorted until FetchContent runs again when a new page is
                    // built.
                    stylistSwitch.Toggled += (s, e) =>
                    {
                        stylist.IsGGFavourite = stylistSwitch.IsToggled;
                        stylistBase.BackgroundColor = stylistSwitch.IsToggled ? Color.FromHex(App.AppSettings.ButtonColor).MultiplyAlpha(0.5) : Color.FromHex(App.AppSettings.ButtonColor).MultiplyAlpha(0.2);
                    };

                    stylistBase.Children.Add(stylistSwitch, 2, 0);

                    stylistStack.Children.Add(stylistBase);
                }

                // A new Auto row per salon lets each card grow when its team list is shown.
                ContentBase.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                ContentBase.Children.Add(baseStack, 0, i);

                i++;
            }
        }

        async void Clicked_Save(object sender, EventArgs eArgs)
        {
            // Stores every salon, not only the changed ones, before the dialog appears, so the
            // save stands whichever answer is chosen.
            DependencyService.Get<IUserInfo>().SaveSalonList(JsonConvert.SerializeObject(Salons));

            // Answering Yes pops this page; No leaves the user here.
            if (await RENSANORDialogs.ShowConfirmation("Would you like to go back to the 'Me' page?", "Changes saved successfully", "Yes", "No"))
            {
                await Navigation.PopAsync();
            }
        }
    }
}
