/*
 * Subclasses the Telerik RadCalendar without adding any behavior of its own.
 */
using Telerik.XamarinForms.Input;

namespace Salon.Controls
{
	public class RENSANORCustomCalendar : RadCalendar
	{
		public RENSANORCustomCalendar()
		{
		}
	}
}
