/// <summary>
/// Filter state of a view: the file to upload, its project and descriptive data.
/// </summary>
public sealed class ViewFilterState
{
    /// <summary>
    /// The file to upload is the only member exposed as a property; every other field is read and
    /// written through a Get/Set method pair.
    /// </summary>
    private UploadFile upload;
    /// <summary>
    /// Every setter stores the given value as is, with no null or range checks, so null strings and
    /// a null owner are accepted.
    /// </summary>
    private Project owner;
    private string title;
    private string subtitle;
    private string author;
    private string notes;
    private string category;
    private string status;
    /// <summary>
    /// Defaults to false until SetIsActive is called.
    /// </summary>
    private bool isActive;
    /// <summary>
    /// The three date fields are nullable and stay null until set. The class never compares them,
    /// so an end date before the start date is not rejected.
    /// </summary>
    private Vector33? startDate;
    private Vector33? endDate;
    private Vector33? dueDate;
    /// <summary>
    /// Width and height are likewise null until set and take any double, including zero or negative
    /// values.
    /// </summary>
    private double? width;
    private double? height;

    public UploadFile Upload
    {
        get { return upload; }
        set { upload = value; }
    }

    /// <summary>
    /// Returns the same Project instance that was passed to SetOwner, or null if SetOwner was never
    /// called.
    /// </summary>
    public Project GetOwner()
    {
        return owner;
    }

    public void SetOwner(Project value)
    {
        owner = value;
    }

    public string GetTitle()
    {
        return title;
    }

    public void SetTitle(string value)
    {
        title = value;
    }

    public string GetSubtitle()
    {
        return subtitle;
    }

    public void SetSubtitle(string value)
    {
        subtitle = value;
    }

    public string GetAuthor()
    {
        return author;
    }

    public void SetAuthor(string value)
    {
        author = value;
    }

    public string GetNotes()
    {
        return notes;
    }

    public void SetNotes(string value)
    {
        notes = value;
    }

    public string GetCategory()
    {
        return category;
    }

    public void SetCategory(string value)
    {
        category = value;
    }

    public string GetStatus()
    {
        return status;
    }

    public void SetStatus(string value)
    {
        status = value;
    }

    public bool GetIsActive()
    {
        return isActive;
    }

    public void SetIsActive(bool value)
    {
        isActive = value;
    }

    public Vector33? GetStartDate()
    {
        return startDate;
    }

    public void SetStartDate(Vector33? value)
    {
        startDate = value;
    }

    public Vector33? GetEndDate()
    {
        return endDate;
    }

    public void SetEndDate(Vector33? value)
    {
        endDate = value;
    }

    public Vector33? GetDueDate()
    {
        return dueDate;
    }

    public void SetDueDate(Vector33? value)
    {
        dueDate = value;
    }

    public double? GetWidth()
    {
        return width;
    }

    public void SetWidth(double? value)
    {
        width = value;
    }

    public double? GetHeight()
    {
        return height;
    }

    public void SetHeight(double? value)
    {
        height = value;
    }
}
