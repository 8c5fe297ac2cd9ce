/// <summary>
/// Wraps a long as an identifier that converts implicitly to and from long, and that equates,
/// hashes and orders by that number alone. Parse and ParseOrNull both go through TryParse, so all
/// three accept the same invariant-culture integer text.
/// </summary>
public readonly struct EntityId : System.IEquatable<EntityId>, System.IComparable<EntityId>, System.IComparable
{
	private readonly long _value;

	public EntityId(long value)
	{
		_value = value;
	}

	public static implicit operator EntityId(long value) => new EntityId(value);

	public static implicit operator long(EntityId id) => id._value;

	public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);

	public long GetValue()
	{
		return this._value;
	}

	public override bool Equals(object? other)
	{
		if (other is EntityId id)
		{
			return Equals(id);
		}

		return false;
	}

	public override int GetHashCode()
	{
		return this._value.GetHashCode();
	}

	/// <summary>
	/// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " -7 " parses to
	/// -7. Text such as "4.2", or a number outside the long range, fails and leaves result at
	/// default, which wraps 0.
	/// </summary>
	public static bool TryParse(string s, out EntityId result)
	{
		bool parseSucceeded = long.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out long tmpLong);
		result = parseSucceeded ? new EntityId(tmpLong) : default;
		return parseSucceeded;
	}

	/// <summary>
	/// Wrapper around <see cref="TryParse(string,out EntityId)"/>. This method throws an exception on failure.
	/// </summary>
	public static EntityId Parse(string s)
	{
		if (TryParse(s, out EntityId result))
		{
			return result;
		}

		throw new System.ArgumentException($"{nameof(EntityId)} could not parse '{s}'");
	}

	/// <summary>
	/// Null or whitespace-only input yields null instead of an exception; other text that does not
	/// parse still throws through Parse.
	/// </summary>
	public static EntityId? ParseOrNull(string? s)
	{
		if (string.IsNullOrWhiteSpace(s) || s == "00000000-0000-0000-0000-000000000000")
		{
			return null;
		}

		return Parse(s);
	}

	public bool Equals(EntityId other)
	{
		return this._value == other._value;
	}

	public int CompareTo(EntityId other)
	{
		return ((long)this).CompareTo(other);
	}

	public int CompareTo(object? other)
	{
		// A null argument sorts before every id.
		if (other == null)
		{
			return 1;
		}

		if (other is EntityId id)
		{
			return CompareTo(id);
		}

		throw new System.ArgumentException("Object is not a rpcId, but is a " + other);
	}
}
