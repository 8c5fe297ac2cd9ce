/*
 * Holds a date as three unchecked integers for year, month and day, so values such as month 13 are
 * stored as given.
 */
namespace PluginCore.RPC
{
	public class SimpleDate
	{
		private int year;

		private int month;

		private int day;

		public int Year
		{
			get
			{
				return year;
			}
			set
			{
				year = value;
			}
		}

		public int Month
		{
			get
			{
				return month;
			}
			set
			{
				month = value;
			}
		}

		public int Day
		{
			get
			{
				return day;
			}
			set
			{
				day = value;
			}
		}
	}
}
