using System;
using System.Globalization;

namespace HomeFinance.Core
{
	/// <summary>
	/// Week boundaries assume weeks run Monday to Sunday.
	/// </summary>
	internal static class CommonHelper
	{
		/// <summary>
		/// Конвертирует день недели в  его порядковый номер
		/// </summary>
		/// <param name="dayOfWeek"></param>
		/// <returns></returns>
		public static int GetDayNumberInWeek(DayOfWeek dayOfWeek)
		{
			// Maps Sunday to 7 instead of the enum's 0, so Monday starts the week.
			switch (dayOfWeek)
			{
				case DayOfWeek.Monday:
					return 1;
				case DayOfWeek.Tuesday:
					return 2;
				case DayOfWeek.Wednesday:
					return 3;
				case DayOfWeek.Thursday:
					return 4;
				case DayOfWeek.Friday:
					return 5;
				case DayOfWeek.Saturday:
					return 6;
				case DayOfWeek.Sunday:
					return 7;
				default:
					throw new ArgumentException(string.Format("День недели с номером {0} больше 7", dayOfWeek));
			}
		}

		/// <summary>
		/// Определяет дату понедельника недели, на которую приходится передеваемая дата
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime GetFirstDayOfWeek(DateTime date)
		{
			var calendar = new GregorianCalendar();
			// Example: Wednesday is day 3, so two days back gives Monday.
			DateTime day = date.AddDays(1 - GetDayNumberInWeek(calendar.GetDayOfWeek(date)));
			// Drops the time of day, giving midnight.
			return new DateTime(day.Year, day.Month, day.Day);
		}

		/// <summary>
		/// Определяет дату первого дня месяца, на который приходится передаваемая дата
		/// </summary>
		/// <param name="currentDate"></param>
		/// <returns></returns>
		public static DateTime GetFirstDayOfMonth(DateTime currentDate)
		{
			var calendar = new GregorianCalendar();
			DateTime day = currentDate.AddDays(1 - calendar.GetDayOfMonth(currentDate));
			return new DateTime(day.Year, day.Month, day.Day);
		}

		/// <summary>
		/// Определяет дату первого дня года, на который приходится передаваемая дата
		/// </summary>
		/// <param name="currentDate"></param>
		/// <returns></returns>
		public static DateTime GetFirstDayOfYear(DateTime currentDate)
		{
			var calendar = new GregorianCalendar();
			DateTime day = currentDate.AddDays(1 - calendar.GetDayOfYear(currentDate));
			return new DateTime(day.Year, day.Month, day.Day);
		}

		/// <summary>
		/// Определяет дату воскресенья, на которое приходится передаваемая дата
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime GetLastDayOfWeek(DateTime date)
		{
			var calendar = new GregorianCalendar();
			DateTime day = date.AddDays(7 - GetDayNumberInWeek(calendar.GetDayOfWeek(date)));
			// Next midnight minus one second gives 23:59:59 on Sunday, an inclusive period end.
			return new DateTime(day.Year, day.Month, day.Day).AddDays(1).AddSeconds(-1);
		}

		/// <summary>
		/// Определяет дату последнего дня месяца, на который приходится передаваемая дата
		/// </summary>
		/// <param name="currentDate"></param>
		/// <returns></returns>
		public static DateTime GetLastDayOfMonth(DateTime currentDate)
		{
			var calendar = new GregorianCalendar();
			// Example: 10 February in a 28-day month moves 18 days forward to the 28th.
			DateTime day = currentDate.AddDays(
				calendar.GetDaysInMonth(currentDate.Year, currentDate.Month) - calendar.GetDayOfMonth(currentDate));
			return new DateTime(day.Year, day.Month, day.Day).AddDays(1).AddSeconds(-1);
		}

		/// <summary>
		/// Определяет дату последнего дня года, на который приходится передаваемая дата
		/// </summary>
		/// <param name="currentDate"></param>
		/// <returns></returns>
		public static DateTime GetLastDayOfYear(DateTime currentDate)
		{
			var calendar = new GregorianCalendar();
			// Uses the year's real length, so leap years end on day 366.
			DateTime day = currentDate.AddDays(calendar.GetDaysInYear(currentDate.Year) - calendar.GetDayOfYear(currentDate));
			return new DateTime(day.Year, day.Month, day.Day).AddDays(1).AddSeconds(-1);
		}

		/// <summary>
		/// Получение даты начала дня
		/// </summary>
		/// <param name="currentDate"></param>
		/// <returns></returns>
		public static DateTime GetDayBegin(DateTime currentDate)
		{
			return new DateTime(currentDate.Year, currentDate.Month, currentDate.Day);
		}

		/// <summary>
		/// Получение даты конца дня
		/// </summary>
		/// <param name="currentDate"></param>
		/// <returns></returns>
		public static DateTime GetDayEnd(DateTime currentDate)
		{
			return new DateTime(currentDate.Year, currentDate.Month, currentDate.Day).AddDays(1).AddSeconds(-1);
		}
	}
}
