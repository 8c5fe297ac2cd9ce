/// <summary>
/// Holds six option values in private fields, each read and written through a getter and setter
/// pair except Name, which is a property; no setter checks or changes its input.
/// </summary>
public sealed class OptionsHolder
{
	public string GetPrimaryText()
	{
		return this.primaryText;
	}

	public void SetPrimaryText(string value)
	{
		this.primaryText = value;
	}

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

	public double GetScale()
	{
		return this.scale;
	}

	/// <summary>
	/// Any double is stored as given, including zero, negative or NaN; nothing here limits the
	/// range.
	/// </summary>
	public void SetScale(double value)
	{
		this.scale = value;
	}

	public bool GetEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	public string GetNotes()
	{
		return this.notes;
	}

	public void SetNotes(string value)
	{
		this.notes = value;
	}

	public AttachedRecord GetAttachment()
	{
		return this.attachment;
	}

	public void SetAttachment(AttachedRecord value)
	{
		this.attachment = value;
	}

	private string primaryText;

	private string name;

	private double scale;

	private bool enabled;

	private string notes;

	private AttachedRecord attachment;
}
