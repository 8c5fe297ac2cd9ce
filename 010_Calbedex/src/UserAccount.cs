using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// Data class for a user's site details
/// </summary>
internal sealed class UserAccount
{
    /// <summary>
    /// Site ID
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// Site Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Path (URL) to image file that represents the site
    /// </summary>
    public string PhotoURL { get; set; }

    /// <summary>
    /// Whether the user has starred the site
    /// </summary>
    public bool IsStared { get; set; }
    /// <summary>
    /// Whether site is blocked or not
    /// </summary>
    public bool IsBlocked { get; set; }

    /// <summary>
    /// Whether MFA is required
    /// </summary>
    public bool IsMFARequired { get; set; }

    /// <summary>
    /// ID for the user's permission relative to the site
    /// </summary>
    public long SiteRightID { get; set; }

    /// <summary>
    /// Last time the user used this site
    /// </summary>
    public DateTime? LastUsedByUser { get; set; }

    /// <summary>
    /// Data about which modules are available for this site
    /// </summary>
    public List<ModuleEntry> Modules { get; set; }

    /// <summary>
    /// Both are plain flags with no checks; SiteID is stored separately from Id and nothing here
    /// keeps the two in step.
    /// </summary>
    public bool BoxFolderRequired { get; set; }
    public long SiteID { get; set; }

    /// <summary>
    /// Indicates if the site user has any Box folders configured
    /// </summary>
    [Obsolete("Use CanSetBoxFolders instead")]
    public bool HasBoxFolders { get; set; }

    /// <summary>
    /// Indicates whether the site user has access to Box folders.
    /// </summary>
    public bool CanSetBoxFolders { get; set; }
}
