using System;
using System.Globalization;
using Android.Graphics;
using Com.Telerik.Android.Common;
using Com.Telerik.Widget.Calendar;

namespace Salon.Droid.Renders
{
    // The rule CustomCalendarRenderer gives the calendar view for each cell it draws: the days the booking calendar
    // does not take (before today, the salon's closed and special days) are disabled and greyed out.
    public class CustomizationRule : Java.Lang.Object, IProcedure
    {
        public void Apply(Java.Lang.Object p0)
        {
            var cell = (CalendarCell)p0;
            if (cell.CellType != CalendarCellType.Date)
                return;
            DateTime day = DateTimeOffset.FromUnixTimeMilliseconds(cell.Date).LocalDateTime.Date;
            string date = day.ToString("dd/MM/yy", CultureInfo.InvariantCulture);
            if (day < DateTime.Today || App.GlobalBasket.ClosedDays.Contains(date) || App.GlobalBasket.SpecialDays.Contains(date))
            {
                cell.Enabled = false;
                cell.SetTextColor((int)Color.ParseColor("#BDBDBD"));
            }
        }
    }
}
