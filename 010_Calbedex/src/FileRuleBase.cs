/*
 * Base for a rule bound to one file property definition; subclasses supply the definition id,
 * supported document kinds, value checks and editability. TryValidate finds the file's property
 * whose master id equals the definition id, runs the subclass check, and only on success refreshes
 * the editable and required flags and notifies other rules registered through RegisterId.
 * UpdateProperties instead builds a fresh property for each file and merges it in. The dependency
 * id list and the active flag are per-instance state.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public abstract class FileRuleBase
{
	/// <summary>
	/// Read and written only through GetActive and SetActive.
	/// </summary>
	private bool isFilterStatus;

	/// <summary>
	/// Definition ids of other rules to notify after a successful validation; RegisterId keeps it
	/// free of duplicates.
	/// </summary>
	private readonly List<EntityId> dependencyInternalPropertyId = new List<EntityId>();

	public abstract string GetName();

	public abstract EntityId GetDefinitionId();

	public abstract ParentModel GetParentModel();

	public abstract List<DocumentKind> GetSupportedFileTypes();

	public abstract int GetPriority();

	public abstract int GetOrder();

	public abstract bool IsEnabled();

	public abstract PluginWeb_Property CreateProperty();

	public abstract void ValidateFiles(ApplicationContext context, List<PluginWeb_File> files);

	protected abstract bool ValidateProperty(ApplicationContext context, PluginWeb_File file, PluginWeb_Property property, object value, ref string message);

	public abstract bool CanApply(ApplicationContext context, List<PluginWeb_File> files);

	public abstract string GetFileValue(PluginWeb_File file);

	public abstract bool IsAvailable(ApplicationContext context);

	public abstract bool CanEdit(ApplicationContext context, PluginWeb_File file, out string reason);

	public abstract bool IsRequiredFor(List<PluginWeb_Folder> folders, PluginWeb_File file);

	protected FileRuleBase()
	{
	}

	public virtual bool IsRepeatable()
	{
		return false;
	}

	protected bool GetActive()
	{
		return isFilterStatus;
	}

	protected void SetActive(bool value)
	{
		isFilterStatus = value;
	}

	public virtual bool IsFolderBased()
	{
		return false;
	}

	public virtual string GetDescription()
	{
		return string.Empty;
	}

	public bool TryValidate(ApplicationContext context, PluginWeb_File file, object value, ref string message)
	{
		PluginWeb_Property property = FindProperty(file);
		// A null file or no matching property gives a message built from the file name and rule
		// name, and ValidateProperty is never called.
		if (property == null)
		{
			message = string.Concat(new string[]
			{
				StringResolver.ResolveString(194165250),
				file?.NativeCadName,
				StringResolver.ResolveString(194176545),
				GetName(),
				StringResolver.ResolveString(194175437)
			});
			return false;
		}
		// A rejected value leaves the property's flags untouched and notifies no dependents.
		bool valid = ValidateProperty(context, file, property, value, ref message);
		if (valid)
		{
			string reason;
			property.IsEditable = CanEdit(context, file, out reason);
			property.EditableReason = reason;
			// A null context or project passes null folders to IsRequiredFor.
			property.IsRequired = IsRequiredFor(context?.GetProject()?.GetFolders(), file);
			PropagateToDependents(context, file, value);
		}
		return valid;
	}

	public virtual bool IsApplicable()
	{
		return true;
	}

	public virtual List<CustomPropertyId> GetCustomPropertyIds()
	{
		return new List<CustomPropertyId>();
	}

	protected virtual void OnDependentApplied(ApplicationContext context, FileRuleBase source, PluginWeb_File file, object value)
	{
	}

	public virtual void OnPropertyPrepared(PluginWeb_File file, PluginWeb_Property property)
	{
	}

	public void RegisterId(EntityId id)
	{
		if (!dependencyInternalPropertyId.Contains(id))
		{
			dependencyInternalPropertyId.Add(id);
		}
	}

	public virtual List<PluginWeb_File> FilterSupportedFiles(List<PluginWeb_File> files)
	{
		return files.Where(IsSupported).ToList();
	}

	public void UpdateProperties(ApplicationContext context, List<PluginWeb_File> files)
	{
		files.ForEach(file =>
		{
			PluginWeb_Property property = CreateProperty();
			string reason;
			property.IsEditable = CanEdit(context, file, out reason);
			property.EditableReason = reason;
			property.IsRequired = IsRequiredFor(context?.GetProject()?.GetFolders(), file);
			// Each file gets a newly created property, merged into its list by
			// AddOrUpdateProperty.
			PropertyExtensions.AddOrUpdateProperty(file.Properties, property);
		});
	}

	public virtual bool ValidateRequired(PluginWeb_File file, PluginWeb_Property property, out string message)
	{
		// Checks the rule's current file value, not the passed value; a null or empty value on a
		// required property fails with a message naming the rule.
		if (property.IsRequired && string.IsNullOrEmpty(GetFileValue(file)))
		{
			message = Messages.CreateWithTextFirst(GetName()).GetText();
			return false;
		}
		message = string.Empty;
		return true;
	}

	protected PluginWeb_Property FindProperty(PluginWeb_File file)
	{
		if (file == null)
		{
			return null;
		}
		return file.Properties.Find(MatchesDefinition);
	}

	protected void PropagateToDependents(ApplicationContext context, PluginWeb_File file, object value)
	{
		// With nothing registered this returns before the context is checked, so a null context is
		// only rejected when dependents exist.
		if (dependencyInternalPropertyId.Count <= 0)
		{
			return;
		}
		ArgumentGuard.RequireNotNull<ApplicationContext>(context, StringResolver.ResolveString(194175469), StringResolver.ResolveString(194175456));
		// Selects project rules whose definition id is registered, skipping this rule so that a
		// self-registered id cannot call back into itself.
		foreach (FileRuleBase dependent in context.GetProject().FindRules(rule => dependencyInternalPropertyId.Contains(rule.GetDefinitionId())))
		{
			if (dependent == this)
			{
				continue;
			}
			// Each notification is written through LogError before the source rule, file and value
			// are forwarded.
			Logger.LogError(GetName() + StringResolver.ResolveString(194175325) + dependent.GetName() + StringResolver.ResolveString(194175311) + file.NativeCadName, null);
			dependent.OnDependentApplied(context, this, file, value);
		}
	}

	public virtual IEnumerable<PluginWeb_File> GetAdditionalFiles(ApplicationContext context, List<PluginWeb_File> files)
	{
		return Enumerable.Empty<PluginWeb_File>();
	}

	private bool IsSupported(PluginWeb_File file)
	{
		return GetSupportedFileTypes().Contains(file.FileAssetType);
	}

	private bool MatchesDefinition(PluginWeb_Property property)
	{
		// Both ids are compared as long.
		return (long)property.PropertyDefinitionMasterID == (long)GetDefinitionId();
	}
}
