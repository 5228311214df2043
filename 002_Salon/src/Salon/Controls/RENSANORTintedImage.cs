/*
 * A CachedImage with a bindable TintColor, Transparent unless set; this class only holds the
 * value, and no code here applies the tint.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Salon.Controls
{
	public class RENSANORTintedImage : CachedImage
	{
		public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
				propertyName: "TintColor",
				returnType: typeof(Color),
				declaringType: typeof(RENSANORTintedImage),
				defaultValue: Color.Transparent,
				defaultBindingMode: BindingMode.OneWay);

		public Color TintColor
		{
			set { SetValue(TintColorProperty, value); }
			get { return (Color)GetValue(TintColorProperty); }
		}
	}
}
