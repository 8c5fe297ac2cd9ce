/*
 * An ElementBase node that reports a fixed resolved display name, no tags, and itself as its path.
 */
#nullable enable
internal sealed class ReferenceNode : ElementBase
{
  public sealed override string GetDisplayName() => StringResolver.ResolveString(1081486959);

  public sealed override System.Collections.Generic.IReadOnlyList<string> GetTags() => (System.Collections.Generic.IReadOnlyList<string>) new System.Collections.Generic.List<string>();

  public sealed override IPath GetSelf()
  {
    ReferenceNode referenceNode = this;
    return referenceNode;
  }

  /// <summary>
  /// Wraps this node and a new EmptyElement, in that order, in a two-entry ElementGroup.
  /// </summary>
  public sealed override IPath CreateComposite()
  {
    IPath[] maps = new IPath[2];
    maps[0] = this;
    maps[1] = new EmptyElement();
    return new ElementGroup(maps);
  }

  public sealed override bool __nfdd3e2008d6fec75edaa4ed2() => false;
}
