using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Calbedex.Plugins.Core.Client.Shared.Models;

/// <summary>
/// Plain holder that meets IFieldDefinition and IServiceAccessor by forwarding to its own getters;
/// no member validates or copies what it is given.
/// </summary>
internal sealed class ItemRecord : IFieldDefinition, IServiceAccessor
{
    private long id;
    private string name;
    private FieldKind owner;
    private List<KeyValueStringString> properties;
    private List<RepresentationKind> details;
    private int priority;

    /// <summary>
    /// Returns 0 until SetId is called.
    /// </summary>
    public long GetId()
    {
        return id;
    }

    public void SetId(long @value)
    {
        id = @value;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public FieldKind GetOwner()
    {
        return owner;
    }

    public void SetOwner(FieldKind @value)
    {
        owner = @value;
    }

    /// <summary>
    /// Returns the stored list itself, so changes a caller makes to it also show through
    /// GetOptions.
    /// </summary>
    public List<KeyValueStringString> GetProperties()
    {
        return properties;
    }

    public void SetProperties(List<KeyValueStringString> @value)
    {
        properties = @value;
    }

    public List<RepresentationKind> GetDetails()
    {
        return details;
    }

    public void SetDetails(List<RepresentationKind> @value)
    {
        details = @value;
    }

    public int GetPriority()
    {
        return priority;
    }

    public void SetPriority(int @value)
    {
        priority = @value;
    }

    public string GetLabel()
    {
        return Name;
    }

    public EntityId GetContext()
    {
        // The numeric id is reused directly as the entity identifier.
        return (EntityId)GetId();
    }

    /// <summary>
    /// Same list as GetDetails, and null until SetDetails has been called.
    /// </summary>
    public List<RepresentationKind> GetChildren()
    {
        return GetDetails();
    }

    public FieldKind GetFieldKind()
    {
        return GetOwner();
    }

    /// <summary>
    /// Every field this record describes is reported as required.
    /// </summary>
    public bool IsRequired()
    {
        return true;
    }

    public List<KeyValueStringString> GetOptions()
    {
        return GetProperties();
    }
}
