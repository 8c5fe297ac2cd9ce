/*
 * Event payload describing which items were added or removed, from which source projection, along
 * with any related clipping planes.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models;

public sealed class ItemsChangedArgs<T> : EventArgs
{
    public string Label;

    public PluginCore.RPC.Models.BaseProjection Source;

    public bool IsEnabled;

    public List<T> Added;

    public List<T> Removed;

    public List<BoxCommentLocationModelClippingPlane> ClippingPlanes;

    /// <summary>
    /// A null Label yields only the resolved prefix.
    /// </summary>
    public override string ToString()
    {
        return StringResolver.ResolveString(194133960) + Label;
    }
}
