using System;

/// <summary>
/// The sign-in host the ribbon commands ask: whether a user is signed in, the sign-in result for a
/// window, and the main panel, which signs the user out so that it shows the sign-in again.
/// </summary>
public sealed partial class PluginHost
{
    private readonly IConnectionService connection = new AppBootstrap();
    private DocumentPanel signIn;

    public PluginHost()
    {
        connection.AddCompleted((sender, result) =>
        {
            signIn = result;
            OnSignedIn(result);
        });
    }

    partial void OnSignedIn(DocumentPanel result);

    partial void OnSignedOut();

    internal bool IsLoggedIn()
    {
        return connection.GetCredentials() != null;
    }

    /// <summary>
    /// The last sign-in result (token, user, project), null while signed out.
    /// </summary>
    internal DocumentPanel GetSignIn()
    {
        return signIn;
    }

    /// <summary>
    /// Runs the sign-in over the window; null when no user signed in.
    /// </summary>
    internal DocumentPanel FindPanel(IntPtr hwnd)
    {
        string program = ProjectContext.GetCadProgram().ToString();
        return connection.Connect(program, path => path, hwnd, ProjectContext.GetProgramName(), text => text);
    }

    internal void ShowMainPanel()
    {
        connection.Disconnect();
        signIn = null;
        OnSignedOut();
    }
}
