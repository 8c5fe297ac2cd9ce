/*
 * Upload payload describing one model. Create copies identity, file name, metadata and model
 * center from a BimFileSource and takes the elevation and building from the caller. It fills the
 * building model ids from the server file record when one is given; a null file yields an empty
 * external id and id 0.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Calbedex.Plugins.Core.Shared.Models;

public sealed class UploadModel : Plugin_AbstractData
{
    public Vector33 Building { get; set; }
    public double Elevation { get; set; }
    public Vector33 DefaultLevel { get; set; }
    private long buildingModelId;
    private string buildingModelExternalId;

    public UploadModel()
    {
    }

    public static UploadModel Create(BimFileSource source, PluginWeb_File file, double elevation, Vector33 building)
    {
        UploadModel model = new UploadModel
        {
            Guid = source.Guid,
            Name = source.Name
        };
        // The source's file name is stored as the project number.
        model.SetProjectNumber(source.FileName);
        // Stores the source's list itself, replacing the initial empty list, so a null Metadata
        // makes GetXmlElements return null.
        model.SetXmlElements(source.Metadata);
        // DefaultLevel receives the source's ModelCenter.
        model.DefaultLevel = source.ModelCenter;
        model.Building = building;
        model.Elevation = elevation;
        model.SetBuildingModelExternalId(file?.BuildingModelExternalId ?? string.Empty);
        // When file is null, EntityId 0 is used, so the stored id becomes 0.
        model.SetBuildingModelId((long)(file?.BuildingModelId ?? (EntityId)0L));
        return model;
    }
    
    public string GetProjectNumber()
    {
        return projectNumber;
    }

    public void SetProjectNumber(string value)
    {
        projectNumber = value;
    }

    public List<XElement> GetXmlElements()
    {
        return xmlElements;
    }

    public void SetXmlElements(List<XElement> value)
    {
        xmlElements = value;
    }

    public long GetBuildingModelId()
    {
        return buildingModelId;
    }

    public void SetBuildingModelId(long value)
    {
        buildingModelId = value;
    }

    public string GetBuildingModelExternalId()
    {
        return buildingModelExternalId;
    }

    public void SetBuildingModelExternalId(string value)
    {
        buildingModelExternalId = value;
    }

    /// <summary>
    /// Starts empty, so a model made with the parameterless constructor returns an empty list
    /// rather than null.
    /// </summary>
    private List<XElement> xmlElements = new List<XElement>();
    private string projectNumber;
}
