/*
 * Project reference data: groups, categories, items, documents, statuses, links and labels. It
 * also supplies the name list and a default name, named dictionaries and byte blobs, and groups
 * looked up by names. String combining and normalising helpers are included.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

public interface IProjectCatalog
{
    List<gp> GetGroups();
    List<bap> GetCategories();
    List<ei> GetItems();
    List<dn> GetDocuments();
    List<sn> GetStatuses();
    List<PluginSettingsData> GetLinks();
    string GetDefaultName();
    List<string> GetNames();
    string Combine(string first, string second);
    Dictionary<string, string> GetDictionary(string name);
    byte[] GetBytes(string name);
    List<gp> GetGroupsByName(List<string> names);
    string Normalize(string value);
    Dictionary<Plugin_AbstractData, string> GetLabels();
}
