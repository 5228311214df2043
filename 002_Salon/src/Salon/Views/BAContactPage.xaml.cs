/*
 * Builds a contact screen that shows each salon as a card with a photo, address, call and email
 * buttons, a booking button, opening hours, a team carousel and a static map. Each time the page
 * appears, GetLastUpdatedDate compares a stored refresh timestamp with the server's. When they
 * differ, it downloads salons, per-salon services and app settings into IUserInfo storage; when
 * they match, it reloads settings from storage. Either way it then posts DrawContactCard to the
 * main thread. DrawContactCard clears Contact_Base and rebuilds it from the stored salon list and
 * App.AppSettings, varying the layout by comparing App.API_KEY with fixed constants. The
 * notRegistered constructor flag swaps the bottom bar for a register button and changes the
 * booking button's text and target page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Salon.Views
{
	/// <summary>
	/// Class Salon.Views.BAContactPage.
	/// </summary>
	public class BAContactPage : global::Xamarin.Forms.ContentPage
	{
		/// <summary>
		/// Created in the constructor and also set as BindingContext. It supplies every network
		/// call made in GetLastUpdatedDate.
		/// </summary>
		private global::Salon.ViewModels.RENSANORContactPageViewModel _viewModel;
		/// <summary>
		/// Set once in the constructor. DrawContactCard reads it later for the booking button's
		/// text and the page that button opens.
		/// </summary>
		private bool _notRegistered;
		#pragma warning disable 0169, 0649
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::Xamarin.Forms.Grid BaseGrid;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::FFImageLoading.Forms.CachedImage MainBG;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::Salon.Controls.RENSANORHeaderStackLayout Header;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::Xamarin.Forms.Grid Contact_Base;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::Salon.Controls.RENSANORBottomTabsStackLayout BottomBar;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::Xamarin.Forms.Frame RegisterFrame;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::Xamarin.Forms.Button RegisterButton;
		#pragma warning restore 0169, 0649
		
		/// <summary>
		/// With notRegistered true, the register frame replaces the bottom tab bar and each salon's
		/// booking button opens that salon's service list instead of the booking flow. No data is
		/// loaded here; loading waits for OnAppearing.
		/// </summary>
		public BAContactPage(bool notRegistered = false)
		{
			// Must run first: it loads the XAML and assigns MainBG, Header, RegisterFrame and the
			// other named fields, which stay null until it returns.
			this.InitializeComponent();
			// Uses App.AppSettings as already loaded. The same styling is applied again after
			// GetLastUpdatedDate refreshes or reloads the settings.
			MainBG.BackgroundColor = Xamarin.Forms.Color.FromHex(App.AppSettings.BackgroundColour);
			MainBG.Source =Services.RENSANORFunctions.BackgroundImageSource();
			Header.LogoURL = App.AppSettings.LogoImage;
			_notRegistered = notRegistered;
			// One view model instance serves both as the binding context and as the source of the
			// data calls.
			this.BindingContext = _viewModel = new ViewModels.RENSANORContactPageViewModel();
			NavigationPage.SetHasNavigationBar(this, false);
			Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
			// The alert is not awaited, so the constructor goes on while it is shown.
			if (Services.RENSANORFunctions.CheckAppVersion())
			{
				DisplayAlert("Alert", Services.RENSANORConstants.kMsgUpdatedVersion, "OK");
			}
			// Exactly one of the register frame and the bottom bar ends up visible, chosen by the
			// flag.
			RegisterFrame.IsVisible = _notRegistered;
			BottomBar.IsVisible = !_notRegistered;
			if (_notRegistered)
			{
				// Falls back to white while no settings object is loaded. For example, with
				// AppSettings null both the button text and the frame background become white.
				RegisterButton.TextColor = (App.AppSettings != null) ? Color.FromHex(App.AppSettings.HighlightTextColorReverse) : Color.White;
				RegisterFrame.BackgroundColor = (App.AppSettings != null) ? Color.FromHex(App.AppSettings.ButtonColor) : Color.White;
				RegisterButton.FontSize = 15;
				// This handler is attached only in the not-registered case. It pushes the login
				// page with true, the same call OnRegisterClicked makes.
				RegisterButton.Clicked += (s, e) =>
				{
					Navigation.PushAsync(new RENSANORLoginPage(true));
				};
			}	
		}
		
		/// <summary>
		/// Runs on every appearance, including a return from a pushed page, so the freshness check
		/// and the full redraw repeat each time. Errors inside GetLastUpdatedDate are caught there,
		/// not here.
		/// </summary>
		protected async override void OnAppearing()
		{
			base.OnAppearing();
			await GetLastUpdatedDate();
		}
		
		/// <summary>
		/// forceSync true makes the stored timestamp count as missing, which forces a full download
		/// whenever the server date parses. Every failure is raised as an Exception carrying a
		/// user-facing message, and the single catch at the end shows it.
		/// </summary>
		private async System.Threading.Tasks.Task GetLastUpdatedDate(bool forceSync = false)
		{
			try
			{
				// The loading indicator is hidden only at the end of the successful path.
				Services.RENSANORDialogs.ShowLoading();
				// A small call that returns only the server's last refresh time. The larger
				// downloads below run only when it differs from the stored value.
				var APIdate = await _viewModel.GetLastUpdatedDate();
				if(APIdate.NoInternet)
				{
					throw new Exception("Internet isn't available. Please check your network connections and try again.");
				}
				if (!APIdate.IsSuccess || APIdate.Data == null)
				{
					throw new Exception("Error retrieving data. Please try again later.");
				}
				string SalonLastDate=DependencyService.Get<Interfaces.IUserInfo>().GetSalonLastUpdatedDate();
				// A missing stored date or a forced sync is replaced with a fixed early date, so
				// it differs from any real server date.
				if(string.IsNullOrEmpty(SalonLastDate)|forceSync)
				{
					SalonLastDate="1900/01/01 00:00:00";
				}
				// Both strings must match the yyyy/MM/dd HH:mm:ss pattern exactly. A string that
				// does not parse leaves its variable at DateTime.MinValue, the default for a
				// failed TryParseExact.
				DateTime.TryParseExact(SalonLastDate, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None, out DateTime setLastDAte);
				DateTime.TryParseExact(APIdate.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None, out DateTime apiLastDAte);
				// The test is plain inequality, so a server date that is older than the stored one
				// also triggers a refresh.
				var CheckUpdate= setLastDAte!=apiLastDAte;
				if(CheckUpdate)
				{
					// Refresh order: salon list, then services for each salon, then settings, then
					// the timestamp. Any step that throws stops the sequence at that point.
					var result = await _viewModel.GetSalonListAsync();
					if (result.NoInternet)
					{
						throw new Exception("Internet isn't available. Please check your network connections and try again.");
					}
					// An empty salon list counts as an error, so storage is never overwritten with
					// zero salons.
					if (!result.IsSuccess || result.Data == null || result.Data.Salons== null || result.Data.Salons.Count<1)
					{
						throw new Exception("Error retrieving salons data. Please try again later.");
					}
					// The salon list is saved before the services and settings. If a later step
					// throws, the new list stays stored but the timestamp keeps its old value, so
					// the next appearance downloads everything again.
					DependencyService.Get<Interfaces.IUserInfo>().SaveSalonList(Newtonsoft.Json.JsonConvert.SerializeObject(result.Data.Salons));
					// Empties the stored service list so the loop below builds it from scratch
					// instead of appending to data from the previous sync.
					DependencyService.Get<Interfaces.IUserInfo>().SaveServiceList("");
					foreach (var salon in result.Data.Salons)
					{
						// One request per salon, each awaited in turn; three salons mean three
						// calls in a row.
						var resultService = await _viewModel.GetSalonServiceListAsync(salon.SalonID);
						if (resultService.NoInternet)
						{
							throw new Exception("Internet isn't available. Please check your network connections and try again.");
						}
						
						// Read-modify-write of the stored JSON: each salon's service data is
						// appended to what earlier iterations saved. For example, after salon A
						// the store holds [A], and after salon B it holds [A, B].
						var serviceString = DependencyService.Get<Interfaces.IUserInfo>().GetServiceList();
						// Tags the service data with its salon's ID so entries in the combined
						// list can be told apart.
						resultService.Data.SalonID=salon.SalonID;
						if (!string.IsNullOrEmpty(serviceString))
						{
							var serviceList = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Models.RENSANORServiceListData>>(serviceString);
							serviceList.Add(resultService.Data);
							DependencyService.Get<Interfaces.IUserInfo>().SaveServiceList(Newtonsoft.Json.JsonConvert.SerializeObject(serviceList));
						}
						else
						{
							var serviceList = new System.Collections.Generic.List<Models.RENSANORServiceListData>() { resultService.Data };
							DependencyService.Get<Interfaces.IUserInfo>().SaveServiceList(Newtonsoft.Json.JsonConvert.SerializeObject(serviceList));
						}
					}
					// Settings come last among the downloads. A missing AppSettings object is
					// treated as an error, just like a failed request.
					var resultSettings = await _viewModel.GetSettingsAsync();
					if (resultSettings.NoInternet)
					{
						throw new Exception("Internet isn't available. Please check your network connections and try again.");
					}
					if (!resultSettings.IsSuccess || resultSettings.AppSettings == null)
					{
						throw new Exception("Error retrieving app data. Please try again later.");
					}
					// Settings are set in memory and stored before the timestamp. The timestamp is
					// therefore written last, only once every download has succeeded.
					Salon.App.AppSettings = resultSettings.AppSettings;
					DependencyService.Get<Interfaces.IUserInfo>().SaveSettingsData(Newtonsoft.Json.JsonConvert.SerializeObject(resultSettings.AppSettings));
					DependencyService.Get<Interfaces.IUserInfo>().SaveSalonLastUpdatedDate(APIdate.Data.RefreshedOn);
					// Reapplies the settings-driven colours to the app resources and to this
					// page's header, background and register controls, which the constructor
					// styled from the older settings.
					Services.RENSANORFunctions.SetResourceColor();
					Header.BackgroundColor = Color.FromHex(App.AppSettings.HeaderColor);
					Header.LogoURL = App.AppSettings.LogoImage;
					MainBG.Source =Services.RENSANORFunctions.BackgroundImageSource();
					RegisterFrame.BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor);
					RegisterButton.TextColor = Color.FromHex(App.AppSettings.HighlightTextColorReverse);
				}
				else
				{
					// Server unchanged: settings are deserialized from stored JSON instead of
					// fetched. The same styling steps as in the refresh branch follow.
					Salon.App.AppSettings =Newtonsoft.Json.JsonConvert.DeserializeObject<Models.RENSANORAppSettings>(DependencyService.Get<Interfaces.IUserInfo>().GetSettingsData());
					Services.RENSANORFunctions.SetResourceColor();
					Header.BackgroundColor = Color.FromHex(App.AppSettings.HeaderColor);
					Header.LogoURL = App.AppSettings.LogoImage;
					MainBG.Source =Services.RENSANORFunctions.BackgroundImageSource();
					RegisterFrame.BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor);
					RegisterButton.TextColor = Color.FromHex(App.AppSettings.HighlightTextColorReverse);
				}
				// Drawing is posted to the main thread because it creates views and adds them to
				// the page.
				Device.BeginInvokeOnMainThread(()=>{
					DrawContactCard();
				});
				Services.RENSANORDialogs.HideLoading();
			}
			catch (Exception ex)
			{
				// Shows the exception's message; the messages thrown above are written for the
				// user.
				Services.RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
		}
		
		/// <summary>
		/// Rebuilds Contact_Base from scratch. It adds a key-dependent links row, then an optional
		/// key-dependent button row, then one card per salon, each in the next grid row. Each card
		/// is built inside its own try, so a salon that fails to build adds only its partial layout
		/// while later salons are still drawn. An error outside those blocks stops the drawing and
		/// shows an alert.
		/// </summary>
		private async void DrawContactCard()
		{
			string status = string.Empty;
			try
			{
				// Clearing first stops cards from piling up, since this runs after every
				// appearance.
				Contact_Base.Children.Clear();
				Xamarin.Forms.Color TextColor = Xamarin.Forms.Color.FromHex(App.AppSettings.TextColor);
				Xamarin.Forms.Color ButtonColor = Xamarin.Forms.Color.FromHex(App.AppSettings.ButtonColor);
				Xamarin.Forms.Color ButtonTextColor = Xamarin.Forms.Color.FromHex(App.AppSettings.HighlightTextColorReverse);
				// Branches on App.API_KEY; the first constant adds no links row at all.
				if(App.API_KEY== "YOUR_CLIENT_API_KEY_1")
				{
				}else if(App.API_KEY== "YOUR_CLIENT_API_KEY_2")
				{
					// This key gets a website text button followed by a single Instagram icon
					// instead of the general social links row.
					Button link = new Button
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Start,
						CornerRadius = 10,
						HeightRequest = 30,
						Margin = new Thickness(25, 0, 25, 0),
						Text = "www.client-site.example",
						TextColor=ButtonColor,
						BackgroundColor=Xamarin.Forms.Color.Transparent,
						FontSize = 15,
					};
					link.Clicked += (object sender, EventArgs eArgs) =>
					{
						Navigation.PushAsync(new RENSANORWebPage("http://www.client-site.example/"));
					};
					// The row index equals the current child count, so each child added this way
					// lands in the next row. For example, with two children already present, this
					// one goes into row 2.
					Contact_Base.Children.Add(link, 0, Contact_Base.Children.Count+0);
					
					// A dark circular backdrop; it shares one cell of grd3 with the icon, which is
					// added after it and so draws on top.
					Frame one = new Frame
					{
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						VerticalOptions = LayoutOptions.Start,
						Margin = new Thickness(2, 2, 0, 0),
						HeightRequest = 40,
						WidthRequest = 40,
						CornerRadius = 20.0f,
						Padding = 0,
						HasShadow = false,
						BackgroundColor = Color.Black.MultiplyAlpha(0.7),
					};
					
					FFImageLoading.Forms.CachedImage insta = new FFImageLoading.Forms.CachedImage
					{
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						VerticalOptions = LayoutOptions.Start,
						Margin = 0,
						Aspect = Aspect.AspectFit,
						HeightRequest = 40,
						WidthRequest = 40,
						Source = "instagram.png"
					};
					TapGestureRecognizer iTapGestureRecognizer;
					iTapGestureRecognizer = new TapGestureRecognizer();
						iTapGestureRecognizer.Tapped += (object sender, EventArgs eArgs) =>
						{
							Device.OpenUri(new Uri(App.AppSettings.InstaLink));
					};
					insta.GestureRecognizers.Add(iTapGestureRecognizer);
					
					Grid grd3 = new Grid
					{
						VerticalOptions = LayoutOptions.StartAndExpand
					};
					grd3.Children.Add(one);
					grd3.Children.Add(insta);
					Contact_Base.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
					Contact_Base.Children.Add(grd3, 0, Contact_Base.Children.Count+0);
				}else{
					// Default branch: the website link always comes first. Each social link is
					// added only when it is set and, after lowercasing, does not end in .com. For
					// example, a Facebook value ending in .com is left out, while one ending in a
					// page path is kept.
					SocialMedia web = new SocialMedia{Icon="icon_web",Target=App.AppSettings.WebsiteLink };
					Grid linksGrid = new Grid{ ColumnSpacing=0 };
					linksGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
					linksGrid.ColumnDefinitions = new ColumnDefinitionCollection{};
					linksGrid.Margin =new Thickness(20,10,20,0);
					List<SocialMedia> Links = new List<SocialMedia>{ web };
					if (!string.IsNullOrEmpty(App.AppSettings.FacebookLink)&&!App.AppSettings.FacebookLink.ToLower().EndsWith(".com", StringComparison.CurrentCulture))
					{
						Links.Add(new SocialMedia { Icon="facebook.png", Target=App.AppSettings.FacebookLink });
					}
					if (!string.IsNullOrEmpty(App.AppSettings.InstaLink)&&!App.AppSettings.InstaLink.ToLower().EndsWith(".com", StringComparison.CurrentCulture))
					{
						Links.Add(new SocialMedia { Icon="instagram.png", Target=App.AppSettings.InstaLink });
					}
					if (!string.IsNullOrEmpty(App.AppSettings.TwitterLink)&&!App.AppSettings.TwitterLink.ToLower().EndsWith(".com", StringComparison.CurrentCulture))
					{
						Links.Add(new SocialMedia { Icon="twitter.png", Target=App.AppSettings.TwitterLink });
					}
					if (!string.IsNullOrEmpty(App.AppSettings.PrintestLink)&&!App.AppSettings.PrintestLink.ToLower().EndsWith(".com", StringComparison.CurrentCulture))
					{
						Links.Add(new SocialMedia { Icon="pinterest.png", Target=App.AppSettings.PrintestLink });
					}
					// Defines one star column fewer than there are links; each link is then placed
					// in column i.
					for (int i = 0; i < Links.Count-1; i++)
					{
						linksGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
					}
					// Each link gets a circular dark frame with its icon on top in the same cell,
					// and the icon carries the tap handler.
					for (int i = 0; i < Links.Count; i++)
					{
						var item = Links[i];
						Frame link = new Frame
						{
							HorizontalOptions = LayoutOptions.CenterAndExpand,
							VerticalOptions = LayoutOptions.Start,
							Margin = new Thickness(2, 2, 0, 0),
							HeightRequest = 40,
							WidthRequest = 40,
							CornerRadius = 20.0f,
							Padding = 0,
							HasShadow = false,
							BackgroundColor = Color.Black.MultiplyAlpha(0.7),
						};
						
						FFImageLoading.Forms.CachedImage img = new FFImageLoading.Forms.CachedImage
						{
							HorizontalOptions = LayoutOptions.CenterAndExpand,
							VerticalOptions = LayoutOptions.Start,
							Margin = 0,
							Aspect = Aspect.AspectFit,
							HeightRequest = 40,
							WidthRequest = 40,
							Source = item.Icon
						};
						TapGestureRecognizer tapGestureRecognizer;
						tapGestureRecognizer = new TapGestureRecognizer();
						// item is a fresh variable on each pass, so every handler opens its own
						// link's target.
						tapGestureRecognizer.Tapped += (object sender, EventArgs eArgs) =>
						{
							Device.OpenUri(new Uri(item.Target));
						};
						img.GestureRecognizers.Add(tapGestureRecognizer);
						linksGrid.Children.Add(link, i, 0);
						linksGrid.Children.Add(img, i, 0);
					}
					Contact_Base.Children.Add(linksGrid, 0, Contact_Base.Children.Count+0);
				}
				// With no stored salon list, a forced sync downloads one first. That sync also
				// posts another DrawContactCard to the main thread when it finishes.
				var savedSalon = DependencyService.Get<Interfaces.IUserInfo>().GetSalonList();
				if(string.IsNullOrEmpty(savedSalon)){
					await GetLastUpdatedDate(true);
				}
				// Reads storage again instead of using savedSalon, so a list just saved by the
				// forced sync is picked up.
				System.Collections.Generic.List<Models.RENSANORSalon> salons = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Models.RENSANORSalon>>(DependencyService.Get<Interfaces.IUserInfo>().GetSalonList());
				var orderedSalonList = new System.Collections.Generic.List<Models.RENSANORSalon>{ };
				if(App.API_KEY== "YOUR_CLIENT_API_KEY_3")
				{
					// Three passes pick salons by SalonSequence in the order 0, 2, 1, and salons
					// with any other sequence are dropped. For example, sequences [1, 0, 2, 5]
					// give the order 0, 2, 1, and the salon with 5 is not shown.
					for (int i = 0; i < 3; i++)
					{
						if(i==0){
							foreach (var s in salons)
							{
								if(s.SalonSequence==0)
								{
									orderedSalonList.Add(s);
								}
							}
						}
						if(i==1){
							foreach (var s in salons)
							{
								if(s.SalonSequence==2)
								{
									orderedSalonList.Add(s);
								}
							}
						}
						if(i==2){
							foreach (var s in salons)
							{
								if(s.SalonSequence==1)
								{
									orderedSalonList.Add(s);
								}
							}
						}
					}
				}else if(App.API_KEY== "YOUR_CLIENT_API_KEY_4"){
					// This key keeps the stored order and adds a terms button row above the salon
					// cards; it opens an in-app web page.
					orderedSalonList = salons;
					Button terms = new Button
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Start,
						CornerRadius = 10,
						HeightRequest = 30,
						Margin = new Thickness(25, 0, 25, 0),
						Text = "Terms and conditions",
						TextColor=ButtonTextColor,
						BackgroundColor=Color.FromHex(App.AppSettings.ButtonColor),
						FontSize = 12,
					};
					terms.Clicked += (object sender, EventArgs eArgs) =>
					{
						Navigation.PushAsync(new RENSANORWebPage("http://www.client-terms.example/terms-conditions/"));
					};
					Contact_Base.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
					Contact_Base.Children.Add(terms, 0, Contact_Base.Children.Count+0);
				}else if(App.API_KEY== "YOUR_CLIENT_API_KEY_5"){
					// This key keeps the stored order and adds a specials button that opens an
					// external page in the system browser.
					orderedSalonList = salons;
					Controls.XButton specials = new Controls.XButton{Text="Specials",Margin =new Thickness(25,0,25,0)};
					specials.Clicked += (s, e) => {
						Device.OpenUri(new Uri("https://www.client-offers.example/weekly-specials/"));
					};
					Contact_Base.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
					Contact_Base.Children.Add(specials, 0, Contact_Base.Children.Count+0);
				}else{
					// All other keys keep the salons in stored order with no extra row.
					orderedSalonList = salons;
				}
				// With more than one salon, each card's details start collapsed and get an expand
				// bar. A single salon shows its details at once and plays the directions hint.
				bool _multiSalon = orderedSalonList.Count > 1;
				for (int i = 0; i < orderedSalonList.Count; i++)
				{
					// The card's outer content, created before the try so the catch can still add
					// it to the grid after a failure.
					StackLayout BASE = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.StartAndExpand,
						Padding = 0,
						Orientation = StackOrientation.Vertical,
						Spacing = 20,
					};
					try{
						var salon = orderedSalonList[i];
						// One new Auto-height row per salon; the finished card is later added at
						// the next row index.
						Contact_Base.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
						StackLayout stk_summary = new StackLayout
						{
							HorizontalOptions = LayoutOptions.FillAndExpand,
							VerticalOptions = LayoutOptions.StartAndExpand,
							Padding = 0,
							Orientation = StackOrientation.Vertical,
							Spacing = 20,
						};
						
						// Header grid: the image spans all three rows of an 80-wide column, the
						// name sits in row 0, and the address lines go in rows 1 and 2.
						Grid name = new Grid
						{
							VerticalOptions = LayoutOptions.Start,
							ColumnSpacing = 15,
							RowSpacing = 2,
							HeightRequest = 60,
							Padding = 0,
							RowDefinitions = new RowDefinitionCollection {
								new RowDefinition { Height = GridLength.Star },
								new RowDefinition { Height = GridLength.Auto },
								new RowDefinition { Height = GridLength.Auto }
							},
							ColumnDefinitions = new ColumnDefinitionCollection {
								new ColumnDefinition { Width = 80 },
								new ColumnDefinition { Width = GridLength.Star },
							}
						};
						// Uses the local icon when ImageLink is empty or contains noimage in any
						// letter case; otherwise it loads the URL with disk caching.
						FFImageLoading.Forms.CachedImage cachedImage = new FFImageLoading.Forms.CachedImage{
							Margin=0,
							Source=!string.IsNullOrEmpty(salon.ImageLink) && !salon.ImageLink.ToLower().Contains("noimage")? Xamarin.Forms.ImageSource.FromUri(new System.Uri(salon.ImageLink)):Xamarin.Forms.ImageSource.FromFile("icon"),CacheType=FFImageLoading.Cache.CacheType.Disk, Aspect=Aspect.AspectFill,
							HeightRequest=60,
							WidthRequest=100,
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.Start
						};
						// Names under 25 characters use font size 16; longer names use 14.
						Xamarin.Forms.Label lblHeader =
							new Xamarin.Forms.Label
						{
							HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Start,
							VerticalTextAlignment = Xamarin.Forms.TextAlignment.Start,
							Text = salon.Name,
							TextColor = TextColor,
							FontSize = salon.Name.Length < 25 ?16 :14,
							LineBreakMode = LineBreakMode.WordWrap,
							Margin=new Thickness(0,0,10,0)
						};
						// First address line: Address1, with Address2 after a comma when it is
						// set.
						var address = salon.Address1;
						if (!string.IsNullOrEmpty(salon.Address2))
						{
							address += ", " + salon.Address2;
						}
						// Second line: Address3, then Address4 and PostCode after commas, but both
						// are appended only when Address3 is set. Without Address3 the postcode
						// alone is used. For example, Address3 empty, Address4 X and PostCode P
						// give just P, so X is not shown.
						var address2 = "";
						if (!string.IsNullOrEmpty(salon.Address3))
						{
							address2 = salon.Address3;
						}
						if (!string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(salon.Address4))
						{
							address2 += ", " + salon.Address4;
						}
						if(!string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(salon.PostCode))
						{
							address2 += ", " + salon.PostCode;
						}
						if (string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(salon.PostCode))
						{
							address2 = salon.PostCode;
						}
						
						// Lines over 35 characters drop from size 14 to 12, and MaxLines 1 keeps
						// each address to a single row.
						Xamarin.Forms.Label lblAddress1 = new Xamarin.Forms.Label
						{
							HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Start,
							VerticalTextAlignment = Xamarin.Forms.TextAlignment.End,
							TextColor = TextColor,
							FontSize = (address.Length > 35)?12 :14,
							Text =  address,
							MaxLines=1,
							Margin=new Thickness(0,0,10,0)
						};
						Xamarin.Forms.Label lblAddress2 = new Xamarin.Forms.Label
						{
							HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Start,
							VerticalTextAlignment = Xamarin.Forms.TextAlignment.End,
							TextColor = TextColor,
							FontSize = (address2.Length > 35)?12 :14,
							Text = address2,
							MaxLines=1,
							Margin=new Thickness(0,0,10,0)
						};
						// When address2 is empty, the first address line spans rows 1 and 2 so no
						// blank row is left under it.
						name.Children.Add(cachedImage, 0, 0);
						Grid.SetRowSpan(cachedImage, 3);
						name.Children.Add(lblHeader, 1, 0);
						//If address 2 is empty we'll span Address1 to end of grid
						if(string.IsNullOrEmpty(lblAddress2.Text)){
							name.Children.Add(lblAddress1, 1, 1);
							Grid.SetRowSpan(lblAddress1, 2);
						}else{
							name.Children.Add(lblAddress1, 1, 1);
							name.Children.Add(lblAddress2, 1, 2);
						}
						stk_summary.Children.Add(name);
						// This key hides the name and address grid, but the grid is still added to
						// the card.
						if(App.API_KEY== "YOUR_CLIENT_API_KEY_7")
						{
							name.IsVisible = false;
						}
						// One key draws the call and email controls, their icons and their borders
						// in the text colour; all others use the button colour.
						bool useTextColor = App.API_KEY== "YOUR_CLIENT_API_KEY_6";
						Grid btn_options = new Grid
						{
							VerticalOptions = LayoutOptions.Start,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							ColumnSpacing = 10,
							Margin =new Thickness(10,0,10,0),
							ColumnDefinitions = new ColumnDefinitionCollection {
								new ColumnDefinition { Width = GridLength.Star },
								new ColumnDefinition { Width = GridLength.Star },
							}
						};
						// The tint transformation recolours the icon to a solid colour taken from
						// the same hex setting the label uses.
						FFImageLoading.Forms.CachedImage call_img = new FFImageLoading.Forms.CachedImage { HeightRequest=25,WidthRequest=25,Margin=0,VerticalOptions=LayoutOptions.Center,HorizontalOptions=LayoutOptions.Start,Aspect = Aspect.AspectFit, Source = "icon_call", Transformations= new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>(){new FFImageLoading.Transformations.TintTransformation { EnableSolidColor=true, HexColor = useTextColor? App.AppSettings.TextColor:App.AppSettings.ButtonColor}}};
						
						Label call_lbl = new Xamarin.Forms.Label { 
							Text = "Call us",
							TextColor = useTextColor? Color.FromHex(App.AppSettings.TextColor) : ButtonColor,
							FontSize = 14,
							HorizontalTextAlignment=TextAlignment.Start,
							VerticalTextAlignment=TextAlignment.Center
						};
						FFImageLoading.Forms.CachedImage email_img = new FFImageLoading.Forms.CachedImage { HeightRequest=25,WidthRequest=25,Margin=0,VerticalOptions=LayoutOptions.Center,HorizontalOptions=LayoutOptions.Start,Aspect = Aspect.AspectFit, Source = "icon_email", Transformations= new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>(){new FFImageLoading.Transformations.TintTransformation { EnableSolidColor=true, HexColor = useTextColor? App.AppSettings.TextColor:App.AppSettings.ButtonColor}}};
						
						Label email_lbl = new Xamarin.Forms.Label { 
							Text = "Email us",
							TextColor = useTextColor? Color.FromHex(App.AppSettings.TextColor) : ButtonColor,
							FontSize = 14,
							HorizontalTextAlignment=TextAlignment.Start,
							VerticalTextAlignment=TextAlignment.Center
						};
						StackLayout phoneLayout = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Start,Orientation=StackOrientation.Horizontal,Spacing = 10,Padding=0 };
						phoneLayout.Children.Add(call_img);
						phoneLayout.Children.Add(call_lbl);
						StackLayout contactLayout = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Start,Orientation=StackOrientation.Horizontal,Spacing = 10,Padding=0 };
						contactLayout.Children.Add(email_img);
						contactLayout.Children.Add(email_lbl);
						Frame phoneFrame = new Frame
						{
							CornerRadius = 0.0f,
							HasShadow = false,
							BackgroundColor = Xamarin.Forms.Color.Transparent,
							Padding = 5,
							BorderColor = useTextColor? Color.FromHex(App.AppSettings.TextColor) : ButtonColor,
							HorizontalOptions = LayoutOptions.Fill,
							VerticalOptions = LayoutOptions.Start,
							IsClippedToBounds = true,
							Content = phoneLayout
						};
						TapGestureRecognizer pTapGestureRecognizer;
						pTapGestureRecognizer = new TapGestureRecognizer();
						pTapGestureRecognizer.Tapped += (object sender, EventArgs eArgs) =>
						{
							// The phone number is checked at tap time, and spaces are removed
							// before the tel: URI is built. For example, 0123 456 becomes
							// tel:0123456.
							if(string.IsNullOrEmpty (salon.PhoneNumber))
							{
								Services.RENSANORDialogs.ShowErrorAlert("No phone number is available.");
								return;
							}
							Device.OpenUri (new Uri (string.Format ("tel:{0}", salon.PhoneNumber.Replace(" ",""))));
						};
						phoneFrame.GestureRecognizers.Add (pTapGestureRecognizer);
						btn_options.Children.Add(phoneFrame,0,0);
						Frame contactFrame = new Frame
						{
							CornerRadius = 0.0f,
							HasShadow = false,
							BackgroundColor = Xamarin.Forms.Color.Transparent,
							Padding = 5,
							BorderColor = useTextColor? Color.FromHex(App.AppSettings.TextColor) : ButtonColor,
							HorizontalOptions = LayoutOptions.Fill,
							VerticalOptions = LayoutOptions.Start,
							IsClippedToBounds = true,
							Content = contactLayout
						};
						TapGestureRecognizer emTapGestureRecognizer;
						emTapGestureRecognizer = new TapGestureRecognizer();
						emTapGestureRecognizer.Tapped += (object sender, EventArgs eArgs) =>
						{
							// An empty address shows an alert; otherwise a mailto: URI is opened
							// with the address as stored.
							if(string.IsNullOrEmpty (salon.EmailAddress))
							{
								Services.RENSANORDialogs.ShowErrorAlert("No valid email address is available.");
								return;
							}
							Device.OpenUri (new Uri ("mailto:" + salon.EmailAddress));
						};
						contactFrame.GestureRecognizers.Add (emTapGestureRecognizer);
						btn_options.Children.Add(contactFrame,1,0);
						
						stk_summary.Children.Add(btn_options);
						
						// The text depends on registration: browsing services for unregistered
						// users, booking for registered ones. One key overrides it with its own
						// text.
						Controls.XButton btn = new Controls.XButton
						{
							Margin=new Thickness(10,0),
							Text= _notRegistered ? "See our services":"Make a booking"
						};
						if(App.API_KEY== "YOUR_CLIENT_API_KEY_6")
						{
							btn.Text = "BOOK NOW";
						}
						// Each tap replaces App.GlobalBasket with a new basket for this salon:
						// today's date, no items, and the salon's days and messages copied in.
						btn.Clicked += (object sender, EventArgs eArgs) =>
						{
							App.GlobalBasket = new Models.RENSANORGlobalBasket {
								SelectedDate = DateTime.Now,
								BasketItems = new System.Collections.Generic.List<Models.RENSANORBasketItem>(),
								SalonID = salon.SalonID,
								SalonName = salon.Name,
								AnonymousMode = salon.AnonymousMode,
								PhoneNumber = salon.PhoneNumber,
								ClosedDays = salon.ClosedDays,
								SpecialDays = salon.SpecialDays,
								SpecialDayMessage = salon.SpecialDayMessage,
								BookingMessage = salon.OnlineBookingsBookingScreenMessage,
							};
							// Registered users go to the service selection page. Unregistered
							// users instead see the service list for this salon's ID.
							if (!_notRegistered)
							{
								Navigation.PushAsync(new SelectServicePage("SEE ALL", false));
								return;
							}
								Navigation.PushAsync(new ServicesListPage(salon.SalonID));
						};
						stk_summary.Children.Add(btn);
						BASE.Children.Add(stk_summary);
						
						// Hidden from the start when there are several salons; the expand bar's
						// handler toggles it.
						StackLayout stk_details = new StackLayout {
							HorizontalOptions = LayoutOptions.Fill,
							VerticalOptions = LayoutOptions.StartAndExpand,
							Padding = 0,
							Orientation = StackOrientation.Vertical,
							Spacing = 0,
							IsVisible = !_multiSalon
						};
						//Opening hours
						var weekOptions = salon.SalonOpeningTime.Split(',');
						// SalonOpeningTime is split on commas into day entries. Each entry becomes
						// a RENSANORSalonWeek, and the list is stored back on the salon as
						// WeekOptions.
						var weekOptionStack = new System.Collections.Generic.List<Models.RENSANORSalonWeek>();
						foreach (var item in weekOptions)
						{
							var week = new Models.RENSANORSalonWeek()
							{
								Day = item,
							};
							weekOptionStack.Add(week);
						}
						salon.WeekOptions=weekOptionStack;
						StackLayout slOpeningHours = new StackLayout {
							HorizontalOptions = LayoutOptions.FillAndExpand,
							VerticalOptions = LayoutOptions.StartAndExpand,
							Spacing = 0,
							Margin = new Thickness(50, 5, 50, 20),
							Orientation = StackOrientation.Vertical
						};
						Xamarin.Forms.Label lblOpeningTime =
							new Xamarin.Forms.Label
						{
							Text = "Opening hours",
							HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
							TextColor = TextColor
						};
						slOpeningHours.Children.Add(lblOpeningTime);
						// Seven fixed 22-high rows, one per day, with the day name in the star
						// column and the hours in the auto column.
						Grid btnopenHoursLayout = new Grid { RowSpacing=0 };
						btnopenHoursLayout.ColumnDefinitions = new ColumnDefinitionCollection
						{
							new ColumnDefinition { Width = GridLength.Star},
							new ColumnDefinition { Width = GridLength.Auto},
						};
						btnopenHoursLayout.RowDefinitions = new RowDefinitionCollection
						{
							new RowDefinition { Height = 22 },
							new RowDefinition { Height = 22 },
							new RowDefinition { Height = 22 },
							new RowDefinition { Height = 22 },
							new RowDefinition { Height = 22 },
							new RowDefinition { Height = 22 },
							new RowDefinition { Height = 22 }
						};
						System.Collections.Generic.List<string> days = new System.Collections.Generic.List<string>();
						System.Collections.Generic.List<string> openingTimes = new System.Collections.Generic.List<string>();
						//Create lists of Dates and opening times.
						foreach (var item in salon.WeekOptions)
						{
							// Splitting on colons gives the name, opening hour,
							// minutes-and-closing-hour and closing minutes. For example, Mon:
							// 09:00AM - 05:30PM gives Mon, 09, 00AM - 05 and 30PM.
							var day = item.Day.Split(':');
							days.Add(day[0]);
							if(!string.IsNullOrEmpty(day[1])){day[1]= day[1].Trim();}
							if (day[1].StartsWith("0"))
							{
								day[1] = day[1].Substring(1);
							}
							// Any entry whose hour part contains close in any letter case is shown
							// as CLOSED, and its remaining parts are not read.
							if (!day[1].ToLower().Contains("close"))
							{
								var time = day[2].Split('-');
								if(!string.IsNullOrEmpty(time[1])){time[1]= time[1].Trim();}
								if (time[1].StartsWith("0"))
								{
									time[1] = time[1].Substring(1);
								}
								// Rejoins the parts with leading zeros trimmed from both hours.
								// Continuing the example, this gives 9:00AM - 5:30PM, and removing
								// AM and PM leaves 9:00 - 5:30.
								var openingTime = day[1] + ":" + time[0] + "- " + time[1] + ":" + day[3];
								string[] charsToRemove = new string[] { "AM", "PM"};
								foreach (var c in charsToRemove)
								{
									openingTime = openingTime.Replace(c, string.Empty);
								}
								openingTimes.Add(openingTime);
							}
							else{
								var openingTime ="CLOSED";
								openingTimes.Add(openingTime);
							}
						}
						//Loop through days starting Monday as 0
						for (int y = 0; y < 7; y++)
						{
							// Entries 1 to 6 fill rows 0 to 5, and entry 0 goes last in row 6.
							// Fewer than seven entries throw here, and the salon's catch takes
							// over.
							var day = (y!=6) ? y+1 : 0;
							Xamarin.Forms.Label _lblCalendarTitle = new Xamarin.Forms.Label { TextColor = TextColor, Text = days[day], HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment=TextAlignment.Center, FontSize = 12 };
							_lblCalendarTitle.Margin =new Thickness(5,0,0,0);
							Xamarin.Forms.Label _monTimeTitle = new Xamarin.Forms.Label { TextColor = TextColor, Text = openingTimes[day],HorizontalTextAlignment =  (openingTimes[day].Contains("CLOSED"))?TextAlignment.Center:TextAlignment.End, VerticalTextAlignment=TextAlignment.Center, FontSize = 12 };
							_monTimeTitle.Margin =new Thickness(0,0,5,0);
							// Even rows get a translucent box in the button colour, spanning both
							// columns behind the labels, to stripe the table.
							if(y%2==0){
								Xamarin.Forms.BoxView surround = new Xamarin.Forms.BoxView
								{
									HorizontalOptions = LayoutOptions.Fill,
									VerticalOptions = LayoutOptions.Start,
									BackgroundColor=ButtonColor.MultiplyAlpha(0.4)
								};
								btnopenHoursLayout.Children.Add(surround, 0, y);
								Grid.SetColumnSpan(surround, 2);
							}
							btnopenHoursLayout.Children.Add(_lblCalendarTitle, 0, y);
							btnopenHoursLayout.Children.Add(_monTimeTitle, 1, y);
						}

						slOpeningHours.Children.Add(btnopenHoursLayout);
						stk_details.Children.Add(slOpeningHours);
						// The team section is built only when the salon is not in anonymous mode.
						if(!salon.AnonymousMode){
							StackLayout stk_team = new StackLayout {
								HorizontalOptions = LayoutOptions.Fill,
								Orientation = StackOrientation.Vertical,
								Spacing = 0,
								VerticalOptions=LayoutOptions.Start
							};
							// The shared info panel for this salon stays hidden until a member is
							// tapped; every member's handler writes into it.
							Frame frm_teamInfo = new Frame
							{				
								BackgroundColor=Color.Transparent,
								HorizontalOptions = LayoutOptions.Fill,
								VerticalOptions = LayoutOptions.Start,
								IsClippedToBounds = true,
								HasShadow=false,
								Padding=2,
								Margin =new Thickness(20,5),
								IsVisible=false,
							};
							StackLayout slteamInfo =new StackLayout {HorizontalOptions = LayoutOptions.FillAndExpand,Orientation=StackOrientation.Vertical,Spacing=0,VerticalOptions=LayoutOptions.StartAndExpand};
							Label lbl_teamName = new Label{FontSize=15, TextColor=TextColor,HorizontalTextAlignment=TextAlignment.Center,VerticalTextAlignment=TextAlignment.Center,LineBreakMode=LineBreakMode.WordWrap,Margin=new Thickness(10,5)};
							Label lbl_teamInfo  = new Label{TextColor=TextColor,FontSize=13,VerticalTextAlignment=TextAlignment.Center,LineBreakMode=LineBreakMode.WordWrap,Margin=new Thickness(10,0,10,10)};
							slteamInfo.Children.Add(lbl_teamName);
							slteamInfo.Children.Add(lbl_teamInfo);
							//Add layout to frame
							frm_teamInfo.Content =slteamInfo;
							// The horizontal row of member tiles; it becomes the scroll view's
							// content further down.
							StackLayout stk_scrollview = new StackLayout {HorizontalOptions = LayoutOptions.Fill,Orientation=StackOrientation.Horizontal,Spacing=0};
							//For arrows over team images
							Grid grd_scrlImg = new Grid{HorizontalOptions = LayoutOptions.Fill,VerticalOptions=LayoutOptions.Start,Margin=new Thickness(5,0)};
							FFImageLoading.Forms.CachedImage leftArrow = new FFImageLoading.Forms.CachedImage
							{
								HorizontalOptions = LayoutOptions.Center,
								VerticalOptions = LayoutOptions.Center,
								HeightRequest = 20,
								WidthRequest = 20,
								Source = "icon_left_arrow_green",
								Aspect = Aspect.AspectFit,
								Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>(){new FFImageLoading.Transformations.TintTransformation { EnableSolidColor=true, HexColor = App.AppSettings.HighlightTextColorReverse}}
							};
							Frame frm_leftArrow = new Frame
							{
								IsVisible=false,
								HorizontalOptions = LayoutOptions.Start,
								VerticalOptions = LayoutOptions.Center,
								Margin = 2,
								Padding=0,
								BackgroundColor=ButtonColor,
								HeightRequest = 36,
								WidthRequest = 36,
								CornerRadius = 18.0f,
								HasShadow = false,
								Content = leftArrow
							};
							FFImageLoading.Forms.CachedImage rightArrow = new FFImageLoading.Forms.CachedImage
							{
								HorizontalOptions = LayoutOptions.Center,
								VerticalOptions = LayoutOptions.Center,
								HeightRequest = 20,
								WidthRequest = 20,
								Source = "icon_right_arrow_green",
								Aspect = Aspect.AspectFit,
								Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>(){new FFImageLoading.Transformations.TintTransformation { EnableSolidColor=true, HexColor = App.AppSettings.HighlightTextColorReverse}}
							};
							Frame frm_rightArrow = new Frame
							{
								IsVisible=false,
								HorizontalOptions = LayoutOptions.End,
								VerticalOptions = LayoutOptions.Center,
								Margin = 2,
								Padding=0,
								BackgroundColor=ButtonColor,
								HeightRequest = 36,
								WidthRequest = 36,
								CornerRadius = 18.0f,
								HasShadow = false,
								Content = rightArrow
							};
							//Team team images
							Xamarin.Forms.ScrollView scr_teamImgs = new Xamarin.Forms.ScrollView {Orientation = ScrollOrientation.Horizontal,HorizontalOptions = LayoutOptions.CenterAndExpand,Padding=0,Margin=new Thickness(20,0)};
							scr_teamImgs.Content=stk_scrollview;
							TapGestureRecognizer gestureLeft;
							gestureLeft = new TapGestureRecognizer();
							// Moves left by the view width minus 100, stopping at 0. For example,
							// with width 300 and ScrollX 50, the step is 200, and since 50 is
							// below 200 it scrolls to 0.
							gestureLeft.Tapped += (object sender, EventArgs eArgs) =>
							{
								var scrollDistance = scr_teamImgs.Width - 100;
								var distance = scr_teamImgs.ScrollX<scrollDistance? 0 : scr_teamImgs.ScrollX - scrollDistance;
								scr_teamImgs.ScrollToAsync(distance,0,true);
							};
							frm_leftArrow.GestureRecognizers.Add(gestureLeft);
							TapGestureRecognizer gestureRight;
							gestureRight = new TapGestureRecognizer();
							// Moves right by the same step, capped at content width minus view
							// width. For example, with content 900, width 300 and ScrollX 500, the
							// maximum is 600, and 700 exceeds it, so it scrolls to 600.
							gestureRight.Tapped += (object sender, EventArgs eArgs) =>
							{
								var scrollDistance = scr_teamImgs.Width - 100;
								var maxScroll = scr_teamImgs.ContentSize.Width - scr_teamImgs.Width;
								var distance = scr_teamImgs.ScrollX + scrollDistance > maxScroll? maxScroll : scr_teamImgs.ScrollX  + scrollDistance ;
								scr_teamImgs.ScrollToAsync(distance,0,true);
							};
							frm_rightArrow.GestureRecognizers.Add(gestureRight);
							// The scroll view and both arrow frames share cell 0,0, so the arrows
							// sit over the edges of the images.
							grd_scrlImg.Children.Add(scr_teamImgs,0,0);
							grd_scrlImg.Children.Add(frm_leftArrow,0,0);
							grd_scrlImg.Children.Add(frm_rightArrow,0,0);
							// The right arrow starts visible only with more than three members;
							// the left arrow starts hidden.
							frm_rightArrow.IsVisible=salon.Team.Count>3;
							// After each scroll, the left arrow is hidden at the start, the right
							// arrow is hidden at the end, and both show in between.
							scr_teamImgs.Scrolled += (s, e) => {
								Xamarin.Forms.ScrollView scrollView = (Xamarin.Forms.ScrollView)s;
								if(e.ScrollX<=0){
									frm_leftArrow.IsVisible=false;
									frm_rightArrow.IsVisible=true;
								}else if(e.ScrollX>=scrollView.ContentSize.Width-scrollView.Width){
									frm_rightArrow.IsVisible=false;
									frm_leftArrow.IsVisible=true;
								}else{
									frm_leftArrow.IsVisible=true;
									frm_rightArrow.IsVisible=true;
								}
							};
							
							bool showFavourites = App.API_KEY== "YOUR_CLIENT_API_KEY_8";
							//Order by IsGGFavourite then by Name
							if(showFavourites){
								// Favourites first, because false sorts before true on the negated
								// flag, then by first name within each group.
								salon.Team = salon.Team.OrderBy(x => !x.IsGGFavourite).ThenBy(x => x.FirstName).ToList();
							}
							// Name colours cycle through three settings by position: members 0, 3,
							// 6 get the first colour, members 1, 4 the second, and members 2, 5
							// the third.
							for (int j = 0; j < salon.Team.Count; j++)
							{
								var index = j%3;
								if(index==0){
									salon.Team[j].NameColorString=App.AppSettings.ContactTeamMember1Color;
									salon.Team[j].NameColor = Color.FromHex(salon.Team[j].NameColorString);
								}else{
									salon.Team[j].NameColorString = index==1? App.AppSettings.ContactTeamMember2Color:App.AppSettings.ContactTeamMember3Color;
									salon.Team[j].NameColor = Color.FromHex(salon.Team[j].NameColorString);
								}
							}
							foreach (var member in salon.Team)
							{
								
								Grid btn_member = new Grid 
								{
									HorizontalOptions = LayoutOptions.Start,
									VerticalOptions=LayoutOptions.Start,
									Margin=5,
									WidthRequest =90,
									RowDefinitions = new RowDefinitionCollection {
										new RowDefinition { Height = GridLength.Auto },
										new RowDefinition { Height = GridLength.Auto }
									}
								};
								// An image URL containing noimage.png uses the local placeholder
								// instead of loading from the web.
								bool memberHasPhoto = !member.Imageurl.ToLower().Contains("noimage.png");
								// The photo is rounded and bordered in the member's cycle colour;
								// the border size setting differs on iOS.
								FFImageLoading.Forms.CachedImage memberImage = new FFImageLoading.Forms.CachedImage
								{
									Source = memberHasPhoto ? Xamarin.Forms.ImageSource.FromUri(new System.Uri(member.Imageurl)): "icon_tm",
									DownsampleToViewSize = true,
									ErrorPlaceholder="icon_tm",
									LoadingPlaceholder="icon_tm",
									TransformPlaceholders=true,
									Aspect = Aspect.AspectFit,
									HorizontalOptions = LayoutOptions.Center,
									VerticalOptions = LayoutOptions.Center,
									HeightRequest=74,
									WidthRequest=74,
									Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>(){new FFImageLoading.Transformations.RoundedTransformation {BorderHexColor=member.NameColorString, BorderSize = Xamarin.Forms.Device.RuntimePlatform=="iOS"? 50 : 30, Radius=300}}
								};
								
								// A circular ring in the member's colour, placed under the photo
								// in the same grid cell.
								Frame frm_member = new Frame
								{
									HorizontalOptions = LayoutOptions.Center,
									VerticalOptions = LayoutOptions.Center,
									HeightRequest = 80,
									WidthRequest = 80,
									CornerRadius = 40.0f,
									Padding = 0,
									BorderColor = member.NameColor,
									BackgroundColor= Color.Transparent,
									HasShadow = false,
									IsClippedToBounds = true
								};
								var firstName = member.FirstName;
								// A nickname that differs from the first name is appended in
								// quotes.
								if(!string.IsNullOrEmpty(member.NickName)&&member.FirstName!=member.NickName)
								{
									firstName += " \""+member.NickName+"\" ";
								}
								Label lbl_member = new Xamarin.Forms.Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Start, TextColor=TextColor, Text =firstName, FontSize = 14 };
								btn_member.Children.Add(frm_member,0,0);
								btn_member.Children.Add(memberImage,0,0);
								btn_member.Children.Add(lbl_member,0,1);
								
								//Add star to favourite stylist
								if(showFavourites && member.IsGGFavourite){
									// The star badge sits in the photo's cell, pushed to the top
									// right corner by its layout options.
									Frame frm_star = new Frame{WidthRequest=28,HeightRequest =28,HasShadow=false,BackgroundColor=ButtonColor,CornerRadius=14,IsClippedToBounds=true,HorizontalOptions=LayoutOptions.EndAndExpand,VerticalOptions=LayoutOptions.StartAndExpand,Padding=0,
										Content =new FFImageLoading.Forms.CachedImage{WidthRequest=16,HeightRequest=16,Aspect=Aspect.AspectFit,Source="starfull",HorizontalOptions=LayoutOptions.Center,VerticalOptions=LayoutOptions.Center,
											Transformations= new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>(){new FFImageLoading.Transformations.TintTransformation { EnableSolidColor=true, HexColor = "ffffff"}}
										}};
									btn_member.Children.Add(frm_star,0,0);
								}
								
								stk_scrollview.Children.Add(btn_member);
								
								TapGestureRecognizer memdescGestureRecognizer;
								memdescGestureRecognizer = new TapGestureRecognizer();
								// When the panel is hidden, a tap fills it with this member's full
								// name and notes and shows it.
								memdescGestureRecognizer.Tapped += (object sender, EventArgs eArgs) =>
								{
									if (frm_teamInfo.IsVisible == false)
									{
										frm_teamInfo.BorderColor = member.NameColor;
										if(!string.IsNullOrEmpty(member.FirstName))
										{
											lbl_teamName.Text= member.FirstName;
										}
										if (!string.IsNullOrEmpty(member.NickName) && member.FirstName != member.NickName)
										{
											lbl_teamName.Text +=" \"" + member.NickName+"\"";
										}
										if (!string.IsNullOrEmpty(member.LastName))
										{
											lbl_teamName.Text += " " + member.LastName;
										}
										if (!string.IsNullOrEmpty(member.PublicNotes))
										{
											lbl_teamInfo.HorizontalTextAlignment =(member.PublicNotes.Length >35)? TextAlignment.Start : TextAlignment.Center;
											lbl_teamInfo.Text = member.PublicNotes;
										}else{
											lbl_teamInfo.IsVisible =false;
										}
										frm_teamInfo.IsVisible = true;
									}
									else
									{
										// With the panel open, a tap on the member whose first
										// name appears in the panel's name hides it; a tap on any
										// other member swaps in that member's details.
										if (lbl_teamName.Text.Contains(member.FirstName))
										{
											frm_teamInfo.IsVisible = false;
										}
										else
										{
											frm_teamInfo.BorderColor = member.NameColor;
											
											if(!string.IsNullOrEmpty(member.FirstName))
											{
												lbl_teamName.Text= member.FirstName;
											}
											if (!string.IsNullOrEmpty(member.NickName) && member.FirstName != member.NickName)
											{
												lbl_teamName.Text +=" \"" + member.NickName+"\"";
											}
											if (!string.IsNullOrEmpty(member.LastName))
											{
												lbl_teamName.Text += " " + member.LastName;
											}
											if (!string.IsNullOrEmpty(member.PublicNotes))
											{
												lbl_teamInfo.HorizontalTextAlignment =(member.PublicNotes.Length >35)? TextAlignment.Start : TextAlignment.Center;
												lbl_teamInfo.Text = member.PublicNotes;
												lbl_teamInfo.IsVisible =true;
											}else{
												lbl_teamInfo.IsVisible =false;
											}
										}
									}
								};
								btn_member.GestureRecognizers.Add(memdescGestureRecognizer);
							}
							//-- End foreach loop

							Xamarin.Forms.Label lbl_ourTeam = new Xamarin.Forms.Label{IsVisible=salon.Team.Count>0, TextColor=TextColor, Text = "The team", HorizontalTextAlignment = TextAlignment.Center };
							
							// The team heading is shown only when the salon has at least one
							// member.
							stk_team.Children.Add(lbl_ourTeam);
							stk_team.Children.Add(grd_scrlImg);
							stk_team.Children.Add(frm_teamInfo);
							stk_details.Children.Add(stk_team);
						}
						BASE.Children.Add(stk_details);
						// The salon's stored latitude and longitude give both the map centre and
						// the pin.
						Position salonLocation = new Position(salon.GeocodeLatitude,salon.GeocodeLongitude);
						// The map is disabled and every gesture is turned off, so it works as a
						// static picture; the overlay below handles taps.
						Xamarin.Forms.GoogleMaps.Map oneMap = new Xamarin.Forms.GoogleMaps.Map
						{
							VerticalOptions=LayoutOptions.Start,
							HeightRequest=200,
							IsEnabled=false,
							MyLocationEnabled = false,
							MapType = MapType.Street
						};
						oneMap.UiSettings.ZoomControlsEnabled = false;
						oneMap.UiSettings.RotateGesturesEnabled = false;
						oneMap.UiSettings.MyLocationButtonEnabled = false;
						oneMap.UiSettings.MapToolbarEnabled=false;
						oneMap.UiSettings.ScrollGesturesEnabled=false;
						oneMap.UiSettings.TiltGesturesEnabled=false;
						oneMap.UiSettings.ZoomGesturesEnabled=false;
						Xamarin.Forms.GoogleMaps.Pin onePIn=new Xamarin.Forms.GoogleMaps.Pin {
							Position = salonLocation,
							Type = PinType.Place,
							Label = salon.Name
						};
						oneMap.Pins.Add (onePIn);
						// On iOS the map is centred on the salon at once, without animation,
						// before any later zoom.
						if (Device.RuntimePlatform == "iOS")
						{
							oneMap.MoveToRegion(Xamarin.Forms.GoogleMaps.MapSpan.FromCenterAndRadius(salonLocation, Xamarin.Forms.GoogleMaps.Distance.FromMeters(0.5)),false);
						}
						TapGestureRecognizer gestureRecognizer;
						gestureRecognizer = new TapGestureRecognizer();
						// Builds a driving-directions URL from the name and address parts.
						// Ampersands become and, commas become %2C and spaces become +, so A & B,1
						// High St becomes A+and+B%2C1+High+St.
						gestureRecognizer.Tapped += (object sender, EventArgs eArgs) =>
						{
							var mapAdress = salon.Name+","+salon.Address1 + "," + salon.Address2 + "," + salon.Address3 + "," + salon.Address4 + "," + salon.PostCode;
							mapAdress = mapAdress.Replace("&","and");
							mapAdress = mapAdress.Replace(",", "%2C");
							mapAdress = mapAdress.Replace(" ", "+");
							var url = "https://www.google.com/maps/dir/?api=1&origin=your+location&destination=" + mapAdress+"&travelmode=driving";
							Device.OpenUri (new Uri (url));
						};
						Grid grd_map = new Grid{VerticalOptions=LayoutOptions.StartAndExpand};
						// A transparent box over the map in the same cell receives the taps that
						// the disabled map ignores.
						BoxView box = new BoxView
						{
							HorizontalOptions = LayoutOptions.FillAndExpand,
							VerticalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Color.Transparent
						};
						box.GestureRecognizers.Add(gestureRecognizer);
						grd_map.Children.Add(oneMap,0,0);
						grd_map.Children.Add(box,0,0);
						stk_details.Children.Add(grd_map);

						if (_multiSalon)
						{
							// Expand bar shown only in multi-salon mode, tinted in the button
							// colour.
							StackLayout stk_Expand = new StackLayout{HorizontalOptions=LayoutOptions.Fill,VerticalOptions=LayoutOptions.Start,Orientation=StackOrientation.Horizontal,BackgroundColor=ButtonColor, Spacing = 20, Margin = 0,Padding=new Thickness(5) };
							FFImageLoading.Forms.CachedImage img_Expand = new FFImageLoading.Forms.CachedImage{HorizontalOptions=LayoutOptions.EndAndExpand,VerticalOptions=LayoutOptions.Center,Aspect=Aspect.AspectFit,WidthRequest=15,HeightRequest=15,Source="down_arrow_green",Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>(){new FFImageLoading.Transformations.TintTransformation { EnableSolidColor=true, HexColor = App.AppSettings.HighlightTextColorReverse}}};
							Label lbl_Expand = new Label{HorizontalOptions=LayoutOptions.StartAndExpand,VerticalOptions=LayoutOptions.Center,HorizontalTextAlignment=TextAlignment.Start,VerticalTextAlignment=TextAlignment.Center,Text="Open details",FontSize=14,TextColor=ButtonTextColor};
							stk_Expand.Children.Add(img_Expand);
							stk_Expand.Children.Add(lbl_Expand);
							TapGestureRecognizer arrowExpTapGestureRecognizer;
							arrowExpTapGestureRecognizer = new TapGestureRecognizer();
							// A per-card flag captured by the handler, so each card plays its hint
							// once.
							bool firstExpand = true;
							arrowExpTapGestureRecognizer.Tapped += async (object sender, EventArgs eArgs) =>
							{
								// Toggles the details, the label text, a -30 top margin that pulls
								// the bar up while open, and a 180 degree arrow rotation.
								stk_details.IsVisible=!stk_details.IsVisible;
								lbl_Expand.Text = stk_details.IsVisible ? "Close details" : "Open details";
								stk_Expand.Margin =stk_details.IsVisible ? new Thickness(0, -30, 0, 0):0;
								var rotation = stk_details.IsVisible? 180 : 0;
								await img_Expand.RotateTo(rotation , 250);
								// On the first expand only, a directions hint is added over the
								// map and the map zooms to a 200 metre radius. The hint then fades
								// in over 1 s, holds for 1 s and fades out over 2 s.
								if(firstExpand){
									firstExpand = false;
									
									Label lbl = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Start, Text = "Click here to get directions!", TextColor = Color.White, FontSize = 13 };
									Frame frm = new Frame
									{
										HorizontalOptions = LayoutOptions.Fill,
										VerticalOptions = LayoutOptions.Start,
										CornerRadius = 0.0f,
										Margin = 10,
										Padding = 2,
										HasShadow = false,
										BackgroundColor = Color.Black.MultiplyAlpha(0.7),
										Content = lbl,
										Opacity=0,
									};
									grd_map.Children.Add(frm,0,0);
									oneMap.MoveToRegion(Xamarin.Forms.GoogleMaps.MapSpan.FromCenterAndRadius(salonLocation, Xamarin.Forms.GoogleMaps.Distance.FromMeters(200)), true);
									await frm.FadeTo(1, 1000, Easing.CubicInOut);
									await System.Threading.Tasks.Task.Delay(1000);
									await frm.FadeTo(0, 2000, Easing.CubicInOut);
									frm.IsVisible =false;
								}
							};
							stk_Expand.GestureRecognizers.Add(arrowExpTapGestureRecognizer);
							BASE.Children.Add(stk_Expand);
						}
						// end of multi-salon click buttons
						var isRGB = !App.AppSettings.ContactCardBgColor.Contains("#");
						// A card colour without # is read as a function-style value: a 5-character
						// prefix is dropped, along with the closing bracket, and the rest is split
						// on commas. For example, rgba(255,128,0,0.5) yields 255, 128, 0 and 0.5.
						System.Collections.Generic.List<double> outlineARGB = new System.Collections.Generic.List<double>();
						if (isRGB == true)
						{
							var colourString = App.AppSettings.ContactCardBgColor.Substring(5);
							colourString = colourString.Replace(")", string.Empty);
							var ARGB = colourString.Split(',');
							foreach (var item in ARGB)
							{
								var val = double.Parse(item, System.Globalization.CultureInfo.InvariantCulture);
								outlineARGB.Add(val);
							}
						}
						// The first three parsed values are divided by 255 and the fourth is used
						// as alpha, so the example gives about 1.0, 0.5, 0 and 0.5. Otherwise the
						// value is read as hex.
						Frame BASEFrm = new Frame
						{
							Margin = new Thickness(20, 0),
							HasShadow = false,
							BackgroundColor = (isRGB == true) ? Color.FromRgba(outlineARGB[0] / 255, outlineARGB[1] / 255, outlineARGB[2] / 255, outlineARGB[3]) : Color.FromHex(App.AppSettings.ContactCardBgColor),
							HorizontalOptions = LayoutOptions.Fill,
							VerticalOptions = LayoutOptions.Start,
							CornerRadius = 3.0f,
							Padding = 0,
							Content = BASE,
							IsClippedToBounds=true
						};
						// The card goes into the next row of Contact_Base, matching the row
						// definition added for this salon.
						Contact_Base.Children.Add(BASEFrm, 0, Contact_Base.Children.Count+0);
						
						//Only show if only 1 salon
						if(_multiSalon){
						}
						else{
							// Single-salon mode: after a short pause the card gets a bottom margin
							// and the same directions hint as the first expand.
							await System.Threading.Tasks.Task.Delay(200);
							BASEFrm.Margin =new Thickness(20, 0,20,10);
							Label lbl = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Start, Text = "Click here to get directions!", TextColor = Color.White, FontSize = 13 };
							Frame frm = new Frame
							{
								HorizontalOptions = LayoutOptions.Fill,
								VerticalOptions = LayoutOptions.Start,
								CornerRadius = 0.0f,
								Margin = 10,
								Padding = 2,
								HasShadow = false,
								BackgroundColor = Color.Black.MultiplyAlpha(0.7),
								Content = lbl,
								Opacity=0,
							};
							grd_map.Children.Add(frm,0,0);
							// Android waits an extra 300 ms before the animated zoom; after that,
							// the hint fades in over 1 s, holds for 2 s and fades out over 2 s.
							if (Device.RuntimePlatform == "Android")
							{
								await System.Threading.Tasks.Task.Delay(300);
							}
							oneMap.MoveToRegion(Xamarin.Forms.GoogleMaps.MapSpan.FromCenterAndRadius(salonLocation, Xamarin.Forms.GoogleMaps.Distance.FromMeters(200)), true);
							await frm.FadeTo(1, 1000, Easing.CubicInOut);
							await System.Threading.Tasks.Task.Delay(2000);
							await frm.FadeTo(0, 2000, Easing.CubicInOut);
							frm.IsVisible =false;
						}
					}catch(Exception ex){
						// Adds the message to status and puts whatever part of BASE was built into
						// the next row, so later salons still draw.
						status+="error: "+ ex.Message+";";
						if(BASE!=null){
							Contact_Base.Children.Add(BASE, 0, Contact_Base.Children.Count);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Services.RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
		}

		/// <summary>
		/// Loads this page's XAML and then looks up each named element into its matching field,
		/// which the constructor needs before any styling.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BAContactPage));
			BaseGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "BaseGrid");
			MainBG = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Forms.CachedImage>(this, "MainBG");
			Header = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Salon.Controls.RENSANORHeaderStackLayout>(this, "Header");
			Contact_Base = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "Contact_Base");
			BottomBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Salon.Controls.RENSANORBottomTabsStackLayout>(this, "BottomBar");
			RegisterFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "RegisterFrame");
			RegisterButton = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "RegisterButton");
		}

		/// <summary>
		/// Pushes the login page with true, the same navigation as the register button handler the
		/// constructor attaches.
		/// </summary>
		private void OnRegisterClicked(object s, EventArgs e)
		{
			Navigation.PushAsync(new RENSANORLoginPage(true));
		}
	}
}
