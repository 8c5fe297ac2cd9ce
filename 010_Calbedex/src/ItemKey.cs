/// <summary>
/// A key whose equality and hash depend only on the identity of its Model reference. Context and
/// IsExcluded do not affect comparisons.
/// </summary>
[Version(1)]
[MarshalHint]
internal struct ItemKey
{
    public readonly ProjectBounds Model;
    public readonly ApplyMode Context;
    public readonly bool IsExcluded;

    public ItemKey(ProjectBounds model, ApplyMode context, bool isExcluded = false)
    {
        Model = model;
        Context = context;
        IsExcluded = isExcluded;
    }

    public static bool operator ==(ItemKey left, ItemKey right) => ReferenceEquals(left.Model, right.Model);
    public static bool operator !=(ItemKey left, ItemKey right) => !(left == right);

    [Version(2)]
    public override bool Equals(object obj) => obj is ItemKey other && this == other;
    public override int GetHashCode() => this.Model.GetHashCode();
}
