using System;
using System.Collections.Generic;

internal sealed class FilterSettings {
    public bool IsActive;
    public List<ImportTask> Layers;
    public List<ExchangeEnvelope> Tags;
    public string Label;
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


/// <summary>
/// Elements form a tree through Parent, the child links and the sibling links. When you insert or
/// remove an element, update both sides of each link to keep the tree consistent.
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

