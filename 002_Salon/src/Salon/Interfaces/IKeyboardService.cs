/*
 * Raises events when the on-screen keyboard appears or disappears.
 */
using System;
namespace Salon.Interfaces
{
    public interface IKeyboardService
    {
        event EventHandler KeyboardIsShown;
        event EventHandler KeyboardIsHidden;
    }
}
