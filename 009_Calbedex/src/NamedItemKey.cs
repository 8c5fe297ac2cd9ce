/*
 * Wraps an ItemDefinition as a key whose equality depends only on its name and kind. Two different
 * definitions with the same name and kind count as the same key. The name and kind are read once
 * in the constructor, so later changes to the source definition do not change the key.
 */
using System;

internal sealed class NamedItemKey : IEquatable<NamedItemKey>
{
    private readonly string name;
    private readonly TypeKind category;
    private readonly ItemDefinition source;

    public NamedItemKey(ItemDefinition source)
    {
        this.source = source;
        name = source.Name;
        category = source.GetKind();
    }

    public string Name
    {
        get { return name; }
    }

    public TypeKind GetCategory() { return category; }

    public ItemDefinition GetSource() { return source; }

    public bool Equals(NamedItemKey other)
    {
        if (!Name.Equals(other.Name))
            return false;
        return GetCategory() == other.GetCategory();
    }

    public override bool Equals(object obj)
    {
        NamedItemKey other = obj as NamedItemKey;
        if (other == null)
            return false;
        return Name.Equals(other.Name) && GetCategory() == other.GetCategory();
    }

    public override int GetHashCode()
    {
        // Joins the name with the kind's text, so equal keys always get the same hash. For
        // example, name "Wall" and kind K hash the string "WallK".
        return (Name + GetCategory().ToString()).GetHashCode();
    }
}
