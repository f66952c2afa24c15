using System;
using System.Globalization;

namespace TosifiClasses
{
	/// <summary>
	/// Converts between Gregorian (Miladi) and Persian (Shamsi) dates, written as yyyymmdd numbers.
	/// </summary>
	public static class HejriShamsiDate
	{
		private static readonly PersianCalendar Calendar = new PersianCalendar();

		public static int Miladi2Shamsi( DateTime date )
		{
			return Calendar.GetYear( date ) * 10000 + Calendar.GetMonth( date ) * 100 + Calendar.GetDayOfMonth( date );
		}

		public static int Shamsi2Miladi( int shamsi )
		{
			DateTime date = Calendar.ToDateTime( shamsi / 10000, shamsi % 10000 / 100, shamsi % 100, 0, 0, 0, 0 );
			return date.Year * 10000 + date.Month * 100 + date.Day;
		}
	}
}
