/*
 * Builds a DataSource that exposes IFC configuration commands, and reads or writes the
 * configuration of the session's IFC file. GetDataSource fills the source with fixed values,
 * resource strings and a URI built from a session value. Its command list starts with
 * IFCConfigurationServiceCommands bound to this service, and the session may then add to it.
 * SetIfcConfiguration stores the value on the first IFC file. Only if the session accepts the
 * property does it push the file and configuration back and run a session call; otherwise it logs.
 * The remaining methods read configuration names and the project name from the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Calbedex.Plugins.Core.Upload.RPC.Commands;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation;

internal sealed class IfcExportService : IDataSourceProvider
{
	private readonly ISessionContext session;

	public IfcExportService(ISessionContext session)
	{
		this.session = session;
	}

	public DataSource GetDataSource()
	{
		DataSource dataSource = new DataSource();
		dataSource.ncu(500);
		dataSource.ncq(400);
		dataSource.nco(StringResources.tvu(-1362728609));
		string text = this.session.__nd27defb21640768dac7b8adb() + StringResources.tvu(-1362721609);
		// The session value plus a resource suffix is joined with a second resource segment, and
		// the result is normalized through Uri. A malformed result throws UriFormatException from
		// the Uri constructor.
		dataSource.nde(new Uri(string.Join(StringResources.tvu(-1362712452), new string[] { text, StringResources.tvu(-1362728633) })).ToString());
		List<ServiceCommands> list = new List<ServiceCommands>();
		list.Add(new IFCConfigurationServiceCommands(this));
        DataSource result;
        // The list is passed by ref, so the session may add entries or replace it; ndg receives
        // whatever list comes back.
        this.session.FillItems(ref list);
        dataSource.ndg(list);
        result = dataSource;
        return result;
    }

    public void SetIfcConfiguration(string configuration)
	{
		Authenticator authenticator = this.session.GetAuthenticator();
		Predicate<PluginWeb_File> predicate;
        if ((predicate = IfcExportService.IfcCache.IfcFilePredicate) == null)
		{
			predicate = (IfcExportService.IfcCache.IfcFilePredicate = IfcExportService.IfcCache.Instance.IsIfcFile);
		}
        PluginWeb_File ifcFile = authenticator.oik(predicate);
		
		// The file object is updated before TrySetProperty. It keeps the new value even when the
		// property is rejected and the method falls through to logging.
		if (ifcFile != null)
		{
			ifcFile.IFCConfiguration = configuration;
			if (this.session.TrySetProperty(ifcFile.NativeFileGuid, EntityId.IfcConfiguration, configuration, false))
			{
				// This branch returns early, so the log line below runs only on failure.
				this.session.SetFiles(new List<PluginWeb_File> { ifcFile });
				this.session.GetAuthenticator().oip(configuration);
				this.session.GetSession().__n825ec9ef6e392fb010eb455e();
				return;
			}
		}

        // Reached either when no IFC file exists, where fileName is null and concatenates as
        // empty, or when the session rejected the property.
        string fileName = ifcFile?.FileName;
		Logger.orf(StringResources.tvu(-1362728290) + fileName + StringResources.tvu(-1362728314) + configuration, null);
	}

    /// <summary>
    /// Any non-empty string passes, including whitespace; for example, " " is valid, while null and
    /// "" are not.
    /// </summary>
    public bool IsValidConfiguration(string configuration)
	{
		string text = configuration;
        bool result = !string.IsNullOrEmpty(text);
        return result;
    }

    public List<string> GetConfigurationNames()
	{
		// Each FileProperty from qyq() is mapped to its Name, keeping order and duplicates.
		List<FileProperty> list = this.session.__n503e6a07b20e133abbb886d2().qyq();
		Func<FileProperty, string> func;
        if ((func = IfcExportService.IfcCache.FileNameSelector) == null)
		{
			func = (IfcExportService.IfcCache.FileNameSelector = IfcExportService.IfcCache.Instance.GetItemName);
		}
        List<string> result = Enumerable.ToList<string>(Enumerable.Select<FileProperty, string>(list, func));
        return result;
    }

    public string GetProjectName()
	{
		IfcExportService service = this;
		return service.session.GetAuthenticator().wst.urg();
	}

    /// <summary>
    /// The IFC file's configuration, which SetIfcConfiguration sets; null when there is no IFC file.
    /// </summary>
    public string GetIfcConfiguration()
	{
		// Unlike SetIfcConfiguration, this passes a fresh IsIfcFile delegate on each call instead
		// of the cached IfcFilePredicate.
		return this.session.GetAuthenticator().oik(IfcExportService.IfcCache.Instance.IsIfcFile)?.IFCConfiguration;
	}

	/// <summary>
	/// The shared Instance supplies the methods behind the lazily cached IfcFilePredicate and
	/// FileNameSelector.
	/// </summary>
	[Serializable]
	private sealed class IfcCache
	{
		public static readonly IfcExportService.IfcCache Instance = new IfcExportService.IfcCache();

		public static Predicate<PluginWeb_File> IfcFilePredicate;

		public static Func<FileProperty, string> FileNameSelector;

        internal bool IsIfcFile(PluginWeb_File file)
		{
            PluginWeb_File pluginWeb_File = file;
            bool result = pluginWeb_File.FileAssetType == ModelType.IFC;
            return result;
        }

        internal string GetItemName(FileProperty property)
		{
            FileProperty fileProperty = property;
            string name = fileProperty.Name;
            return name;
        }
    }
}
