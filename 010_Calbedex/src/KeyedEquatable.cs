/*
 * Gives subclasses equality based only on GetKey: two versions are equal when their keys are equal
 * ordinal strings, and the hash code comes from the same key, so hashed collections agree with
 * Equals.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Base whose equality and hash code are based on its key text.
/// </summary>
internal abstract class KeyedEquatable : ISemanticVersion, IEquatable<ISemanticVersion>
{
    public abstract string GetKey();

    public abstract IReadOnlyList<string> GetSegments();

    public abstract ISemanticVersion GetNext();

    public abstract ISemanticVersion GetPrevious();

    public abstract bool IsPrerelease();

    public virtual bool Equals(ISemanticVersion other)
    {
        if (other == null)
        {
            return false;
        }
        return GetKey() == other.GetKey();
    }

    public override bool Equals(object obj)
    {
        // Objects that are not an ISemanticVersion become null and compare unequal.
        return Equals(obj as ISemanticVersion);
    }

    public override int GetHashCode()
    {
        return GetKey().GetHashCode();
    }
}
