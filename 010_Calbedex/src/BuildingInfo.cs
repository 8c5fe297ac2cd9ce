/// <summary>
/// Mutable holder for a building's external id, name, optional model id and drawing flag. Each
/// property reads or writes its backing field with no checks.
/// </summary>
internal sealed class BuildingInfo
{
	private string externalId;
	private string name;
	private long? buildingModelId;
	private bool isDrawing;
	public string ExternalID
	{
		get
		{
			return externalId;
		}
		set
		{
			externalId = value;
		}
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
	public long? BuildingModelID
	{
		get
		{
			return buildingModelId;
		}
		set
		{
			buildingModelId = value;
		}
	}
	public bool IsDrawing
	{
		get
		{
			return isDrawing;
		}
		set
		{
			isDrawing = value;
		}
	}
}
