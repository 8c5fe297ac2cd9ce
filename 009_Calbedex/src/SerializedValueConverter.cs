/*
 * Prepares values for serialization in two ways: NullifyDefaultValue turns placeholder values
 * (zero for nullable ints and uints, NaN for nullable floats and doubles) into null, and
 * ConvertToSerializable rewrites a value and its declared type in place. Strings, nullable numbers
 * and floats map to plain serializable types. Dates become long millisecond counts since the Unix
 * epoch, with 0 standing for null.
 */
using System;

internal class SerializedValueConverter : ValueConverterBase
{

    public override object NullifyDefaultValue(Type type, object value)
    {
        // Object.Equals on boxed values needs the same runtime type, so only a boxed int 0 matches
        // here; a boxed long 0 is returned unchanged.
        if (type == typeof(int?)
            && Equals(value, 0))
        {
            return null;
        }
        if (type == typeof(uint?)
            && Equals(value, 0u))
        {
            return null;
        }
        if (type == typeof(float?))
        {
            // Both float and double NaN are tested because the box may hold either type; Equals
            // treats NaN as equal to itself, unlike ==.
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
    /// <summary>
    /// Both arguments are ref, so callers must use the rewritten type together with the rewritten
    /// value.
    /// </summary>
    public override void ConvertToSerializable(ref Type type, ref object value)
    {
        if (type == typeof(string))
        {
            value = value ?? string.Empty;
            return;
        }
        if (type == typeof(int?))
        {
            type = typeof(int);
            value = value ?? StringTable.uzz(319341227);
            return;
        }
        if (type == typeof(float?) || type == typeof(double?))
        {
            type = typeof(double);
            // A boxed float must be unboxed as float before widening, since casting it straight to
            // double would throw InvalidCastException; 1.5f becomes 1.5d, and null becomes NaN.
            value = value == null ? Double.NaN : value is float ? (double) (float) value : (double) value;
            return;
        }
        if (type == typeof(float))
        {
            type = typeof(double);
            if (value != null)
            {
                value = (double) ((float) value);
                return;
            }
        }
        else
        {
            if (type == typeof(DateTime?)
                || type == typeof(DateTime))
            {
                type = typeof(long);
                if (value == null)
                {
                    value = 0L;
                    return;
                }

                System.DateTime dateTime;
                if (type == typeof(DateTime?))
                {
                    dateTime = (DateTime) value;
                }
                else
                {
                    dateTime = ((DateTime?) value).Value;
                }
                // DateTime subtraction ignores Kind, so the value is turned to UTC first; local and
                // unspecified values are taken as local time. For example, 1970-01-02 00:00 UTC
                // gives 86400000.
                value = (long) (dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
                return;
            }
            if (type == typeof(DateTimeOffset?)
                || type == typeof(DateTimeOffset))
            {
                type = typeof(long);
                if (value == null)
                {
                    value = 0L;
                    return;
                }

                DateTimeOffset dateTimeOffset;
                if (type == typeof(DateTimeOffset?))
                {
                    dateTimeOffset = (DateTimeOffset) value;
                }
                else
                {
                    dateTimeOffset = ((DateTimeOffset?) value).Value;
                }
                // DateTimeOffset subtraction compares UTC instants, so the offset does not matter:
                // 1970-01-01 01:00 at +01:00 gives 0.
                value = (long) (dateTimeOffset - new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.FromHours(0))).TotalMilliseconds;
            }
        }
    }
}
