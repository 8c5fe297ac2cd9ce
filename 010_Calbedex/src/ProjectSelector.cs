using System;
using System.Linq;

/// <summary>
/// Change Project: opens the project selector page over the host's main window with the projects
/// the signed-in user can reach; the project picked becomes the session's project.
/// </summary>
internal static class ProjectSelector
{
    public static void Show(WindowHandleWrapper owner)
    {
        ICadView view = FeatureFlags.GetCadView();
        var projects = FeatureFlags.GetCurrent().GetSession().GetAllItems().Select(item => new UploadJob(item)).ToList();
        Command page = new ProjectSelectorHandler(FeatureFlags.SetProject, projects, view.GetSettings().GetWebUrl()).GetSessionInfo();
        var host = new SessionHost(owner.Handle);
        ISession session = host.CreateSession();
        host.Attach(session);
        host.RegisterCommands(session, page.GetCommands(), new Uri(page.GetAddress()));
    }
}
