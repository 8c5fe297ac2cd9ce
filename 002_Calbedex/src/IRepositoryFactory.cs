/// <summary>
/// Creates auth, session, project, folder and sheet clients, each configured for the requested
/// AuthTokenKind.
/// </summary>
internal interface IRepositoryFactory
{
    IRemoteCollectionClient CreateAuthRepository(AuthTokenKind kind);
    IFileClient CreateSessionRepository(AuthTokenKind kind);
    IProjectApiClient CreateProjectRepository(AuthTokenKind kind);
    IFolderApiClient CreateFolderRepository(AuthTokenKind kind);
    ISheetApiClient CreateSheetRepository(AuthTokenKind kind);
}
