/*
 * Carries a date and a time to the minute as five separate integers behind plain getters and
 * setters; nothing checks ranges, so zero, negative or out-of-calendar values are kept as given.
 */
namespace PluginCore.RPC
{
  public class SimpleDateTime
  {
    private int year;
    private int month;
    private int day;
    private int hour;
    private int minute;

    public int Year
    {
      get => this.year;
      set => this.year = value;
    }

    public int Month
    {
      get => this.month;
      set => this.month = value;
    }

    public int Day
    {
      get => this.day;
      set => this.day = value;
    }

    public int Hour
    {
      get => this.hour;
      set => this.hour = value;
    }

    public int Minute
    {
      get => this.minute;
      set => this.minute = value;
    }
  }
}
