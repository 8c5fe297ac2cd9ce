/*
 * Holds two plain data containers with no behavior of their own: project settings kept in private
 * fields behind paired get and set methods, and a drawing record made of public auto-properties.
 * Neither type validates or links its values, so each getter returns whatever was last set.
 */
using System;
using System.Collections.Generic;

public sealed class ProjectInfo
{
    private string description;
    /// <summary>
    /// Nullable so an unset scale stays distinct from zero; GetScale returns null until SetScale
    /// stores a value.
    /// </summary>
    private double? scale;
    private string code;
    private string label;
    private ModelOwner owner;

    public string Name { get; set; }

    public string GetDescription()
    {
        return description;
    }

    public void SetDescription(string value)
    {
        description = value;
    }

    public double? GetScale()
    {
        return scale;
    }

    public void SetScale(double? value)
    {
        scale = value;
    }

    public string GetCode()
    {
        return code;
    }

    public void SetCode(string value)
    {
        code = value;
    }

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }

    public ModelOwner GetOwner()
    {
        return owner;
    }

    public void SetOwner(ModelOwner value)
    {
        owner = value;
    }
}

internal sealed class DrawingRecord
{
    public string ExternalID { get; set; }
    public long? MasterID { get; set; }
    public long? FolderID { get; set; }
    public long? BuildingModelBaseID { get; set; }
    public long? BuildingModelID { get; set; }
    public string BuildingModelExternalID { get; set; }
    public string DrawingExternalID { get; set; }
    public string Name { get; set; }
    public string Version { get; set; }
    public string Path { get; set; }

    /// <summary>
    /// Not initialized here, so it stays null until assigned and callers must check before adding
    /// to it.
    /// </summary>
    public List<BuildingModelSummary> Metadata { get; set; }
}
