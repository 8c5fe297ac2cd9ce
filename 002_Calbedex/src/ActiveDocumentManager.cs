using Calbedex.Plugins.Core.Shared.Services;
using ExportDialog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

/// <summary>
/// Keeps track of the open service hosts, both as a "stack" and by namespace.
/// </summary>
public sealed class ActiveDocumentManager : HostBase, IDisposable
{
    private bool _disposed;
    private bool _releasing;

    private readonly nint _parentPtr;

    /// <summary>
    /// Maintained "stack" of released service hosts.
    /// </summary>
    private readonly DocumentSet<IServiceHost> _clientServices = new DocumentSet<IServiceHost>();

    /// <summary>
    /// Maintained dictionary of namespace to registered service hosts. 
    /// </summary>
    private readonly Dictionary<string, IServiceHost> _clientServicesByNamespace = new Dictionary<string, IServiceHost>();

    /// <summary>
    /// ctor
    /// </summary>
    public ActiveDocumentManager()
    {
        _parentPtr = IntPtr.Zero;
    }

    /// <summary>
    /// ctor
    /// </summary>
    public ActiveDocumentManager(nint parentPtr)
    {
        _parentPtr = parentPtr;
    }

    /// <summary>
    /// Starts the service host on the UI thread and adds its commands.
    /// </summary>
    public void RegisterDocument<CommandType>(IServiceHost cs, List<CommandType> commands, Uri endpoint) where CommandType : CommandsBase
    {
        if (cs == null)
        {
            Logger.Error("Error at ActiveDocumentManager: ClientService is null", null);
            return;
        }

        string ns = cs.GetHostName();

        // Any existing host under this namespace is removed first so the Add below does not hit a
        // duplicate key.
        RemoveDocument(ns);

        LogTarget logTarget = new LogTarget()
        {
            Handler = Logger.GetHandler(),
            IsEnabled = Defaults.LoggingEnabled,
            Endpoint = endpoint
        };

        // Still present after removal means RemoveDocument kept it, for example a floater that
        // does not ask to be killed manually, or the manager is disposed.
        if (_clientServicesByNamespace.ContainsKey(ns))
        {
            Logger.Warning("Error at ActiveDocumentManager: A ClientService already exists in 'ClientServicesByNamespace' with namespace " + ns, null);
            return;
        }

        // Start and command registration run on the UI thread; the host is added to the map only
        // after this call returns.
        UiDispatcher.Run(() =>
        {
            cs.Start(Defaults.GetApplicationName(), Defaults.GetApplicationVersion(), logTarget);

            // Null commands still start the host; only command registration is skipped.
            if (commands == null)
                return;

            foreach (var command in commands)
                cs.AddCommand<CommandsBase>(command);
        }, null);

        // Registration only fills the namespace map; the host joins the stack through
        // ReleaseDocument.
        _clientServicesByNamespace.Add(ns, cs);
    }

    /// <summary>
    /// Puts the service host on the "stack" and shows it when it is a floater window.
    /// </summary>
    public void ReleaseDocument(IServiceHost cs)
    {
        if (cs == null)
        {
            return;
        }

        // Every non-null host is queued, and only floater windows are then shown.
        _clientServices.Enqueue(cs);

        var floater = cs as FloaterClientService;

        if (floater == null)
            return;

        // On an STA thread the window is shown directly; otherwise it is marshalled through
        // UiDispatcher.
        if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
        {
            DocumentService.GetInstance().ShowWindow(floater, null, null);
            return;
        }

        UiDispatcher.Run(() => DocumentService.GetInstance().ShowWindow(floater, null, null), null);
    }

    /// <summary>
    /// Same as ReleaseDocument, but ignores calls made while a release is already running.
    /// </summary>
    public void ReleaseDocumentGuarded(IServiceHost cs)
    {
        // The flag is a plain bool with no lock, so it blocks re-entrant calls on the same thread
        // and is not a cross-thread guard.
        if (_releasing)
        {
            Logger.Information(CommandNamespaces.GetString(899338241), null);
            return;
        }

        // If ReleaseDocument throws, the flag stays true and later guarded calls are ignored.
        _releasing = true;
        ReleaseDocument(cs);
        _releasing = false;
    }

    public IServiceHost FindDocument(string ns)
    {
        if (_clientServicesByNamespace.TryGetValue(ns, out var cs))
        {
            return cs;
        }

        return null;
    }

    /// <summary>
    /// Gets the current latest ClientService or null if there are none.
    /// </summary>
    public IServiceHost PeekCurrentDocument()
    {
        // Returns null when the stack is empty.
        if (!(_clientServices?.Count == 0))
            return _clientServices?.Peek();

        return null;
    }

    /// <summary>
    /// Gets the ClientService or null if there are none.
    /// </summary>
    public IServiceHost GetLastDocument()
    {
        var cs = PeekCurrentDocument();

        if (cs != null) 
            return cs;

        // Falls back to the namespace map when the stack is empty; Dictionary enumeration order is
        // not guaranteed to be insertion order.
        if (!(_clientServicesByNamespace?.Count == 0)) 
            return _clientServicesByNamespace?.LastOrDefault().Value;

        return null;
    }

    /// <summary>
    /// Cleans up and closes the current floater window on the UI thread.
    /// </summary>
    public void DisposeClientServiceCleanup()
    {
        // Runs on the UI thread, then again on the floater's own dispatcher.
        UiDispatcher.Run(DisposeClientServiceCleanupPrivate, null);
    }

    /// <summary>
    /// Closes the current floater window.
    /// </summary>
    public void CloseCurrentDocument()
    {
        var activeCs = PeekCurrentDocument() as FloaterClientService;

        if (activeCs != null)
            DocumentService.GetInstance().CloseWindow(activeCs);
    }

    /// <summary>
    /// Invokes an event that instructs the CS to notify its client that the CS has become in focus.
    /// </summary>
    public void NotifyCsPositionAtPluginSize<ClientServiceType>(IServiceHost cs, Action<ClientServiceType> onNotifyClientCsIsPositionedAtPluginSize) where ClientServiceType : BaseClientService, new()
    {
        if (cs == null)
        {
            Logger.Error("Error at ActiveDocumentManager: Provided Client Service is null.", null);
            return;
        }

        var ns = cs.GetHostName();

        var found = FindDocument(ns);

        if (found == null)
        {
            Logger.Error("Error at ActiveDocumentManager: Failed to find ClientService in ClientServicesByNamespace", null);
            return;
        }

        found.NotifyCsPositionAtPluginSize<ClientServiceType>(onNotifyClientCsIsPositionedAtPluginSize);
    }

    /// <summary>
    /// Removes and disposes the service host registered under the namespace.
    /// </summary>
    public void RemoveDocument(string ns)
    {
        // After dispose nothing is removed or disposed again.
        if (_disposed) return;

        IServiceHost siblingCs = FindDocument(ns);

        if (siblingCs == null)
            return;

        var floater = siblingCs as FloaterClientService;

        if (floater != null && !floater.ShouldKillManually())
            return; // a floater is only removed when it asks to be killed manually

        // A host only registered and never released is not on the stack; it is logged, then
        // disposed and unmapped like the others.
        if (!_clientServices.Remove(siblingCs))
        {
            Logger.Error("Error at ActiveDocumentManager: ClientService not found", null);
        }

        // Disposed before being removed from the map, so a throwing Dispose leaves the entry
        // registered.
        siblingCs.Dispose();

        _clientServicesByNamespace.Remove(ns);
    }

    /// <summary>
    /// Check if Client Service is visible and in the "execution stack".
    /// </summary>
    public bool IsDocumentOpen(IServiceHost cs)
    {
        if(cs == null)
            return false;

        // A host counts as open only if it is visible and still on the stack.
        var floaterCsHasEvents = cs.IsVisible();

        return floaterCsHasEvents && _clientServices.Contains(cs);
    }

    /// <summary>
    /// Shut down all Client Services in the "execution stack".
    /// </summary>
    private void ShutDownStackClientProcesses()
    {
        // Only hosts in the namespace map are disposed; hosts that are only on the stack are
        // dropped without disposal.
        _clientServices.Clear();

        foreach (var clientService in _clientServicesByNamespace.Values.OfType<IServiceHost>())
        {
            clientService.Dispose();
        }

        _clientServicesByNamespace.Clear();
    }

    /// <summary>
    /// Cleanup is invoked in the floater window before closing it.
    /// </summary>
    private void DisposeClientServiceCleanupPrivate()
    {
        var floaterClientService = PeekCurrentDocument() as FloaterClientService;

        if (floaterClientService == null)
            return;

        floaterClientService.Dispatcher.Invoke(() =>
        {
            // Cleanup runs before Close so the floater can release its state while still alive.
            floaterClientService.CleanupAndHideSelfWithoutShutdown();
            floaterClientService.Close();
        });
    }

    /// <summary>
    /// Protected dispose, primary dispose method takes care of "third-party" cleanup.
    /// </summary>
    protected void DisposeResources(bool disposing)
    {
        // Repeat calls do nothing.
        if (_disposed) return;

        // Managed hosts are torn down only on an explicit Dispose, never from a finalizer path.
        if (disposing)
        {
            ShutDownStackClientProcesses();
            _clientServices.Clear();
            _clientServicesByNamespace.Clear();
        }

        _disposed = true;
    }

    public void Dispose()
    {
        DisposeResources(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Parent pointer accessor.
    /// </summary>
    public nint GetNativeHandle()
    {
        return _parentPtr;
    }
}
