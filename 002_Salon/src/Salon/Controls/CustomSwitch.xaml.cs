/*
 * Presents a yes/no choice as two tappable image boxes, one showing "check" and the other
 * "uncheck". The constructor sets the starting state and attaches a tap recognizer to each box.
 * The tap handlers flip IsToggled, swap both images and raise Toggled only when the state actually
 * changes.
 */
using System;

using Xamarin.Forms;

namespace Salon.Controls
{
	public partial class CustomSwitch : StackLayout
	{
		public CustomSwitch(bool isToggled = false)
		{
			InitializeComponent();
			IsToggled = isToggled;

			// The two images are always set opposite each other, so with the default false the No
			// box starts checked.
			XChkBox_Yes.Source = IsToggled ? "check" :  "uncheck";
			XChkBox_No.Source = IsToggled ? "uncheck" : "check";

			var yesTap = new TapGestureRecognizer();
			yesTap.Tapped += (s, e) => YesTapped(s, e);
			XChkBox_Yes.GestureRecognizers.Add(yesTap);

			var noTap = new TapGestureRecognizer();
			noTap.Tapped += (s, e) => NoTapped(s, e);
			XChkBox_No.GestureRecognizers.Add(noTap);

		}
		public void NoTapped(object sender, EventArgs e)
		{
			// Tapping No while already off does nothing, so Toggled fires only on a real change.
			if (IsToggled)
			{
				XChkBox_No.Source = "check";
				XChkBox_Yes.Source = "uncheck";
				IsToggled = false;
				Toggled?.Invoke(this, e);
			}
		}
		public void YesTapped(object sender, EventArgs e)
		{
			// Tapping Yes while already on is ignored for the same reason.
			if (!IsToggled)
			{
				XChkBox_Yes.Source = "check"; XChkBox_No.Source = "uncheck";
				IsToggled = true;
				Toggled?.Invoke(this, e);
			}
		}
		static readonly BindableProperty BoxSizeProperty = BindableProperty.Create(propertyName: "BoxSize",
			   returnType: typeof(double),
			   declaringType: typeof(CustomSwitch),
			   defaultValue: 100.0);

		public double BoxSize
		{
			get { return (double)GetValue(BoxSizeProperty); }
			set { SetValue(BoxSizeProperty, value); }
		}

		static readonly BindableProperty BoxTintColorProperty = BindableProperty.Create(propertyName: "BoxTintColor",
				returnType: typeof(Color),
				declaringType: typeof(CustomSwitch),
				defaultValue: Color.Black);

		public Color BoxTintColor
		{
			get { return (Color)GetValue(BoxTintColorProperty); }
			set { SetValue(BoxTintColorProperty, value); }
		}

		/// <summary>
		/// Assigning this field directly does not refresh the images; only the constructor and the
		/// tap handlers keep them in step.
		/// </summary>
		public bool IsToggled;

		public EventHandler Toggled;
	}
}
