/*
 * Registers a Navisworks ribbon tab with five commands and routes their execution and enablement
 * to Calbedex client services. The static constructor runs once before the handler is used: it
 * validates the plugin version against the running product, initializes and configures the client,
 * hooks the model-name provider, registers a shell handler and sets the plugin host.
 * ExecuteCommand gives the main window handle to that shell handler on the first call, then
 * dispatches by command id. CanExecuteCommand decides per id from host login state, IsSignedIn and
 * the license state.
 */
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

[Plugin("CustomRibbonCommandHandler", "Calbedex1234", DisplayName = "Custom Ribbon")]
[RibbonLayout("CalbedexRibbon.xaml")]
[RibbonTab("ID_CalbedexTab_1", DisplayName = "Calbedex")]
[Command("ID_Calbedex_Logout",
    Icon = "logout_16.png",
    LargeIcon = "logout_32.png",
    DisplayName = "Log Out", 
    ToolTip = "Log out of Calbedex",
    LoadForCanExecute = false)]
[Command("ID_Calbedex_ChangeProject",
    DisplayName = "Change\nProject",
    Icon = "arrows_two_way_32.png",
    LargeIcon = "arrows_two_way_32.png",
    ToolTip = "Change Calbedex project", 
    LoadForCanExecute = false)]
[Command("ID_Calbedex_Upload",
    DisplayName = "Model\nUpload",
    Icon = "upload_16.png",
    LargeIcon = "upload_32.png",
    ToolTip = "Upload BIM model to Calbedex")]
[Command("ID_Calbedex_PointClouds",
    DisplayName = "Point Cloud\nUpload",
    Icon = "point_cloud_16.png",
    LargeIcon = "point_cloud_32.png",
    ToolTip = "Upload point cloud to Calbedex")]
[Command("ID_Calbedex_Comments",
    DisplayName = "Comments",
    Icon = "comments_16.png",
    LargeIcon = "comments_32.png",
    ToolTip = "Create or review comments",
    LoadForCanExecute = true)]

public sealed partial class CalbedexCommandPlugin : CommandHandlerPlugin
{
    private static readonly ShellHandler _created_Ui;

    /// <summary>
    /// Static, so the window handle is passed to the shell handler once per process rather than
    /// once per instance.
    /// </summary>
    private static bool _first = true;

    /// <summary>
    /// Starts false, which keeps Upload and Comments disabled until it is set to true.
    /// </summary>
    internal static bool IsSignedIn = false;

    static CalbedexCommandPlugin()
    {

        // The plugin version string and the Navisworks product name, major version, minor version,
        // build and language are passed to version validation before any other setup.
        PluginVersion sd = 
            new PluginVersion(
                "2.0.0");

        CADVersion jkj =
          new CADVersion(
            CadProgram.Navisworks,
            Autodesk.Navisworks.Api.Application.Version.RuntimeProductName,
            Autodesk.Navisworks.Api.Application.Version.RuntimeMajor.ToString(),
            $"{Autodesk.Navisworks.Api.Application.Version.RuntimeMajor}.{Autodesk.Navisworks.Api.Application.Version.RuntimeMinor} / {Autodesk.Navisworks.Api.Application.Version.Build}",
            Autodesk.Navisworks.Api.Application.Version.RuntimeLanguage,
            null);

        ValidationRegistry.VersionValidation(
            jkj,
            sd);

        Initializer.Initialize();
        Configurator.Configure();

        // Set scriptInfoProvider
        ProviderHooks.ScriptInfoProvider = ModelsInfoProvider;

        _created_Ui = new ShellHandler();
        ServiceRegistry.Register(_created_Ui);

        // Logout, CreateMsCommentCommands and CanExecuteCommand all reach this host through
        // ClientServices2.GetHost(), so it has to be in place before the first command or
        // enablement check runs.
        ClientServices2.SetHost(new PluginHost());
    }


    /// <summary>
    /// Builds the active document's model file names, each followed by a tab; with models "a.nwd"
    /// and "b.nwc" the result is "a.nwd\tb.nwc\t". With no models str stays null and the method
    /// returns "None".
    /// </summary>
    private static string ModelsInfoProvider()
    {
        Autodesk.Navisworks.Api.Model m = null;

        string str = null;
        foreach (Autodesk.Navisworks.Api.Model model in Autodesk.Navisworks.Api.Application.ActiveDocument.Models)
        {
            m = model;

            str += m.FileName + "\t";
        }

        return string.IsNullOrEmpty(str) ? "None" : str;
    }

    public override int ExecuteCommand(string name, params string[] parameters)
    {
        // Hands the main window handle to the shell handler on the first ExecuteCommand call of
        // any kind.
        if (_first)
            {
                _created_Ui?.ChangeMainWindow(Autodesk.Navisworks.Api.Application.Gui.MainWindow.Handle);
                _first = false;
            }
        // Unrecognised names match no case and the method still returns 0.
        switch (name)
        {
            case "ID_Calbedex_Logout":
                Logout();
                break;
            case "ID_Calbedex_ChangeProject":
                ChangeProject();
                break;
            case "ID_Calbedex_Upload":
                UploadModel();
                break;
            case "ID_Calbedex_Comments":
                OpenComments();
                break;
            case "ID_Calbedex_PointClouds":
                UploadPointClouds();
                break;
        }

        return 0;
    }

    private static void ChangeProject()
    {
        ProjectSelector.Show(new WindowHandleWrapper(Autodesk.Navisworks.Api.Application.Gui.MainWindow.Handle));
    }

    /// <summary>
    /// Logging out here only shows the main panel through OpenBimTab; this method clears no session
    /// state.
    /// </summary>
    private static void Logout()
    {
        OpenBimTab();
    }

    /// <summary>
    /// Returns the panel the host finds for the main window. When there is none, it shows the main
    /// panel instead and returns null, so callers must handle null.
    /// </summary>
    private static DocumentPanel CreateMsCommentCommands()
    {
        DocumentPanel panel = ClientServices2.GetHost().FindPanel(Autodesk.Navisworks.Api.Application.Gui.MainWindow.Handle);
        if (panel != null)
        {
            return panel;
        }

        ClientServices2.GetHost().ShowMainPanel();
        return null;
    }

    private static void OpenBimTab()
    {
        ClientServices2.GetHost().ShowMainPanel();
    }

    private static bool AnyNwdModelsOpened()
    {
        return Autodesk.Navisworks.Api.Application.ActiveDocument.Models.Count != 0;
    }

    public override Autodesk.Navisworks.Api.Plugins.CommandState CanExecuteCommand(string name)
    {
        switch (name)
        {
            // disable when logout option is disabled. 
            case "ID_Calbedex_Logout":
            case "ID_Calbedex_ChangeProject":
                try
                {
                    // Logout and Change Project are enabled only while the host reports a login.
                    if (!ClientServices2.GetHost().IsLoggedIn())
                    {
                        return new Autodesk.Navisworks.Api.Plugins.CommandState { IsEnabled = false };
                    }
                    else
                    {
                        return new Autodesk.Navisworks.Api.Plugins.CommandState { IsEnabled = true };
                    }
                }
                catch
                {
                    // If the login check throws, both commands are left enabled rather than
                    // disabled.
                    return new Autodesk.Navisworks.Api.Plugins.CommandState
                    {
                        IsEnabled = true
                    };

                }
            case "ID_Calbedex_Comments":
                // Comments is always visible, but enabled only when LicenseState.ClientLogin is
                // false and IsSignedIn is true; ClientLogin is checked first and takes precedence.
                if (LicenseState.ClientLogin)
                {
                    return new Autodesk.Navisworks.Api.Plugins.CommandState
                    {

                        IsVisible = true,
                        IsEnabled = false
                    };
                }
                else if (IsSignedIn)
                {
                    return new Autodesk.Navisworks.Api.Plugins.CommandState
                    {
                        IsVisible = true,
                        IsEnabled = true
                    };
                }
                else
                {
                    return new Autodesk.Navisworks.Api.Plugins.CommandState
                    {
                        IsVisible = true,
                        IsEnabled = false
                    };

                }
            case "ID_Calbedex_Upload":
                // Model Upload follows IsSignedIn alone.
                if (IsSignedIn)
                {
                    return new Autodesk.Navisworks.Api.Plugins.CommandState
                    {
                        IsVisible = true,
                        IsEnabled = true
                    };
                }
                else
                {
                    return new Autodesk.Navisworks.Api.Plugins.CommandState
                    {
                        IsVisible = true,
                        IsEnabled = false
                    };
                }

        }

        // Point Cloud Upload and any other id are enabled by default, with no login check.
        return new Autodesk.Navisworks.Api.Plugins.CommandState
        {
            IsEnabled = true
        };
    }
}
