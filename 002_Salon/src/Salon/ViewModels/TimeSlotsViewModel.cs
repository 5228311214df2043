/*
 * Loads the free appointment slots for one booking day and reports them to a page through events.
 * Setting `SelectedDate` to today or later, or calling `OnAppearing`, starts `LoadDay`, which
 * raises `LoadingStateChanged` around `FindDayAsync` and then raises `DateChanged` with the
 * result. `FindDayAsync` asks the backend for slots matching every basket item on that date and
 * keeps only the options that start on that day. It groups them into morning, afternoon and
 * evening pieces. With no slots, it gives the salon's special-day message, or a "no availability"
 * text with the next available day added when the backend returns one. All inputs come from the
 * shared `App.GlobalBasket` and `App.AppSettings`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;

namespace Salon.ViewModels
{
	public class TimeSlotsViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Day/month/four-digit year and a 24-hour clock, read with the invariant culture.
		/// </summary>
		const string OptionDateFormat = "dd/MM/yyyy HH:mm";

		DateTime selectedDate;

		public event EventHandler<AppointmentDayData> DateChanged;
		public event EventHandler<bool> LoadingStateChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		public TimeSlotsViewModel()
		{
			// Taken straight from the basket, so the past-date check in the setter is not applied
			// to this first value.
			selectedDate = App.GlobalBasket.SelectedDate;
		}

		public string ArrowColorString => App.AppSettings.TimeSlotsLeftRightArrowColor;

		public DateTime SelectedDate
		{
			get { return selectedDate; }
			set
			{
				// no going back before today
				if (value.Date < DateTime.Today)
					return;
				// A past date leaves the value unchanged and raises nothing; otherwise the page is
				// notified before loading starts.
				selectedDate = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedDate)));
				LoadDay(value);
			}
		}

		public void OnAppearing()
		{
			LoadDay(selectedDate);
		}

		/// <summary>
		/// As `async void` it cannot be awaited, so loads for several dates can be running at once.
		/// </summary>
		async void LoadDay(DateTime date)
		{
			LoadingStateChanged?.Invoke(this, true);
			AppointmentDayData day = await FindDayAsync(date);
			LoadingStateChanged?.Invoke(this, false);

			// a day chosen meanwhile has its own load
			if (date == selectedDate)
				DateChanged?.Invoke(this, day);
		}

		async Task<AppointmentDayData> FindDayAsync(DateTime date)
		{
			// `date.Date` drops the time, so the result's date is midnight of the requested day.
			var day = new AppointmentDayData { Date = date.Date, DayPieces = new List<AppointmenDayPiece>() };
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORTimeSlotsResponse response = await _RENSANORCloudDataStore.FindAppointmentsAsync(Request(date));
			// Checked before `IsSuccess`: offline, the day carries only this message, and neither
			// the special-day nor the next-day lookup is tried.
			if (response.NoInternet)
			{
				day.Message = RENSANORConstants.kMsgNoInternet;
				return day;
			}

			var appointments = new List<Tuple<DateTime, AppointmentData>>();
			if (response.IsSuccess)
			{
				foreach (RENSANORTimeSlotsResponseDatum datum in response.Data.Data)
				{
					// A failed parse leaves `start` at `DateTime.MinValue`, whose date never
					// equals the requested day, so unparseable entries are skipped below. A failed
					// parse of the finish instead shows "00:00" as the end time.
					DateTime.TryParseExact(datum.Optiondate, OptionDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var start);
					DateTime.TryParseExact(datum.OptionFinishdate, OptionDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var finish);
					if (start.Date != date.Date || datum.Bookingoptions == null || datum.Bookingoptions.Count == 0)
						continue;

					// The parsed start travels with the display data so it can still be grouped by
					// hour below; `AppointmentData` keeps only formatted strings.
					appointments.Add(Tuple.Create(start, new AppointmentData
					{
						StartTime = start.ToString("HH:mm"),
						EndTime = finish.ToString("HH:mm"),
						Items = datum.Bookingoptions.Select(option => Item(datum, option)).ToList()
					}));
				}
			}

			// Boundaries by start hour: 11:59 is morning, 12:00–16:59 is afternoon, and 17:00
			// onwards is evening.
			if (appointments.Count > 0)
			{
				// the day in pieces: morning, afternoon, evening (those with free slots)
				var pieces = new[]
				{
					appointments.Where(a => a.Item1.Hour < 12),
					appointments.Where(a => a.Item1.Hour >= 12 && a.Item1.Hour < 17),
					appointments.Where(a => a.Item1.Hour >= 17)
				};
				// Empty groups are dropped, so there are one to three pieces, always in
				// morning-afternoon-evening order.
				foreach (var piece in pieces.Where(p => p.Any()))
				{
					day.DayPieces.Add(new AppointmenDayPiece { Appointments = piece.Select(a => a.Item2).ToList() });
				}
				day.HasAppointments = true;
				// The index of the last piece: with only morning and evening slots there are 2
				// pieces, so it is 1.
				day.PieceCounter = day.DayPieces.Count - 1;
				return day;
			}

			// The key is built as dd/MM/yy, the same form CustomizationRule checks; for example,
			// day 3 gives "03" for the day part.
			if (App.GlobalBasket.SpecialDays.Contains(date.ToString("dd") + "/" + date.ToString("MM") + "/" + date.ToString("yy")))
			{
				day.Message = App.GlobalBasket.SpecialDayMessage;
				return day;
			}

			// Set before the next-day lookup, so the message survives if that lookup fails or
			// finds nothing.
			day.Message = "No availability on " + LongDate(date) + ".";
			RENSANORTimeSlotsResponse next = await _RENSANORCloudDataStore.FindNextAppointmentsAsync(Request(date), date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
			if (next.IsSuccess)
			{
				// The first entry that has booking options is the next day offered; if its date
				// cannot be parsed, nothing is appended.
				RENSANORTimeSlotsResponseDatum nextDatum = next.Data.Data.FirstOrDefault(s => s.Bookingoptions != null && s.Bookingoptions.Count > 0);
				if (nextDatum != null && DateTime.TryParseExact(nextDatum.Optiondate, OptionDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var nextDate))
				{
					day.Message += "\nThe next available day is " + LongDate(nextDate) + ".";
				}
			}
			return day;
		}

		/// <summary>
		/// Turns one booking option into display data. The price is the currency prefix plus the
		/// amount formatted with "F", e.g. 25 gives "25.00" where two decimals are the default. An
		/// image path is joined to the entry's parent URL, or left "" when there is none.
		/// </summary>
		static AppointmentItemData Item(RENSANORTimeSlotsResponseDatum datum, RENSANORTimeSlotsResponseBookingoption option)
		{
			var item = new AppointmentItemData
			{
				StartTime = option.StartDate.ToString("HH:mm"),
				EndTime = option.FinishDate.ToString("HH:mm"),
				ServiceName = option.ServiceInfo.Description,
				TeamMemberName = option.TeamMemberInfo.Fullname,
				Price = App.AppSettings.Currency + option.Price.ToString("F"),
				ServiceID = option.ServiceInfo.ServiceId,
				TeamMemberID = option.TeamMemberInfo.TeamMemberId,
				TeamMemberImageURL = string.IsNullOrEmpty(option.TeamMemberInfo.ImageURL) ? "" : datum.ImageParentURL + option.TeamMemberInfo.ImageURL,
				RoomID = option.SalonRoomId?.ToString()
			};
			// Only the displayed image and name are replaced; the team member's ID stays, so the
			// booking still goes to that person.
			if (App.GlobalBasket.AnonymousMode)
			{
				item.TeamMemberImageURL = "icon_tm";
				item.TeamMemberName = RENSANORConstants.kMsgNextTeamMember;
			}
			return item;
		}

		static RENSANORTimeSlotsRequest Request(DateTime date)
		{
			// One request item per basket item, all sharing the basket's salon and this date, as
			// dd/MM/yyyy in the invariant culture.
			return new RENSANORTimeSlotsRequest
			{
				SelectedOptions = new RENSANORSelectedOptions
				{
					items = App.GlobalBasket.BasketItems.Select(item => new RENSANORSelectedOptionsItem
					{
						SalonID = App.GlobalBasket.SalonID,
						ServiceID = item.ServiceID,
						TeamMemberID = item.TeamMemberID,
						SelectedDate = date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
					}).ToList(),
					ClientID = DependencyService.Get<IUserInfo>().GetUserID()
				}
			};
		}

		static string LongDate(DateTime date)
		{
			// The weekday and month names follow the current culture, and the day number is
			// followed by whatever `DisplayWithSuffix` returns for it.
			return date.ToString("dddd d") + RENSANORFunctions.DisplayWithSuffix(date.Day.ToString()) + date.ToString(" MMMM yyyy");
		}
	}
}
