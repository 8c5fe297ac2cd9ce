#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IFileApiClient
{
    System.Collections.Generic.ICollection<PluginItem> QueryItems(string projectId, int? pageSize, int? pageNumber);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PluginItem>> QueryItemsAsync(string projectId, int? pageSize, int? pageNumber, System.Threading.CancellationToken cancellationToken);

    System.Collections.Generic.ICollection<PluginItem> UpdateItems(string projectId, System.Collections.Generic.IEnumerable<PluginItem> body, bool? persistState);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PluginItem>> UpdateItemsAsync(string projectId, System.Collections.Generic.IEnumerable<PluginItem> body, bool? persistState, System.Threading.CancellationToken cancellationToken);

    System.Collections.Generic.ICollection<PluginItem> DeleteItems(string projectId, System.Collections.Generic.IEnumerable<string> body);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PluginItem>> DeleteItemsAsync(string projectId, System.Collections.Generic.IEnumerable<string> body, System.Threading.CancellationToken cancellationToken);

    ApiItem GetItem(string accountid);

    System.Threading.Tasks.Task<ApiItem> GetItemAsync(string accountid, System.Threading.CancellationToken cancellationToken);
}
#pragma warning restore 1591
