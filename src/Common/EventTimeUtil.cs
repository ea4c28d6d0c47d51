using System;


namespace Common
{
	/// <summary>
	/// This static utility is used in the DALI Professional
	/// point-to-point tree view.
	/// 
	/// DALI lighting events are stored as a time delta from
	/// the previous event.
	/// 
	/// The source time is from 0 to 65,535.
	/// </summary>
	public class EventTimeUtil
	{
		/// <summary>
		/// Static function converts the internal DALI switch
		/// time to a string similar to a backlight
		/// time.
		/// 
		/// </summary>
		/// <param name="time">Raw DALI switch time.</param>
		/// <returns>Simular to a backlight time.</returns>
		public static string TimeToString(UInt32 time)
		{
			// The raw value is in hundredths of a second, so 6020 becomes 60.20 s and prints as
			// "1:00.20", and 360000 prints as "1:00:00.00".
			string ret;

			// The database has switch times from 0 to 65,535.
			// The delta time is converted to seconds
			// to be displayed in the range type.
			decimal sec = (decimal)time/(decimal)100.0;

			// Format as hours:minutes:seconds

			int hours = (int)(sec/(decimal)3600.0);
			// The remainder is taken in decimal so the fractional hundredths survive the hour and
			// minute split.
			sec %= (decimal)3600.0;

			int min = (int)(sec/(decimal)60.0);
			sec %= (decimal)60.0;

			if (hours > 0)
			{
				// they are saying it will take longer than an
				// hour to switch, whatever the heck that means?
				ret = hours.ToString() + ":" + min.ToString("00") +
					":" + sec.ToString("00.00");
			}
			else if (min > 0)
			{
				// Note the lack of zero filled (000) this is because
				// "0:00:40.20" makes my eyes bleed.
				ret = min.ToString("0") + ":" + sec.ToString("00.00");
			}
			else
			{
				// Values under a minute print with no leading zero padding, for example 525 prints
				// as "5.25".
				ret = sec.ToString("0.00");
			}

			return ret;
		}
	}
}
