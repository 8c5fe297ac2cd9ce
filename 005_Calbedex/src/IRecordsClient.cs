// ReSharper disable All

using System.Collections.Generic;

using Newtonsoft.Json;
using System.Text.Json.Serialization;

using Newtonsoft.Json.Converters;
using Formatting = Newtonsoft.Json.Formatting;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IRecordsClient
{
    System.Collections.Generic.ICollection<RecordItem> GetRecords(string projectId, int? offset, int? limit);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RecordItem>> GetRecordsAsync(string projectId, int? offset, int? limit, System.Threading.CancellationToken cancellationToken);

    System.Collections.Generic.ICollection<RecordItem> PostRecords(string projectId, System.Collections.Generic.IEnumerable<RecordItem> body, bool? replace);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RecordItem>> PostRecordsAsync(string projectId, System.Collections.Generic.IEnumerable<RecordItem> body, bool? replace, System.Threading.CancellationToken cancellationToken);

    ApiItem GetRecord(string id);

    System.Threading.Tasks.Task<ApiItem> GetRecordAsync(string id, System.Threading.CancellationToken cancellationToken);
}
