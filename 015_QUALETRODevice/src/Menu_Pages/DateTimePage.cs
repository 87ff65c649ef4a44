/*
 * Menu page showing the local date and time, captured once at construction, in the current
 * culture's short general format.
 */
using System;
using System.Globalization;

namespace QUALETRO.Device.Menu_Pages
{
	internal class DateTimePage : MenuPage
	{
		public DateTimePage(string name) : base(name)
		{
			DateTime localDateTime = DateTime.Now;
			ScreenInformation[0] = "Local Time:";
			ScreenInformation[1] = localDateTime.ToString("g", CultureInfo.CurrentCulture);
		}
	}
}
