// Stand-in for the outside sign-in program the plug-in drives (ReloadifyPluginManager), written for
// this project: it shows no window. It answers as a signed-out user until a test or the host
// stand-in signs in with the user and project it was given; then, as the real program does, it
// keeps the user's credential in the credential store and the sign-in returns that result.
using System;
using System.Reflection;

internal static class ReloadifyPluginManager
{
    private static EventHandler<TextEventArgs> completed;
    private static EventHandler<bool> statusChanged;
    private static TextEventArgs session;

    public static Action<string, Exception> LogHandler;
    public static Action<string> ErrorLogHandler;

    public static void AddCompleted(EventHandler<TextEventArgs> handler)
    {
        completed += handler;
    }

    public static void AddStatusChanged(EventHandler<bool> handler)
    {
        statusChanged += handler;
    }

    /// <summary>
    /// Signs in as the given user on the given project; used by tests and the host stand-in.
    /// </summary>
    public static void SignIn(string token, string user, string project)
    {
        session = new TextEventArgs(token, user, project);
        CredentialHelper.Impersonate(Assembly.GetExecutingAssembly().Location, new System.Net.NetworkCredential(user, token));
    }

    /// <summary>
    /// The sign-in: the signed-in user's result, raised as completed, or null while signed out.
    /// </summary>
    public static TextEventArgs CanLoadLocal(string pluginName, Func<string, string> getString, nint hwnd, string key, Func<string, string> getStringFailed, Assembly assembly)
    {
        statusChanged?.Invoke(null, true);
        TextEventArgs result = session;
        statusChanged?.Invoke(null, false);
        if (result == null)
        {
            ErrorLogHandler?.Invoke("not signed in: " + pluginName);
            return null;
        }
        completed?.Invoke(null, result);
        return result;
    }

    /// <summary>
    /// Signs out.
    /// </summary>
    public static void UnloadLocal(Assembly assembly)
    {
        if (session != null)
        {
            session = null;
            CredentialHelper.CheckAccess(assembly.Location);
        }
    }
}
