using System;
using Android.Graphics;
using Com.Telerik.Android.Common;
using Com.Telerik.Widget.Calendar;

namespace Salon.Droid.Renders
{
    // The rule CustomCalendarRenderer gives the calendar view for each cell it draws: days before today, which the
    // booking calendar does not take, are greyed out.
    public class CustomizationRule : Java.Lang.Object, IProcedure
    {
        public void Apply(Java.Lang.Object p0)
        {
            var cell = (CalendarCell)p0;
            if (cell.CellType == CalendarCellType.Date && DateTimeOffset.FromUnixTimeMilliseconds(cell.Date).LocalDateTime.Date < DateTime.Today)
                cell.SetTextColor((int)Color.ParseColor("#BDBDBD"));
        }
    }
}
