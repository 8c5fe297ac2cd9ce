/*
 * Declares read access to project data: accounts, roles, folders, documents, projects and file
 * properties, name and metadata lookups by id, raw file bytes, and labels keyed by property data.
 */
using Calbedex.Plugins.Core.Shared.Models;
using System.Collections.Generic;

public interface IProjectDataProvider
{
    List<Account> GetAccounts();
    List<Role> GetRoles();
    List<Folder> GetFolders();
    List<Document3> GetDocuments();
    List<Project> GetProjects();
    List<FileProperty> GetFileProperties();
    string GetCurrentUserId();
    List<string> GetFileIds();
    string ResolveName(string id, string fallback);
    Dictionary<string, string> GetMetadata(string fileId);
    byte[] GetFileContent(string fileId);
    List<Account> GetAccountsByIds(List<string> ids);
    string GetNameById(string id);
    Dictionary<Plugin_AbstractData, string> GetPropertyLabels();
}
