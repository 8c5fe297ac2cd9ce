/// <summary>
/// Creates the item, entity, asset, file and document API clients, each built for a given
/// authentication method.
/// </summary>
internal interface IServiceFactory
{
    IItemClient CreateItemClient(AuthMethod authMethod);
    IEntityApiClient CreateEntityClient(AuthMethod authMethod);
    IAssetApiClient CreateAssetClient(AuthMethod authMethod);
    IFileClient CreateFileClient(AuthMethod authMethod);
    IDocumentApiClient CreateDocumentClient(AuthMethod authMethod);
}
