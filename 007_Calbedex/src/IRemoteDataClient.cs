using System;
using System.Collections.Generic;
using System.IO;

public interface IRemoteDataClient
{
    List<PluginUploadData> GetSheets();
    List<DocumentData> GetDocuments();
    List<ProjectData> GetIssues();
    List<RevisionData> GetRevisions();
    List<AssetData> GetAssets();
    List<PluginSettingsData> GetUsers();
    string GetCurrentToken();
    List<string> GetNames();
    string ResolveUrl(string baseUrl, string path);
    Dictionary<string, string> ParseQuery(string query);
    byte[] DownloadBytes(string url);
    List<PluginUploadData> GetSheetsByIds(List<string> ids);
    string EncodeValue(string value);
    Dictionary<Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData, string> GetDataMap();
}
