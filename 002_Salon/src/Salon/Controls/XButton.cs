/*
 * A Button with two bindable properties: IsMini, false unless set and only stored here, and Color,
 * whose change handler copies each new value into BackgroundColor.
 */
using Xamarin.Forms;

namespace Salon.Controls
{
	public class XButton : Button
	{
		public static readonly BindableProperty IsMiniProperty = BindableProperty.Create(
				propertyName: "IsMini",
				returnType: typeof(bool),
				declaringType: typeof(XButton),
				defaultValue: false,
				defaultBindingMode: BindingMode.OneWay);

		// the button's fill colour
		public static readonly BindableProperty ColorProperty = BindableProperty.Create(
				propertyName: "Color",
				returnType: typeof(Color),
				declaringType: typeof(XButton),
				defaultValue: Color.Default,
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => ((XButton)bindable).BackgroundColor = (Color)newValue);

		public bool IsMini
		{
			set { SetValue(IsMiniProperty, value); }
			get { return (bool)GetValue(IsMiniProperty); }
		}

		/// <summary>
		/// Setting the current value again raises no change, and the default never reaches
		/// BackgroundColor, so until Color changes the background keeps its own value.
		/// </summary>
		public Color Color
		{
			set { SetValue(ColorProperty, value); }
			get { return (Color)GetValue(ColorProperty); }
		}
	}
}
