/*
 * An Entry with a bindable LineColor, Color.Default unless set; nothing in this class draws the
 * line, it only holds the value.
 */
using Xamarin.Forms;

namespace Salon.Controls
{
	public class RENSANORLineEntry : Entry
	{
		public static readonly BindableProperty LineColorProperty = BindableProperty.Create(
				propertyName: "LineColor",
				returnType: typeof(Color),
				declaringType: typeof(RENSANORLineEntry),
				defaultValue: Color.Default,
				defaultBindingMode: BindingMode.OneWay);

		public Color LineColor
		{
			set { SetValue(LineColorProperty, value); }
			get { return (Color)GetValue(LineColorProperty); }
		}
	}
}
