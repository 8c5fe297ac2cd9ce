/*
 * Stores a date as separate year, month and day integers, with no range checks.
 */
namespace PluginCore.RPC
{
	public class SimpleDate
	{
		public int Year { get; set; }

		public int Month { get; set; }

		public int Day { get; set; }
	}
}
