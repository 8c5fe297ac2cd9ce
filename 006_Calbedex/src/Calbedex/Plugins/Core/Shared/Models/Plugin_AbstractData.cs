using System;

namespace Calbedex.Plugins.Core.Shared.Models;

/// <summary>
/// Base class for plugin models.
/// These objects all have a GUID and a Name
/// </summary>
public abstract class Plugin_AbstractData : IComparable, INamedEntity
{
	public string Name { get; set; }
	public string Guid { get; set; }


	/// <summary>
	/// Equality depends on Guid alone, so two items with the same Guid and different names are
	/// equal.
	/// </summary>
	public override bool Equals(object obj)
	{
		return (obj as Plugin_AbstractData)?.Guid == Guid;
	}

	public int CompareTo(object obj)
	{
		// Throws if Guid is null, since CompareTo is called on it.
		return Guid.CompareTo((obj as Plugin_AbstractData)?.Guid);
	}


	public override int GetHashCode()
	{
		// A null Guid makes the sum null, so the hash falls back to 0.
		var hash = unchecked(-1407724873 * -1521134295) + Guid?.GetHashCode();
		return hash.GetValueOrDefault();
	}

	public override string ToString()
	{
		return Name + ResourceStringTable.GetString(1402976618) + Guid;

	}


}
