/*
 * Wraps a long id in a value type with equality, ordering, hashing and text conversion all based
 * on that single long. Implicit conversions both ways let ids and longs mix freely. Parsing always
 * uses invariant-culture integer rules, so "42" parses the same on any machine and "4.2" or
 * "1,000" fails.
 */
using System;
using System.Globalization;

public struct EntityId : IEquatable<EntityId>, IComparable<EntityId>, IComparable
{
    private long value;

    public EntityId(long value)
    {
        this.value = value;
    }

    public static implicit operator EntityId(long value)
    {
        return new EntityId(value);
    }

    public static implicit operator long(EntityId id)
    {
        return id.value;
    }

    public override string ToString()
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public long GetValue()
    {
        return value;
    }

    public override bool Equals(object obj)
    {
        if (obj is EntityId other)
        {
            return Equals(other);
        }
        return false;
    }

    public override int GetHashCode()
    {
        return value.GetHashCode();
    }

    public static bool TryParseId(string text, out EntityId id)
    {
        bool parsed = long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number);
        // On failure the out value is default(EntityId), whose value is 0, so callers must check
        // the returned bool rather than the id.
        id = parsed ? new EntityId(number) : default(EntityId);
        return parsed;
    }

    public static EntityId ParseId(string text)
    {
        if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number))
        {
            return new EntityId(number);
        }
        // Unlike TryParseId this throws, with the offending text placed in the message between the
        // type name and a suffix.
        throw new ArgumentException(typeof(EntityId).Name + StringResolver.ResolveString(1081535557) + text + StringResolver.ResolveString(1081590849));
    }

    public static EntityId? ParseOptionalId(string text)
    {
        // Null, empty, whitespace-only input, or text equal to one fixed sentinel string, yields
        // no id; any other text must parse or ParseId throws.
        if (string.IsNullOrWhiteSpace(text) || text == StringResolver.ResolveString(1081585104))
        {
            return null;
        }
        return ParseId(text);
    }

    public bool Equals(EntityId other)
    {
        return value == other.value;
    }

    public int CompareTo(EntityId other)
    {
        return value.CompareTo(other.value);
    }

    public int CompareTo(object obj)
    {
        if (obj == null)
        {
            // A null object sorts before every id, as IComparable expects.
            return 1;
        }
        // The as-cast to EntityId? succeeds only for a boxed EntityId; a boxed long or any other
        // type goes to the exception below.
        EntityId? other = obj as EntityId?;
        if (!other.HasValue)
        {
            throw new ArgumentException(StringResolver.ResolveString(1081535603) + obj.ToString());
        }
        return value.CompareTo(other.Value.value);
    }
}
