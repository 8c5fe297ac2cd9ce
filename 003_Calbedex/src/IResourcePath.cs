internal interface IResourcePath : System.IEquatable<IResourcePath>
{
    string ToDisplayString();
    System.Collections.Generic.IReadOnlyList<string> GetSegments();
    IResourcePath GetParent();
    IResourcePath GetNormalized();
    bool IsRoot();
}
