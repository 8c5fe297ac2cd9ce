using System;
using System.Collections.Generic;
using Autodesk.Navisworks.Api;
using Environment = Calbedex.Plugins.Core.RPC.Environment;

/// <summary>
/// The signed-in view of the Navisworks host over its active document: the host's name, version
/// and locale, the document's selection, viewpoint and model changes, and the session's settings,
/// status, components and document gateway. The sign-in creates it; signing out closes it.
/// </summary>
internal sealed class NavisworksView : ICadView
{
    private readonly Document document = Autodesk.Navisworks.Api.Application.ActiveDocument;
    private readonly Environment environment;
    private readonly ComponentRegistry components = new ComponentRegistry();
    private readonly StatusService status = new StatusService();
    private readonly List<UploadJob> modelListeners = new List<UploadJob>();
    private EventHandler<ValidationEventArgs> selectionChanged;
    private EventHandler<EventArgs> closed;
    private EventHandler<EnvironmentChangeArgs> viewportChanged;
    private EnvironmentConfig settings;
    private IDocumentGateway gateway;
    private bool running = true;

    public NavisworksView(Environment environment)
    {
        this.environment = environment;
        document.CurrentSelection.Changed += OnSelectionChanged;
        document.CurrentViewpoint.Changed += OnViewpointChanged;
        document.Models.CollectionChanged += OnModelsChanged;
        Autodesk.Navisworks.Api.Application.ActiveDocumentChanging += OnDocumentClosing;
    }

    public string GetName()
    {
        return Autodesk.Navisworks.Api.Application.Version.RuntimeProductName;
    }

    public string GetVersion()
    {
        return Autodesk.Navisworks.Api.Application.Version.RuntimeMajor + "." + Autodesk.Navisworks.Api.Application.Version.RuntimeMinor;
    }

    public string GetLocale()
    {
        return Autodesk.Navisworks.Api.Application.Version.RuntimeLanguage;
    }

    public Environment GetEnvironment()
    {
        return environment;
    }

    public bool IsRunning()
    {
        return running;
    }

    /// <summary>
    /// Enabled while a user is signed in.
    /// </summary>
    public bool IsEnabled()
    {
        return FeatureFlags.IsLoggedIn();
    }

    public bool IsVisible()
    {
        return !Autodesk.Navisworks.Api.Application.IsAutomated;
    }

    public bool SetFeature(ChildItem feature, bool enabled)
    {
        FeatureFlags.SetAvailable(feature, enabled);
        return true;
    }

    /// <summary>
    /// Made when first asked for: the environment's endpoints are hidden strings.
    /// </summary>
    public EnvironmentConfig GetSettings()
    {
        return settings ?? (settings = new EnvironmentConfig(environment));
    }

    public StatusService GetStatusService()
    {
        return status;
    }

    public ComponentRegistry GetComponentRegistry()
    {
        return components;
    }

    /// <summary>
    /// Made when first asked for: it opens the user's session and services.
    /// </summary>
    public IDocumentGateway GetDocumentGateway()
    {
        return gateway ?? (gateway = new UploadWorkflow(this));
    }

    public void AddSelectionChangedHandler(EventHandler<ValidationEventArgs> handler)
    {
        selectionChanged += handler;
    }

    public void RemoveSelectionChangedHandler(EventHandler<ValidationEventArgs> handler)
    {
        selectionChanged -= handler;
    }

    public void AddClosedHandler(EventHandler<EventArgs> handler)
    {
        closed += handler;
    }

    public void RemoveClosedHandler(EventHandler<EventArgs> handler)
    {
        closed -= handler;
    }

    public void AddViewportChangedHandler(EventHandler<EnvironmentChangeArgs> handler)
    {
        viewportChanged += handler;
    }

    public void RemoveViewportChangedHandler(EventHandler<EnvironmentChangeArgs> handler)
    {
        viewportChanged -= handler;
    }

    /// <summary>
    /// Creates the registered components over this view.
    /// </summary>
    public void Activate()
    {
        components.InitializeAll(this);
    }

    /// <summary>
    /// A job listening for model changes is told, as the target of the selection-changed handlers,
    /// when the document's models change.
    /// </summary>
    public void AddModelChangeListener(UploadJob job)
    {
        modelListeners.Add(job);
    }

    public void RemoveModelChangeListener(UploadJob job)
    {
        modelListeners.Remove(job);
    }

    /// <summary>
    /// Leaves the document's events, releases the components and tells the closed handlers.
    /// </summary>
    public void Close()
    {
        if (!running)
        {
            return;
        }
        running = false;
        document.CurrentSelection.Changed -= OnSelectionChanged;
        document.CurrentViewpoint.Changed -= OnViewpointChanged;
        document.Models.CollectionChanged -= OnModelsChanged;
        Autodesk.Navisworks.Api.Application.ActiveDocumentChanging -= OnDocumentClosing;
        components.ShutdownAll();
        closed?.Invoke(this, EventArgs.Empty);
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
        selectionChanged?.Invoke(this, new ValidationEventArgs { Target = FeatureFlags.GetProject() });
    }

    private void OnModelsChanged(object sender, EventArgs e)
    {
        foreach (UploadJob job in modelListeners.ToArray())
        {
            selectionChanged?.Invoke(this, new ValidationEventArgs { Target = job });
        }
    }

    private void OnViewpointChanged(object sender, EventArgs e)
    {
        EnvironmentChangeArgs args = new EnvironmentChangeArgs();
        args.SetEnvironment(environment);
        viewportChanged?.Invoke(this, args);
    }

    private void OnDocumentClosing(object sender, EventArgs e)
    {
        Close();
    }
}
