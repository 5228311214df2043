/*
 * A reusable page header bar that exposes bindable settings for the back button, cart badge, logo
 * and header line colour, and binds its own XAML to itself. The constructor loads the layout, sets
 * the binding context and tints the back image from app settings. The back handler pops the
 * current page and the cart handler pushes a basket page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using FFImageLoading.Transformations;
using Xamarin.Forms;
using Salon.Views;
using FFImageLoading.Work;

namespace Salon.Controls
{
	public partial class RENSANORHeaderStackLayout : StackLayout
	{
		/// <summary>
		/// Defaults to true, so a header shows child-page state unless a page sets it false.
		/// </summary>
		public static readonly BindableProperty IsChildProperty = BindableProperty.Create(
				propertyName: "IsChild",
				returnType: typeof(bool),
				declaringType: typeof(RENSANORHeaderStackLayout),
		defaultValue: true,
		defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty HasCartProperty = BindableProperty.Create(
				propertyName: "HasCart",
				returnType: typeof(bool),
				declaringType: typeof(RENSANORHeaderStackLayout),
		defaultValue: false,
		defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty CartCountProperty = BindableProperty.Create(
				propertyName: "CartCount",
				returnType: typeof(string),
				declaringType: typeof(RENSANORHeaderStackLayout),
		defaultValue: string.Empty,
		defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty LogoURLProperty = BindableProperty.Create(
				propertyName: "LogoURL",
				returnType: typeof(string),
				declaringType: typeof(RENSANORHeaderStackLayout),
		defaultValue: string.Empty,
		defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Stored as a plain hex string rather than a Color, so any consumer must convert it.
		/// </summary>
		public static readonly BindableProperty HeaderLineColorProperty = BindableProperty.Create(
				propertyName: "HeaderLineColor",
				returnType: typeof(string),
				declaringType: typeof(RENSANORHeaderStackLayout),
				defaultValue: "000000",
				defaultBindingMode: BindingMode.OneWay);


      

		public bool IsChild
		{
			set { SetValue(IsChildProperty, value); }
			get { return (bool)GetValue(IsChildProperty); }
		}

		public bool HasCart
		{
			set { SetValue(HasCartProperty, value); }
			get { return (bool)GetValue(HasCartProperty); }
		}

		public string CartCount
		{
			set { SetValue(CartCountProperty, value); }
			get { return (string)GetValue(CartCountProperty); }
		}

		public string LogoURL
		{
			set { SetValue(LogoURLProperty, value); }
			// The getter ignores the value stored in LogoURLProperty and always returns the
			// app-wide logo from App.AppSettings.
			get
			{
				return App.AppSettings.LogoImage;
			}
		}

		public string HeaderLineColor
		{
			set { SetValue(HeaderLineColorProperty, value); }
			get { return (string)GetValue(HeaderLineColorProperty); }
		}

		public RENSANORHeaderStackLayout()
		{
			try
			{
				InitializeComponent();
				// Bindings in the header's XAML resolve against this control's own properties
				// instead of inheriting the page's context.
				this.BindingContext = this;

				// The back image is recoloured with the hex colour from
				// App.AppSettings.BackInHeaderColor.
				BackImage.Transformations = new List<ITransformation>() { new TintTransformation() { EnableSolidColor = true, HexColor = App.AppSettings.BackInHeaderColor } };
			}
			catch (Exception exc)
			{
				// Any failure while loading or tinting is logged and swallowed, leaving the header
				// partly built.
				Debug.WriteLine($"Exception ({this.GetType().Name}): " + exc.Message + "\n--> " + exc.ToString());
			}
		}


		void Handle_BackClicked(object sender, EventArgs e)
		{
			Navigation.PopAsync();
		}

		void Handle_CartClicked(object sender, EventArgs e)
		{
			// Each tap pushes a new basket page, constructed with false.
			Navigation.PushAsync(new RENSANORBasketPage(false));
		}
	}
}
