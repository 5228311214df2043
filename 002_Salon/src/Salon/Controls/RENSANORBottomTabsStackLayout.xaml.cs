/*
 * Implements a bottom tab bar with four tabs. Tapping a tab makes a new NavigationPage the app's
 * MainPage, unless that tab's image already has the SelectedInBottomTabColor tint. The colour and
 * badge properties are bindable, and the control is its own BindingContext, so its XAML binds
 * straight to them. The two badge getters read App.NoOfFutureBookings live rather than any stored
 * value.
 */
using System;
using Salon.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Salon.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class RENSANORBottomTabsStackLayout : StackLayout
    {
		/// <summary>
		/// Each colour property starts out Transparent until a consumer sets or binds it.
		/// </summary>
		public static readonly BindableProperty SourceMeProperty = BindableProperty.Create("SourceMe", typeof(Color), typeof(RENSANORBottomTabsStackLayout), Color.Transparent, BindingMode.OneWay);

		public static readonly BindableProperty SourceBookProperty = BindableProperty.Create("SourceBook", typeof(Color), typeof(RENSANORBottomTabsStackLayout), Color.Transparent, BindingMode.OneWay);

		public static readonly BindableProperty SourceGiftCardProperty = BindableProperty.Create("SourceGiftCard", typeof(Color), typeof(RENSANORBottomTabsStackLayout), Color.Transparent, BindingMode.OneWay);

		public static readonly BindableProperty SourceContactProperty = BindableProperty.Create("SourceContact", typeof(Color), typeof(RENSANORBottomTabsStackLayout), Color.Transparent, BindingMode.OneWay);

		public static readonly BindableProperty HasFutureBookingsProperty = BindableProperty.Create("HasFutureBookings", typeof(bool), typeof(RENSANORBottomTabsStackLayout), false, BindingMode.OneWay);

		public static readonly BindableProperty FutureBookingsCountProperty = BindableProperty.Create("FutureBookingsCount", typeof(string), typeof(RENSANORBottomTabsStackLayout), string.Empty, BindingMode.OneWay);

		public RENSANORBottomTabsStackLayout()
		{
			InitializeComponent();
			// Self-binding also blocks inheriting the page's context, so outside bindings placed
			// on this control resolve against the control itself.
			BindingContext = this;
		}

		void Handle_MeClicked(object sender, EventArgs e)
		{
			// The resource indexer throws if SelectedInBottomTabColor is absent. A tap on the tab
			// already tinted as selected does nothing. Any other tap replaces the whole navigation
			// stack, so back history is lost.
			if (ImgMe.TintColor != (Color)Application.Current.Resources["SelectedInBottomTabColor"])
				Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
		}

		void Handle_BookClicked(object sender, EventArgs e)
		{
			if (ImgBook.TintColor != (Color)Application.Current.Resources["SelectedInBottomTabColor"])
				Application.Current.MainPage = new NavigationPage(new RENSANORSelectSalonPage(false));
		}

		void Handle_GiftCardClicked(object sender, EventArgs e)
		{
			if (ImgGiftCard.TintColor != (Color)Application.Current.Resources["SelectedInBottomTabColor"])
			{
				// The tenant key decides which gift-card page opens: an exact match gives
				// GGGiftCardPage, anything else gives RENSANORBuyGiftCardPage.
				if (App.API_KEY == "<GIFT_CARD_TENANT_API_KEY>")
					Application.Current.MainPage = new NavigationPage(new GGGiftCardPage());
				else
					Application.Current.MainPage = new NavigationPage(new RENSANORBuyGiftCardPage());
			}
		}

		void Handle_ContactClicked(object sender, EventArgs e)
		{
			// This uses the same tenant-key switch as the gift-card tab, choosing between
			// ContactPage and BAContactPage.
			if (ImgContact.TintColor != (Color)Application.Current.Resources["SelectedInBottomTabColor"])
				Application.Current.MainPage = (App.API_KEY == "<CONTACT_TENANT_API_KEY>" ? new NavigationPage(new ContactPage(false)) : new NavigationPage(new BAContactPage(false)));
		}

		#region Properties

		public Color SourceMe
		{
			get { return (Color)GetValue(SourceMeProperty); }
			set { SetValue(SourceMeProperty, value); }
		}

		public Color SourceBook
		{
			get { return (Color)GetValue(SourceBookProperty); }
			set { SetValue(SourceBookProperty, value); }
		}

		public Color SourceGiftCard
		{
			get { return (Color)GetValue(SourceGiftCardProperty); }
			set { SetValue(SourceGiftCardProperty, value); }
		}

		public Color SourceContact
		{
			get { return (Color)GetValue(SourceContactProperty); }
			set { SetValue(SourceContactProperty, value); }
		}

		/// <summary>
		/// The getter ignores the stored value and derives the result from the app-wide count, for
		/// example 3 future bookings gives true and 0 gives false.
		/// </summary>
		public bool HasFutureBookings
		{
			get
			{
				return App.NoOfFutureBookings > 0;
			}
			set
			{
				SetValue(HasFutureBookingsProperty, value);
			}
		}

		/// <summary>
		/// The count is formatted with ToString, so 3 bookings gives "3" and none gives "0", never
		/// the empty default.
		/// </summary>
		public string FutureBookingsCount
		{
			get
			{
				return App.NoOfFutureBookings.ToString();
			}
			set
			{
				SetValue(FutureBookingsCountProperty, value);
			}
		}

		#endregion
	} 
}
