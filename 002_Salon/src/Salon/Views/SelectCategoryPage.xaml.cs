/*
 * Loads a salon's services and shows their subcategories as a tappable list that opens a service
 * page. On the first appearance, UpdateServices reads the cached service list from IUserInfo if it
 * has an entry for this salon, and otherwise fetches it from the cloud store behind a loading
 * dialog. It then collapses the services into Category rows, followed by a final "SEE ALL" row.
 * Under one API_KEY value, names containing "  fav" are shown in upper case and the original text
 * is kept in fav, so selection can pass that text on. Any failure leaves the list unset and shows
 * a message in ListLbl.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Linq;
using Salon.Controls;
using Salon.Models;
using Salon.Services;
using Salon.Interfaces;
using FFImageLoading.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using iOS = Xamarin.Forms.PlatformConfiguration.iOS;

namespace Salon.Views
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class SelectCategoryPage : ContentPage
	{
        /// <summary>
        /// Starts false, so only the first OnAppearing loads data; returning from a pushed page
        /// keeps the existing list.
        /// </summary>
        bool firstRun;
        string SalonID;
        string fav;

		public SelectCategoryPage (string salonID, Boolean fromBasket = false)
		{
			InitializeComponent ();

            NavigationPage.SetHasNavigationBar(this, false);
            On<iOS>().SetUseSafeArea(true);

            MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
            MainBG.Source = RENSANORFunctions.BackgroundImageSource();
            Header.LogoURL = App.AppSettings.LogoImage;
            // Opening from the basket sets IsChild to false.
            Header.IsChild = !fromBasket;

            SalonID = salonID;
        }

        public class Category
        {
            public string Name { get; set; }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clears any highlight left from the last tap when the page shows again.
            ListServices.SelectedItem = null;
            if (!firstRun)
            {
                firstRun = !firstRun;
                UpdateServices();
            }
        }

        public void ListServices_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                // Resetting the selection raises this handler again with null, which the outer
                // check ignores, and lets the same row be tapped twice.
                ListServices.SelectedItem = null;
                Category c = (Category)e.SelectedItem;

                // Displayed fav names were upper-cased, so this swaps in the original text. fav
                // holds only the last matching name.
                if(App.API_KEY == "YOUR-API-KEY" && c.Name.Contains("  FAV"))
                {
                    c.Name = fav;
                }

                var servicePage = new SelectServicePage(c.Name);
                Navigation.PushAsync(servicePage);
            }
        }
        async void UpdateServices()
        {

            try
            {
                var json = DependencyService.Get<IUserInfo>().GetServiceList();
                List<RENSANORService> serviceList;

                // A cache entry counts only when it matches this SalonID; otherwise the services
                // are fetched.
                if (!String.IsNullOrEmpty(json) && JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(json).Any(x => x.SalonID == SalonID))
                {
                    RENSANORServiceListData cachedData = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(json).FirstOrDefault(x => x.SalonID == SalonID);
                    serviceList = cachedData.Services;
                }
                else
                {
                    RENSANORDialogs.ShowLoading();
                    var serviceManager = new RENSANORCloudDataStore();
                    var result = await serviceManager.GetSalonServiceListAsync(SalonID);
                    RENSANORDialogs.HideLoading();
                    if (result.IsSuccess && result.Data != null)
                    {
                        serviceList = result.Data.Services;
                    }
                    else
                    {
                        // Caught below, which shows the "No services found." message.
                        throw new Exception("no services found");
                    }
                }


                var services = new List<Category>();

                string current = "";
                // A row is added only when SubCategory differs from the previous item's, so
                // A,A,B,A gives A,B,A.
                foreach (var item in serviceList)
                {
                    if (current != item.SubCategory)
                    {
                        current = item.SubCategory;
                        services.Add(new Category { Name = item.SubCategory });
                    }
                }
                services.Add(new Category { Name = "SEE ALL" });

                if (App.API_KEY == "YOUR-API-KEY")
                {
                    foreach (var item in services)
                    {
                        if (item.Name.ToLower().Contains("  fav"))
                        {
                            fav = item.Name;
                            item.Name = item.Name.ToUpper();
                        }
                    }
                }

                this.ListServices.ItemsSource = services;

            }
            catch (Exception)
            {
                ListLbl.Text = "No services found.";
            }
        }
    }
}
