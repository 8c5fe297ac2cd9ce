/*
 * Plain holder for a minimum and maximum, a timestamp, a label and a string-keyed map of nullable
 * EntityId values. No setter validates its input, and nothing checks MinValue against MaxValue.
 */
using System.Collections.Generic;

public sealed class RangeOptions
{
	private long minValue;
	private long maxValue;
	private long timestamp;
	private string label;
	private Dictionary<string, EntityId?> values;

	public long MinValue
	{
		get
		{
			return minValue;
		}
		set
		{
			minValue = value;
		}
	}

	public long MaxValue
	{
		get
		{
			return maxValue;
		}
		set
		{
			maxValue = value;
		}
	}

	public long GetTimestamp()
	{
		return timestamp;
	}

	public void SetTimestamp(long value)
	{
		timestamp = value;
	}

	public string GetLabel()
	{
		return label;
	}

	public void SetLabel(string value)
	{
		label = value;
	}

	public Dictionary<string, EntityId?> GetValues()
	{
		return values;
	}

	/// <summary>
	/// Stores the caller's dictionary reference itself, so later changes by either side are shared.
	/// </summary>
	public void SetValues(Dictionary<string, EntityId?> value)
	{
		values = value;
	}
}
