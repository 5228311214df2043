using System;
using Salon.Droid;
using Salon.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(RENSANORKeyboardService))]
namespace Salon.Droid
{
    // The soft keyboard coming and going. Nothing raises these.
    public class RENSANORKeyboardService : IKeyboardService
    {
#pragma warning disable CS0067
        public event EventHandler KeyboardIsShown;
        public event EventHandler KeyboardIsHidden;
#pragma warning restore CS0067
    }
}
