using System;
using System.Collections.Generic;
using System.Linq;
using App.Export;

/// <summary>
/// Keeps the plug-in's web sessions by id, hands a session its command sets and address, and runs
/// client services on a session.
/// </summary>
internal sealed class SessionHost : ISessionHost
{
    private readonly Dictionary<string, ISession> sessions = new Dictionary<string, ISession>();

    private readonly IntPtr handle;

    private ISession active;

    private string name;

    public SessionHost(IntPtr handle)
    {
        this.handle = handle;
    }

    public void Attach(ISession session)
    {
        // A session with an id already present replaces the earlier one, and the attached session
        // becomes the active one.
        sessions[session.GetId()] = session;
        active = session;
    }

    public void Detach()
    {
        // Only the active mark is cleared; the session stays registered.
        active = null;
    }

    public void RegisterCommands<CommandType>(ISession session, List<CommandType> commands, Uri endpoint) where CommandType : CommandRegistryBase
    {
        foreach (CommandType command in commands)
        {
            session.RunCommand(command);
        }
        // The endpoint is set after every command set has been run on the session.
        session.SetEndpoint(endpoint);
    }

    public void Remove(ISession session)
    {
        sessions.Remove(session.GetId());
        if (active == session)
        {
            active = null;
        }
        // Sessions passed here are disposed, even when their id was never registered.
        session.Dispose();
    }

    public ISession GetSession(string id)
    {
        return sessions.TryGetValue(id, out ISession session) ? session : null;
    }

    public ISession GetActiveSession()
    {
        return active;
    }

    public ISession CreateSession()
    {
        // Each new session gets a fresh GUID id and is not kept until Attach.
        return new WebPanel(Guid.NewGuid().ToString());
    }

    public void Clear()
    {
        // Iterates over a copy, because Remove changes the dictionary during the loop.
        foreach (ISession session in sessions.Values.ToList())
        {
            Remove(session);
        }
    }

    public void ExecuteService<ClientServiceType>(ISession session, Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new()
    {
        // A null session does nothing.
        session?.ExecuteService(action);
    }

    public bool IsActive(ISession session)
    {
        return session != null && session.IsActive();
    }

    public void SetName(string name)
    {
        this.name = name;
    }

    public IntPtr GetHandle()
    {
        return handle;
    }

    public void Dispose()
    {
        Clear();
    }
}
