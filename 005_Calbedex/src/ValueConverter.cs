/*
 * Converts values to and from forms a serializer can carry. NormalizeForSerialization replaces
 * nulls with sentinels, widens floats to double and turns dates into epoch milliseconds.
 * ConvertBack turns the numeric sentinels back into null for nullable targets and leaves dates as
 * they are. Because the sentinels are ordinary values, a real 0 in an int? or a NaN in a float? or
 * double? also comes back as null.
 */
using System;

internal class ValueConverter : ValueConverterBase
{
    public override object ConvertBack(Type type, object value)
    {
        // Equals compares boxed type and value, so only a boxed int 0 matches. A long 0L or a
        // double 0.0 passes through unchanged.
        if (type == typeof(int?) && Equals(value, 0))
        {
            return null;
        }

        if (type == typeof(uint?) && Equals(value, 0u))
        {
            return null;
        }

        if (type == typeof(float?))
        {
            // Double.NaN.Equals(NaN) is true even though NaN == NaN is false. Both float and
            // double NaN are accepted for either target.
            if (Equals(value, float.NaN) || Equals(value, double.NaN))
            {
                return null;
            }
        }

        if (type == typeof(double?))
        {
            if (Equals(value, float.NaN) || Equals(value, double.NaN))
            {
                return null;
            }
        }

        return value;
    }

    public override void NormalizeForSerialization(ref Type type, ref object value)
    {
        if (type == typeof(string))
        {
            // Null strings become empty, and the type stays string.
            value = value == null ? string.Empty : value;
        }
        else if (type == typeof(int?))
        {
            type = typeof(int);
            value = value == null ? 0 : value;
        }
        else if (type == typeof(float?) || type == typeof(double?))
        {
            type = typeof(double);
            value = value == null ? double.NaN : Convert.ToDouble(value);
        }
        else if (type == typeof(float))
        {
            type = typeof(double);
            if (value != null)
            {
                // Unboxes as float before widening, so a boxed value of any other type throws
                // InvalidCastException.
                value = (double)(float)value;
            }
        }
        else if (type == typeof(DateTime?) || type == typeof(DateTime))
        {
            type = typeof(long);
            if (value == null)
            {
                // A null date and 1970-01-01 UTC both serialize as 0.
                value = 0L;
            }
            else
            {
                // This cast only checks the value: anything other than a boxed DateTime throws
                // InvalidCastException.
                _ = type == typeof(DateTime?)
                    ? (DateTime?)value
                    : (DateTime)value;

                var v = value as DateTime?;
                long converted = 0;
                if (v.HasValue)
                {
                    var date = v.Value;
                    // Milliseconds since the Unix epoch, truncated toward zero. 1970-01-02 UTC gives
                    // 86,400,000, and dates before 1970 are negative. Local and unspecified dates
                    // are taken as local time.
                    var time = date.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                    converted = (long)time.TotalMilliseconds;
                }

                value = converted;
            }
        }
        else if (type == typeof(DateTimeOffset?) || type == typeof(DateTimeOffset))
        {
            type = typeof(long);
            if (value == null)
            {
                value = 0L;
            }
            else
            {
                _ = type == typeof(DateTimeOffset?)
                    ? (DateTimeOffset?)value
                    : (DateTimeOffset)value;

                var v = value as DateTimeOffset?;
                long converted = 0;
                if (v.HasValue)
                {
                    var date = v.Value;
                    // Subtracting DateTimeOffset values uses their UTC instants, so
                    // 1970-01-01T02:00+02:00 gives 0 and the offset never shifts the result.
                    var time = date.Subtract(new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.FromHours(0)));
                    converted = (long)time.TotalMilliseconds;
                }

                value = converted;
            }
        }
    }

}
