/*
 * Mutable data holder for a user profile, in which each property reads and writes its own private
 * field with no validation or change notification. HasBoxFolders is marked obsolete in favour of
 * CanSetBoxFolders, but the two have separate fields, so setting one does not change the other.
 */
using System;
using System.Collections.Generic;

internal sealed class UserProfile
{
    private long id;
    private string name;
    private string photoUrl;
    private bool isStared;
    private bool isBlocked;
    private bool isMfaRequired;
    private long siteRightId;
    /// <summary>
    /// Nullable, so null means that no last-use time has been set.
    /// </summary>
    private DateTime? lastUsedByUser;
    /// <summary>
    /// Null until assigned. The getter returns the stored list itself, so changes made through it
    /// affect this profile.
    /// </summary>
    private List<Module> modules;
    private bool boxFolderRequired;
    private long siteId;
    private bool hasBoxFolders;
    private bool canSetBoxFolders;
    public long Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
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
	public string PhotoURL
	{
		get
		{
			return this.photoUrl;
		}
		set
		{
			this.photoUrl = value;
		}
	}
	public bool IsStared
	{
		get
		{
			return this.isStared;
		}
		set
		{
			this.isStared = value;
		}
	}
	public bool IsBlocked
	{
		get
		{
			return this.isBlocked;
		}
		set
		{
			this.isBlocked = value;
		}
	}
	public bool IsMFARequired
	{
		get
		{
			return this.isMfaRequired;
		}
		set
		{
			this.isMfaRequired = value;
		}
	}
	public long SiteRightID
	{
		get
		{
			return this.siteRightId;
		}
		set
		{
			this.siteRightId = value;
		}
	}
	public DateTime? LastUsedByUser
	{
		get
		{
			return this.lastUsedByUser;
		}
		set
		{
			this.lastUsedByUser = value;
		}
	}
	public List<Module> Modules
	{
		get
		{
			return this.modules;
		}
		set
		{
			this.modules = value;
		}
	}
	public bool BoxFolderRequired
	{
		get
		{
			return this.boxFolderRequired;
		}
		set
		{
			this.boxFolderRequired = value;
		}
	}
	public long SiteID
	{
		get
		{
			return this.siteId;
		}
		set
		{
			this.siteId = value;
		}
	}
	/// <summary>
	/// Reads and writes hasBoxFolders only; callers that move to CanSetBoxFolders must set that
	/// property themselves.
	/// </summary>
	[Obsolete("Use CanSetBoxFolders instead")]
	public bool HasBoxFolders
	{
		get
		{
			return this.hasBoxFolders;
		}
		set
		{
			this.hasBoxFolders = value;
		}
	}
	public bool CanSetBoxFolders
	{
		get
		{
			return this.canSetBoxFolders;
		}
		set
		{
			this.canSetBoxFolders = value;
		}
	}
}
