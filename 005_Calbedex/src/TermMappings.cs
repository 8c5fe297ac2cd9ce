/*
 * Supplies string-to-string term tables and product Guids, with every key, value and Guid text
 * fetched from ResourceStringCache by integer id. Each builder returns a new dictionary on every
 * call, so callers may change it freely. GetGuidForKind and GetMappingTable accept only HB2021 and
 * NW and throw for any other ProductKind.
 */
using System;
using System.Collections.Generic;
using ExportMode = ExportKind;

internal static class TermMappings
{
	/// <summary>
	/// The entries go through Dictionary.Add, so construction throws ArgumentException if two key
	/// ids resolve to the same string.
	/// </summary>
	private static Dictionary<string, string> BuildFirstMap()
	{
		return new Dictionary<string, string>
	{
		{
			ResourceStringCache.GetString(-1250843760),
			ResourceStringCache.GetString(-1250843736)
		},
		{
			ResourceStringCache.GetString(-1250841221),
			ResourceStringCache.GetString(-1250843760)
		},
		{
			ResourceStringCache.GetString(-1250843737),
			ResourceStringCache.GetString(-1250843713)
		},
		{
			ResourceStringCache.GetString(-1250843724),
			ResourceStringCache.GetString(-1250843760)
		},
		{
			ResourceStringCache.GetString(-1250843699),
			ResourceStringCache.GetString(-1250843686)
		},
		{
			ResourceStringCache.GetString(-1250843694),
			ResourceStringCache.GetString(-1250843686)
		},
		{
			ResourceStringCache.GetString(-1250843669),
			ResourceStringCache.GetString(-1250843680)
		}
	};
	}

	/// <summary>
	/// Uses the same key ids as BuildFirstMap except the first entry; the values differ.
	/// </summary>
	private static Dictionary<string, string> BuildSecondMap()
	{
		return new Dictionary<string, string>
	{
		{
			ResourceStringCache.GetString(-1250843655),
			ResourceStringCache.GetString(-1250843736)
		},
		{
			ResourceStringCache.GetString(-1250841221),
			ResourceStringCache.GetString(-1250843663)
		},
		{
			ResourceStringCache.GetString(-1250843737),
			ResourceStringCache.GetString(-1250844151)
		},
		{
			ResourceStringCache.GetString(-1250843724),
			ResourceStringCache.GetString(-1250844154)
		},
		{
			ResourceStringCache.GetString(-1250843699),
			ResourceStringCache.GetString(-1250843686)
		},
		{
			ResourceStringCache.GetString(-1250843694),
			ResourceStringCache.GetString(-1250843686)
		},
		{
			ResourceStringCache.GetString(-1250843669),
			ResourceStringCache.GetString(-1250844130)
		}
	};
	}

	/// <summary>
	/// Extends BuildSecondMap's seven key ids with two more, nine in all.
	/// </summary>
	public static Dictionary<string, string> BuildThirdMap()
	{
		return new Dictionary<string, string>
	{
		{
			ResourceStringCache.GetString(-1250843655),
			ResourceStringCache.GetString(-1250843736)
		},
		{
			ResourceStringCache.GetString(-1250841221),
			ResourceStringCache.GetString(-1250844137)
		},
		{
			ResourceStringCache.GetString(-1250843737),
			ResourceStringCache.GetString(-1250844113)
		},
		{
			ResourceStringCache.GetString(-1250843724),
			ResourceStringCache.GetString(-1250843760)
		},
		{
			ResourceStringCache.GetString(-1250843699),
			ResourceStringCache.GetString(-1250844154)
		},
		{
			ResourceStringCache.GetString(-1250843694),
			ResourceStringCache.GetString(-1250844124)
		},
		{
			ResourceStringCache.GetString(-1250843669),
			ResourceStringCache.GetString(-1250844100)
		},
		{
			ResourceStringCache.GetString(-1250844086),
			ResourceStringCache.GetString(-1250844093)
		},
		{
			ResourceStringCache.GetString(-1250844071),
			ResourceStringCache.GetString(-1250844074)
		}
	};
	}

	/// <summary>
	/// Uses the same nine key ids as BuildThirdMap; only the values differ.
	/// </summary>
	public static Dictionary<string, string> BuildFourthMap()
	{
		return new Dictionary<string, string>
	{
		{
			ResourceStringCache.GetString(-1250843655),
			ResourceStringCache.GetString(-1250843736)
		},
		{
			ResourceStringCache.GetString(-1250841221),
			ResourceStringCache.GetString(-1250844137)
		},
		{
			ResourceStringCache.GetString(-1250843737),
			ResourceStringCache.GetString(-1250844113)
		},
		{
			ResourceStringCache.GetString(-1250843724),
			ResourceStringCache.GetString(-1250844154)
		},
		{
			ResourceStringCache.GetString(-1250843699),
			ResourceStringCache.GetString(-1250843686)
		},
		{
			ResourceStringCache.GetString(-1250843694),
			ResourceStringCache.GetString(-1250844154)
		},
		{
			ResourceStringCache.GetString(-1250843669),
			ResourceStringCache.GetString(-1250843680)
		},
		{
			ResourceStringCache.GetString(-1250844086),
			ResourceStringCache.GetString(-1250844052)
		},
		{
			ResourceStringCache.GetString(-1250844071),
			ResourceStringCache.GetString(-1250843760)
		}
	};
	}

	/// <summary>
	/// new Guid(string) throws FormatException if the resource text is not in a valid Guid format.
	/// </summary>
	public static Guid GetGuidForKind(ProductKind kind)
	{
		if (kind == ProductKind.HB2021)
		{
			return new Guid(ResourceStringCache.GetString(-1250844038));
		}

		if (kind == ProductKind.NW)
		{
			return new Guid(ResourceStringCache.GetString(-1250844015));
		}

		throw new Exception(ResourceStringCache.GetString(-1250843956));
	}

	public static Dictionary<string, string> GetMappingTable(ProductKind kind, ExportMode mode)
	{
		// default(ExportMode) is the ExportKind value zero, so any other mode throws for both
		// products. HB2021 gets the second table and NW the first.
		if (kind == ProductKind.HB2021 && mode == default(ExportMode))
		{
			return TermMappings.BuildSecondMap();
		}

		if (kind == ProductKind.NW && mode == default(ExportMode))
		{
			return TermMappings.BuildFirstMap();
		}

		throw new Exception(ResourceStringCache.GetString(-1250843930));
	}
}
