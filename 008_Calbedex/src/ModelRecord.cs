/*
 * A plain data holder for a model's ids, external ids, name, version, path and metadata list.
 * Every property reads and writes its own private field with no checks or side effects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class ModelRecord
{
	public string ExternalID
	{
		get
		{
            ModelRecord record = this;
            string text = record.externalId;
            return text;
        }
        set
		{
            externalId = value;
        }
	}

	/// <summary>
	/// The numeric ids are nullable longs, so an unset id stays null and is told apart from a real
	/// 0.
	/// </summary>
	public long? MasterID
	{
		get
		{
            ModelRecord record = this;
            long? num = record.masterId;
            return num;
        }
        set
		{
            masterId = value;
        }
	}

	public long? FolderID
	{
		get
		{
            ModelRecord record = this;
            long? num = record.folderId;
            return num;
        }
        set
		{
            folderId = value;
        }
	}

	public long? BuildingModelBaseID
	{
		get
		{
            ModelRecord record = this;
            long? num = record.buildingModelBaseId;
            return num;
        }
        set
		{
            buildingModelBaseId = value;
        }
	}

	public long? BuildingModelID
	{
		get
		{
            ModelRecord record = this;
            long? num = record.buildingModelId;
            return num;
        }
        set
		{
            buildingModelId = value;
        }
	}

	/// <summary>
	/// This string external id is stored separately from the numeric BuildingModelID; setting one
	/// does not touch the other.
	/// </summary>
	public string BuildingModelExternalID
	{
		get
		{
            ModelRecord record = this;
            string text = record.buildingModelExternalId;
            return text;
        }
        set
		{
            buildingModelExternalId = value;
        }
	}

	/// <summary>
	/// This is only a stored value; nothing here ties it to other records.
	/// </summary>
	public string DrawingExternalID
	{
		get
		{
            ModelRecord record = this;
            string text = record.drawingExternalId;
            return text;
        }
        set
		{
            drawingExternalId = value;
        }
	}

	public string Name
	{
		get
		{
            ModelRecord record = this;
            string text = record.name;
            return text;
        }
        set
		{
            name = value;
        }
	}

	public string Version
	{
		get
		{
            ModelRecord record = this;
            string text = record.version;
            return text;
        }
        set
		{
            version = value;
        }
	}

	/// <summary>
	/// The path is kept exactly as given, with no normalization.
	/// </summary>
	public string Path
	{
		get
		{
            ModelRecord record = this;
            string text = record.path;
            return text;
        }
        set
		{
            path = value;
        }
	}

	/// <summary>
	/// The setter keeps the caller's list reference and the getter returns that same list. Adding
	/// to it through either reference changes what the record holds.
	/// </summary>
	public List<ya> Metadata
	{
		get
		{
            ModelRecord record = this;
            List<ya> list = record.metadata;
            return list;
        }
        set
		{
            metadata = value;
        }
	}

	/// <summary>
	/// Every field starts null, including each nullable id and Metadata, until its property is set.
	/// </summary>
	private string externalId;

	private long? masterId;

	private long? folderId;

	private long? buildingModelBaseId;

	private long? buildingModelId;

	private string buildingModelExternalId;

	private string drawingExternalId;

	private string name;

	private string version;

	private string path;

	private List<ya> metadata;
}
