/// <summary>
/// Builds API clients bound to a chosen credential type; go by each getter's return type, as
/// GetUsersClient returns an ICatalogClient.
/// </summary>
internal interface ICredentialClientFactory
{
    IAssetsClient GetRecordsClient(CredentialType credentialType);

    ICatalogClient GetUsersClient(CredentialType credentialType);

    IFileApiClient GetTokenClient(CredentialType credentialType);

    IItemApiClient GetProjectsClient(CredentialType credentialType);

    IFileClient GetFilesClient(CredentialType credentialType);
}
