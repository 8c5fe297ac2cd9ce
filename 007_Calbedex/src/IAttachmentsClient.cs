[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IAttachmentsClient
{
    System.Collections.Generic.ICollection<ApiItem> GetAttachments(string id);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApiItem>> GetAttachmentsAsync(string id, System.Threading.CancellationToken cancellationToken);

    System.Collections.Generic.ICollection<ApiItem> SaveAttachments(string id, System.Collections.Generic.IEnumerable<ApiItem> items, System.Nullable<bool> overwrite);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApiItem>> SaveAttachmentsAsync(string id, System.Collections.Generic.IEnumerable<ApiItem> items, System.Nullable<bool> overwrite, System.Threading.CancellationToken cancellationToken);

    ApiResponse GetAttachment(string id);

    System.Threading.Tasks.Task<ApiResponse> GetAttachmentAsync(string id, System.Threading.CancellationToken cancellationToken);
}
