/// <summary>
/// Holds a description, an enabled flag, a subtitle and a title with no checks, so each getter
/// returns whatever its setter last stored, or null or false if it was never set.
/// </summary>
internal sealed class AppInfo
{
	private string description;

	private bool enabled;

	private string subtitle;

	private string title;

	public string GetDescription()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}

	public bool IsEnabled()
	{
		return enabled;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	public string GetSubtitle()
	{
		return subtitle;
	}

	public void SetSubtitle(string value)
	{
		subtitle = value;
	}

	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
		}
	}
}
