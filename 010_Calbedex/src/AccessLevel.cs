/*
 * Defines a fixed set of named access levels as value objects whose text fields all come from
 * StringResolver lookups. Each preset is built once through Create, which assigns Code and then
 * fills the five private backing fields through their private setters, so outside code can read a
 * level but never change it. Equality and hashing combine Code with the description, scope, help
 * URL and icon URL, and leave the title out.
 */
using System;

/// <summary>
/// As a struct, default(AccessLevel) has a null Code and null fields; two such defaults compare
/// equal and hash to 0.
/// </summary>
public struct AccessLevel : IEquatable<AccessLevel>
{
    /// <summary>
    /// Backing fields are written only by the private setters, and only Create calls those setters.
    /// </summary>
    private string _title;
    private string _description;
    private string _scope;
    private string _helpUrl;
    private string _iconUrl;

    public string Code { get; private set; }

    /// <summary>
    /// Presets are static readonly and initialise in textual order. Several presets pass the same
    /// resolver id for Code, so Code alone does not tell them apart. Administrator and Editor, for
    /// example, pass the same ids for every argument except description.
    /// </summary>
    public static readonly AccessLevel Administrator = Create(
        StringResolver.ResolveString(194134416),
        StringResolver.ResolveString(194134364),
        StringResolver.ResolveString(194134395),
        AppUtils.BuildPath(StringResolver.ResolveString(194134364), new[] { StringResolver.ResolveString(194134289) }),
        StringResolver.ResolveString(194134328),
        StringResolver.ResolveString(194134265));

    /// <summary>
    /// The scope argument is built with AppUtils.BuildPath from the same resolved string used as
    /// the title, plus a second segment; most presets follow this pattern.
    /// </summary>
    public static readonly AccessLevel Anonymous = Create(
        StringResolver.ResolveString(194134195),
        StringResolver.ResolveString(194134139),
        StringResolver.ResolveString(194134041),
        AppUtils.BuildPath(StringResolver.ResolveString(194134139), new[] { StringResolver.ResolveString(194134289) }),
        StringResolver.ResolveString(194134078),
        StringResolver.ResolveString(194135037));

    public static readonly AccessLevel Commenter = Create(
        StringResolver.ResolveString(194134195),
        StringResolver.ResolveString(194134969),
        StringResolver.ResolveString(194134041),
        AppUtils.BuildPath(StringResolver.ResolveString(194134969), new[] { StringResolver.ResolveString(194134905) }),
        StringResolver.ResolveString(194134078),
        StringResolver.ResolveString(194134797));

    public static readonly AccessLevel Editor = Create(
        StringResolver.ResolveString(194134416),
        StringResolver.ResolveString(194134364),
        StringResolver.ResolveString(194134041),
        AppUtils.BuildPath(StringResolver.ResolveString(194134364), new[] { StringResolver.ResolveString(194134289) }),
        StringResolver.ResolveString(194134328),
        StringResolver.ResolveString(194134265));

    public static readonly AccessLevel Previewer = Create(
        StringResolver.ResolveString(194134726),
        StringResolver.ResolveString(194134364),
        StringResolver.ResolveString(194134041),
        AppUtils.BuildPath(StringResolver.ResolveString(194134364), new[] { StringResolver.ResolveString(194134289) }),
        StringResolver.ResolveString(194134679),
        StringResolver.ResolveString(194134265));

    public static readonly AccessLevel Uploader = Create(
        StringResolver.ResolveString(194134195),
        StringResolver.ResolveString(194134969),
        StringResolver.ResolveString(194134613),
        AppUtils.BuildPath(StringResolver.ResolveString(194134969), new[] { StringResolver.ResolveString(194134905) }),
        StringResolver.ResolveString(194134078),
        StringResolver.ResolveString(194134797));

    public static readonly AccessLevel Owner = Create(
        StringResolver.ResolveString(194134726),
        StringResolver.ResolveString(194134364),
        StringResolver.ResolveString(194134395),
        AppUtils.BuildPath(StringResolver.ResolveString(194134364), new[] { StringResolver.ResolveString(194134289) }),
        StringResolver.ResolveString(194134679),
        StringResolver.ResolveString(194134265));

    /// <summary>
    /// CoOwner takes its scope as one resolved string rather than a BuildPath result. It also
    /// passes null for the icon URL, so GetIconUrl returns null for it.
    /// </summary>
    public static readonly AccessLevel CoOwner = Create(
        StringResolver.ResolveString(194134726),
        StringResolver.ResolveString(194134548),
        StringResolver.ResolveString(194137562),
        StringResolver.ResolveString(194137503),
        StringResolver.ResolveString(194134328),
        null);

    /// <summary>
    /// Guest also has a null icon URL; in GetHashCode a null field contributes 0.
    /// </summary>
    public static readonly AccessLevel Guest = Create(
        StringResolver.ResolveString(194134195),
        StringResolver.ResolveString(194137421),
        StringResolver.ResolveString(194137368),
        AppUtils.BuildPath(StringResolver.ResolveString(194137421), new[] { StringResolver.ResolveString(194134289) }),
        StringResolver.ResolveString(194134078),
        null);

    /// <summary>
    /// Works on a local struct copy and returns it by value. Nulls are accepted and stored as they
    /// are.
    /// </summary>
    private static AccessLevel Create(string code, string title, string description, string scope, string helpUrl, string iconUrl)
    {
        var level = new AccessLevel { Code = code };
        level.SetTitle(title);
        level.SetDescription(description);
        level.SetScope(scope);
        level.SetHelpUrl(helpUrl);
        level.SetIconUrl(iconUrl);
        return level;
    }

    public string GetTitle() => _title;

    private void SetTitle(string value) => _title = value;

    public string GetDescription() => _description;

    private void SetDescription(string value) => _description = value;

    public string GetScope() => _scope;

    private void SetScope(string value) => _scope = value;

    public string GetHelpUrl() => _helpUrl;

    private void SetHelpUrl(string value) => _helpUrl = value;

    public string GetIconUrl() => _iconUrl;

    private void SetIconUrl(string value) => _iconUrl = value;

    #region Equality
    /// <summary>
    /// Uses string ==, so the comparison is ordinal and case-sensitive, and two nulls match. The
    /// title is not compared, so two levels that differ only in title are equal.
    /// </summary>
    public bool Equals(AccessLevel other) =>
        Code == other.Code &&
        GetDescription() == other.GetDescription() &&
        GetScope() == other.GetScope() &&
        GetHelpUrl() == other.GetHelpUrl() &&
        GetIconUrl() == other.GetIconUrl();
    /// <summary>
    /// A boxed AccessLevel compares by the same fields; null or any other type gives false.
    /// </summary>
    public override bool Equals(object? obj) => obj is AccessLevel level && Equals(level);
    /// <summary>
    /// Multiplies by 397 and then XORs, over the same five fields Equals uses, so equal levels hash
    /// alike. For example, a Code hashing to 1 with four null fields gives 397, then 157609, then
    /// 62570773. The last step overflows and wraps around in the default unchecked context.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = Code?.GetHashCode() ?? 0;
        hash = (hash * 397) ^ (GetDescription()?.GetHashCode() ?? 0);
        hash = (hash * 397) ^ (GetScope()?.GetHashCode() ?? 0);
        hash = (hash * 397) ^ (GetHelpUrl()?.GetHashCode() ?? 0);
        hash = (hash * 397) ^ (GetIconUrl()?.GetHashCode() ?? 0);
        return hash;
    }
    #endregion
}
