// Stand-in for Telerik UI for Xamarin's calendar, Forms side (Telerik.XamarinForms.Input): RadCalendar keeps its
// dates; the user's tap on a day is a host call, SendCellTapped(date), which selects the day if it is enabled (not
// before MinDate, and enabled as the platform's cell of that day is) and raises CellTapped with that day's cell. The
// Android side (CalendarRenderer) is Android's.
using System;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public enum CalendarCellType { Date, DayName, WeekNumber, Title }

    public class CalendarCell
    {
        public CalendarCellType Type { get; internal set; }
    }

    public class CalendarDateCell : CalendarCell
    {
        public DateTime Date { get; internal set; }
        public bool IsEnabled { get; internal set; }
    }

    public class RadCalendar : View
    {
        public static readonly BindableProperty MinDateProperty = BindableProperty.Create(nameof(MinDate), typeof(DateTime), typeof(RadCalendar), DateTime.MinValue);
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(RadCalendar), null, BindingMode.TwoWay);

        public DateTime MinDate { get => (DateTime)GetValue(MinDateProperty); set => SetValue(MinDateProperty, value); }
        public DateTime? SelectedDate { get => (DateTime?)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }

        public event EventHandler<CalendarCell> CellTapped;

        // set by the platform's renderer: whether its native view's cell of a day is enabled
        public Func<DateTime, bool> IsPlatformCellEnabled { get; set; }

        // what the platform calls when the user taps the cell of a day
        public void SendCellTapped(DateTime date)
        {
            var cell = new CalendarDateCell { Type = CalendarCellType.Date, Date = date.Date, IsEnabled = date.Date >= MinDate.Date && (IsPlatformCellEnabled?.Invoke(date.Date) ?? true) };
            if (cell.IsEnabled) SelectedDate = cell.Date;
            CellTapped?.Invoke(this, cell);
        }
    }
}
