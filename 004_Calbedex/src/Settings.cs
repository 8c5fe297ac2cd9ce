/*
 * Option and record types with public fields and no behaviour of their own.
 */
using System;
using System.Collections.Generic;

internal sealed class FilterSettings {
    public bool IsActive;
    public List<ImportTask> Layers;
    public List<ExchangeEnvelope> Tags;
    public string Label;
}

public struct ErrorReporting {
    public Action<string, Exception> ErrorCallback;
    /// <summary>
    /// Nullable bool, so it holds three states: true, false, or not yet set.
    /// </summary>
    public bool? Confirmed;
    public Uri Endpoint;
}

internal sealed class ReportOptions {
    public string Title;
    public List<StepOutput> Sections;
    public bool IsDraft;
    public bool IsPublished;
    public ui Options;
    public string Footer;
    public bool IncludeAll;
    public bool ShowHidden;
}

internal sealed class TripleList<T> {
    public List<T> First;
    public List<T> Second;
    public List<T> Third;
}

/// <summary>
/// Parent, FirstChild, LastChild, NextSibling and PreviousSibling all refer to other ModelElement
/// instances, linking elements into a tree; changing one link without its counterparts leaves the
/// tree inconsistent.
/// </summary>
internal sealed class ModelElement {
    public ItemKey Start;
    public ItemKey End;
    public long Id;
    public double Length;
    public int Index;
    public int Depth;
    public int Kind;
    public aar Owner;
    public ModelElement Parent;
    public ModelElement FirstChild;
    public ModelElement NextSibling;
    public ModelElement PreviousSibling;
    public ModelElement LastChild;
    public ListLink Material;
    public bfi Geometry;
    internal bool IsHidden;
    internal bkt Cache;
}

internal struct HandlePair {
    private readonly uint id;
    private readonly nint handle;
}
