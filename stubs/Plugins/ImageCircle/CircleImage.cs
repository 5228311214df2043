// Stand-in for ImageCircle.Forms.Plugin: an Image shown in a circle (headless: an Image).
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image { }
}
