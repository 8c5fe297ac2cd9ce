/*
 * Builds a Project copy from an existing project. It copies Guid, Name and wra, and carries values
 * across through the paired lym/lyn, lyp/lyq and lyr/lys accessors. It adds path, hidden,
 * read-only and pinned settings, each reset to an empty string or false.
 */
using System;

public sealed class ModelCopy : Project
{
    private string path;
    private bool hidden;
    private bool readOnly;
    private bool pinned;

    public ModelCopy(Project project) : base()
    {
        this.lyn(project.lym());
        this.wra = project.wra;
        this.lyq(project.lyp());
        this.Guid = project.Guid;
        this.Name = project.Name;
        this.lys(project.lyr());
        // The path starts as an empty string rather than null, so Location passes "" to bri.skg
        // until SetPath is called.
        this.SetPath(string.Empty);
        this.SetHidden(false);
        this.SetReadOnly(false);
        this.SetPinned(false);
    }

    public string GetPath()
    {
        return this.path;
    }

    public void SetPath(string value)
    {
        this.path = value;
    }

    public bool GetHidden()
    {
        return this.hidden;
    }

    public void SetHidden(bool value)
    {
        this.hidden = value;
    }

    public bool GetReadOnly()
    {
        return this.readOnly;
    }

    public void SetReadOnly(bool value)
    {
        this.readOnly = value;
    }

    public bool GetPinned()
    {
        return this.pinned;
    }

    public void SetPinned(bool value)
    {
        this.pinned = value;
    }

    /// <summary>
    /// Location is computed again on every read from the current path, so it follows later SetPath
    /// calls; nothing is cached.
    /// </summary>
    public CalbedexLevel Location
    {
        get
        {
            return bri.skg(this.GetPath());
        }
    }
}
