/*
 * Mutable project data object that extends Plugin_AbstractData with a name, a Guid, three typed
 * lists, a list of XML elements and a DoubleVector3. Most members use get and set methods, while
 * Name and Elements are properties. Every accessor stores or returns the reference it is given,
 * without copying or checking it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BimServer.Rendering;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Shared.Models.BimProperties;
using Calbedex.Plugins.Core.Shared.Models.DisciplineMappings;
using Calbedex.Plugins.Core.Shared.Models.LevelMappings;
using Calbedex.Plugins.Core.Shared.Models.ObjectProperties;

public sealed class ProjectData : Plugin_AbstractData
{
    private string name;

    private Guid id;

    /// <summary>
    /// Documents, layers and mappings stay null until their setters run, so code that reads them
    /// first must handle null.
    /// </summary>
    private List<amd> documents;

    private List<PluginSettingsData> layers;

    private List<bnh> mappings;

    /// <summary>
    /// Unlike the other lists this one starts empty, so Elements can be appended to without being
    /// set first.
    /// </summary>
    private List<XElement> elements = new List<XElement>();

    private DoubleVector3 settings;

    public string Name
    {
        get
        {
            return this.name;
        }
        set
        {
            this.name = value;
        }
    }

    public Guid GetId()
    {
        return this.id;
    }

    public void SetId(Guid guid)
    {
        this.id = guid;
    }

    public List<amd> GetDocuments()
    {
        return this.documents;
    }

    public void SetDocuments(List<amd> list)
    {
        this.documents = list;
    }

    public List<PluginSettingsData> GetLayers()
    {
        return this.layers;
    }

    public void SetLayers(List<PluginSettingsData> list)
    {
        this.layers = list;
    }

    public List<bnh> GetMappings()
    {
        return this.mappings;
    }

    public void SetMappings(List<bnh> list)
    {
        this.mappings = list;
    }

    public List<XElement> Elements
    {
        get
        {
            return this.elements;
        }
        set
        {
            this.elements = value;
        }
    }

    public DoubleVector3 GetSettings()
    {
        return this.settings;
    }

    public void SetSettings(DoubleVector3 CCP)
    {
        this.settings = CCP;
    }
}
