/*
 * Builds, in its constructor, the clients that the view's upload work needs: a session client, a
 * blob uploader, an identity client that fetches the user's session claims, project services, and
 * a model query client. Project services come from the CAD document found for the user when the
 * settings are not local and that document exposes services. Otherwise, or if the lookup throws, a
 * ProjectServicesClient is built from the host name, the current project id and the product title.
 * Later, OnUploadCompleted, QueueMessage and RefreshProject replace the project services, query
 * service and session respectively.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Client.Shared.Models;
using NordeBex.ClientLib.UserService;

/// <summary>
/// Connects the current view to the user's session, project services and uploader.
/// </summary>
internal sealed class UploadWorkflow : IDocumentGateway
{
    private readonly ICadView view;
    private IProjectApi session;
    private IProjectServices projectServices;
    private IModelQueryService queryService;
    private ICadDocument cadDocument;
    /// <summary>
    /// Read only in the constructor, to fetch the session claims.
    /// </summary>
    private readonly ReportSectionBuilder identityClient;
    private IUploader uploader;
    /// <summary>
    /// Holds null when the claims response carries no value; CurrentUser and AuthenticationMethods
    /// then return null.
    /// </summary>
    private UserSessionClaims sessionClaims;

    public UploadWorkflow(ICadView view)
    {
        this.view = view;
        string hostName = view.GetName();
        Logger.LogDebug(StringResolver.ResolveString(194128645), null);
        CadProgram cadProgram = ProjectContext.GetCadProgram();
        AccessLevel accessLevel = view.GetSettings().CurrentProduct;
        // The session must be stored before the next line reads it through GetSession for the
        // logger's live sink.
        SetSession(OpenSession(cadProgram, accessLevel.Code));
        Logger.GetInstance().SetLiveSink(GetSession());

        accessLevel = view.GetSettings().CurrentProduct;
        // The uploader gets the same 20-minute timeout that OpenSession gives the session client.
        SetUploader(new BlobWriter(accessLevel.GetHelpUrl(), TimeSpan.FromMinutes(20d)));

        string identityPath = view.GetSettings().GetEnvironmentName();
        identityClient = new ReportSectionBuilder(StringResolver.ResolveString(194128685) + identityPath, null, view.GetSettings().GetApiBaseUrl());
        Logger.LogDebug(StringResolver.ResolveString(194128674), null);

        // The claims must be fetched before the document lookup below, which needs the user's
        // Guid.
        ResponseSessionClaims sessionResponse = GetIdentityClient().GetSessionClaims(hostName);
        Logger.LogDebug(string.Format(StringResolver.ResolveString(194128590), sessionResponse.Result), null);
        SetSessionClaims(sessionResponse.Value);

        // The flag stays false in four cases: local settings, no document, a document without
        // services, or an exception. Each of these leads to the fallback client below.
        bool servicesConnected = false;
        try
        {
            if (!view.GetSettings().IsLocal())
            {
                // If the claims are null, reading User throws here. The catch below handles it,
                // and construction continues with the fallback.
                SetCadDocument(DocumentLookup.GetDocument(GetSessionClaims().User.Guid, hostName, view.GetSettings()));
                if (GetCadDocument() != null)
                {
                    IProjectServices services = GetCadDocument().GetServices();
                    if (services != null)
                    {
                        Logger.LogDebug(StringResolver.ResolveString(194128622), null);
                        ConnectProjectServices(services);
                        servicesConnected = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so the constructor still completes with
            // fallback project services.
            Logger.LogFatal(StringResolver.ResolveString(194128562), ex);
        }

        if (!servicesConnected)
        {
            // With no current project, the null-coalescing gives project id 0.
            EntityId projectId = (EntityId)(view.GetStatusService().GetProject()?.Id ?? 0L);
            accessLevel = view.GetSettings().CurrentProduct;
            string title = accessLevel.GetTitle();
            // The settings title is passed as the first ProjectServicesClient argument, while
            // OnUploadCompleted passes a service URL in that place.
            ConnectProjectServices(hostName, projectId, title, cadProgram);
        }

        accessLevel = view.GetSettings().CurrentProduct;
        // The query service is always created last, with an empty second argument. QueueMessage
        // can later replace it.
        SetQueryService(new ModelQueryClient(hostName, string.Empty, accessLevel.GetIconUrl(), default(TimeSpan?)));
    }

    public IProjectApi GetSession()
    {
        return session;
    }

    private void SetSession(IProjectApi value)
    {
        session = value;
    }

    public IProjectServices GetProjectServices()
    {
        return projectServices;
    }

    private void SetProjectServices(IProjectServices value)
    {
        projectServices = value;
    }

    public IModelQueryService GetModelQueryService()
    {
        return queryService;
    }

    private void SetQueryService(IModelQueryService value)
    {
        queryService = value;
    }

    public ICadDocument GetCadDocument()
    {
        return cadDocument;
    }

    private void SetCadDocument(ICadDocument value)
    {
        cadDocument = value;
    }

    private ReportSectionBuilder GetIdentityClient()
    {
        return identityClient;
    }

    public IUploader GetPluginModule()
    {
        return uploader;
    }

    private void SetUploader(IUploader value)
    {
        uploader = value;
    }

    private UserSessionClaims GetSessionClaims()
    {
        return sessionClaims;
    }

    private void SetSessionClaims(UserSessionClaims value)
    {
        sessionClaims = value;
    }

    public ViewUser CurrentUser()
    {
        UserSessionClaims claims = GetSessionClaims();
        if (claims == null)
        {
            return null;
        }

        return claims.User;
    }

    public List<AuthenticationMethodReferenceEnum> AuthenticationMethods()
    {
        UserSessionClaims claims = GetSessionClaims();
        if (claims == null)
        {
            return null;
        }

        return claims.AuthenticationMethods;
    }

    public IProjectApi OpenSession(CadProgram program, string accessCode)
    {
        string hostName = view.GetName();
        // Each call creates a new session client with a 20-minute timeout. Only the stored view's
        // name is used, whatever view the caller has.
        return new SessionClient(hostName, program, accessCode, TimeSpan.FromMinutes(20d));
    }

    /// <summary>
    /// Replaces whichever project services the constructor connected. The new client is built from
    /// the settings' fallback token and the given project id.
    /// </summary>
    internal void OnUploadCompleted(EntityId projectId)
    {
        Logger.LogDebug(string.Format(StringResolver.ResolveString(194128507), MethodBase.GetCurrentMethod()?.Name, projectId), null);
        string hostName = view.GetName();
        string serviceUrl = view.GetSettings().GetFallbackToken();
        CadProgram cadProgram = ProjectContext.GetCadProgram();
        Logger.LogDebug(string.Format(StringResolver.ResolveString(194128444), serviceUrl, cadProgram), null);
        SetProjectServices(new ProjectServicesClient(serviceUrl, hostName, cadProgram, projectId));
    }

    private void ConnectProjectServices(string hostName, EntityId projectId, string title, CadProgram cadProgram)
    {
        Logger.LogDebug(MethodBase.GetCurrentMethod()?.Name + StringResolver.ResolveString(194139646), null);
        SetProjectServices(new ProjectServicesClient(title, hostName, cadProgram, projectId));
        Logger.LogDebug(MethodBase.GetCurrentMethod()?.Name + StringResolver.ResolveString(194139549), null);
        Logger.LogError(MethodBase.GetCurrentMethod()?.Name + StringResolver.ResolveString(194139569) + title + StringResolver.ResolveString(194123022), null);
    }

    private void ConnectProjectServices(IProjectServices services)
    {
        Logger.LogDebug(MethodBase.GetCurrentMethod()?.Name + StringResolver.ResolveString(194139646), null);
        SetProjectServices(services);
        Logger.LogDebug(MethodBase.GetCurrentMethod()?.Name + StringResolver.ResolveString(194139549), null);
    }

    internal void QueueMessage(string message, UploadJob job, string iconUrl)
    {
        // The job must not be null, because its TargetName is read to build the new query client.
        SetQueryService(new ModelQueryClient(message, job.TargetName, iconUrl, default(TimeSpan?)));
    }

    internal void RefreshProject(ICadView cadView)
    {
        // The product code comes from the given view's settings, but OpenSession still takes the
        // host name from the stored view.
        CadProgram cadProgram = ProjectContext.GetCadProgram();
        AccessLevel accessLevel = cadView.GetSettings().CurrentProduct;
        SetSession(OpenSession(cadProgram, accessLevel.Code));
    }
}
