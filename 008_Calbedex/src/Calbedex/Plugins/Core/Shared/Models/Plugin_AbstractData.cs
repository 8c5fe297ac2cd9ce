/*
 * Gives named entities identity by Guid alone: equality, ordering and hashing ignore Name.
 */
using System;

namespace Calbedex.Plugins.Core.Shared.Models;

public abstract class Plugin_AbstractData : IComparable, INamedEntity {
    public string Name { get; set; }

    public string Guid { get; set; }

    public override bool Equals(object obj) {
        return Guid == (obj as Plugin_AbstractData)?.Guid;
    }

    public int CompareTo(object obj) {
        return Guid.CompareTo((obj as Plugin_AbstractData)?.Guid);
    }

    public override int GetHashCode() {
        // A null Guid makes the nullable sum null, so the hash falls back to 0.
        return (unchecked(-1407724873 * -1521134295) + Guid?.GetHashCode()) ?? 0;
    }

    public override string ToString() {
        return Name + " - " + Guid;
    }
}
