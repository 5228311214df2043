// Stand-in for Telerik UI for Xamarin's calendar, Android side (Telerik.XamarinForms.InputRenderer.Android and the
// Telerik UI for Android binding Com.Telerik.Widget.Calendar / Com.Telerik.Android.Common): the renderer of a
// RadCalendar makes its native RadCalendarView, which keeps its cell decoration colour and its customization rule
// (the procedure applied to each cell as it is drawn; nothing is drawn here, a day's cell is made when it is tapped).
using Android.Content;
using Com.Telerik.Android.Common;
using Com.Telerik.Widget.Calendar;
using Telerik.XamarinForms.Input;
using Xamarin.Forms.Platform.Android;

namespace Com.Telerik.Android.Common
{
    public interface IProcedure
    {
        void Apply(Java.Lang.Object p0);
    }
}

namespace Com.Telerik.Widget.Calendar
{
    public enum CalendarCellType
    {
        Date,
        DayName,
        WeekNumber,
        Title,
    }

    public class CalendarCell : Java.Lang.Object
    {
        public CalendarCellType CellType { get; set; }

        // the cell's day: milliseconds since 1970-01-01 UTC
        public long Date { get; set; }

        public int TextColor { get; private set; }

        public bool Enabled { get; set; } = true;

        public void SetTextColor(int color) => TextColor = color;
    }

    public class CellDecorationsLayer : Java.Lang.Object
    {
        public int Color { get; set; }
    }

    public class RadCalendarView : global::Android.Views.View
    {
        public RadCalendarView(Context context) : base(context)
        {
        }

        public CellDecorationsLayer CellDecorationsLayer { get; } = new CellDecorationsLayer();

        public IProcedure CustomizationRule { get; set; }

        // the cell of a day (milliseconds since 1970-01-01 UTC) as the view draws it, its customization rule applied
        public CalendarCell DateCell(long date)
        {
            var cell = new CalendarCell { CellType = CalendarCellType.Date, Date = date };
            CustomizationRule?.Apply(cell);
            return cell;
        }
    }
}

namespace Telerik.XamarinForms.InputRenderer.Android
{
    public class CalendarRenderer : ViewRenderer<RadCalendar, RadCalendarView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<RadCalendar> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null)
                SetNativeControl(new RadCalendarView(Context));
            if (e.NewElement != null)
                e.NewElement.IsPlatformCellEnabled = date => Control.DateCell(new System.DateTimeOffset(date).ToUnixTimeMilliseconds()).Enabled;
        }
    }
}
