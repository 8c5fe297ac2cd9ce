/*
 * Holds export settings: a file of type bdg and three flags, OnlySurroundings, EnableGridlines and
 * EnableRooms. Each is a plain property over its own private field with no checks. The flags start
 * false and File starts null until assigned.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

internal sealed class ExportOptions
{
	/// <summary>
	/// Only File is marked as a required data member; the three flags carry no DataMember
	/// attribute.
	/// </summary>
	[DataMember(IsRequired = true)]
	public bdg File
	{
		get
		{
            ExportOptions options = this;
            bdg value = options.file;
            return value;
        }
        set
		{
            file = value;
        }
	}

	public bool OnlySurroundings
	{
		get
		{
			ExportOptions options = this;
			return options.onlySurroundings;
		}
        set
		{
            onlySurroundings = value;
        }
	}

	public bool EnableGridlines
	{
		get
		{
            ExportOptions options = this;
            return options.enableGridlines;
        }
        set
		{
            enableGridlines = value;
        }
	}

	public bool EnableRooms
	{
		get
		{
			ExportOptions options = this;
			return options.enableRooms;
		}
        set
		{
            enableRooms = value;
        }
	}

	private bdg file;

	private bool onlySurroundings;

	private bool enableGridlines;

	private bool enableRooms;
}
