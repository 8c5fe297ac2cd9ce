using System;

namespace App.Export
{
    /// <summary>
    /// ClashDetectionPlugin opens its subclasses (DisplayLimits, CommentLinkSession) as web sessions:
    /// the page panel is made on first use, so a holder that is never shown makes none.
    /// </summary>
    public abstract partial class SettingsBase2 : ISession
    {
        private ISession page;

        protected ISession Page => page ?? (page = new WebPanel(GetType().Name));

        public void AddClosed(EventHandler handler) => Page.AddClosed(handler);

        public string GetId() => Page.GetId();

        void ISession.RemoveClosed(EventHandler handler) => Page.RemoveClosed(handler);

        void ISession.OpenDocument(SourceKind kind, string path, CallbackBundle callbacks) => Page.OpenDocument(kind, path, callbacks);

        void ISession.ExecuteService<ClientServiceType>(Action<ClientServiceType> action) => Page.ExecuteService(action);

        void ISession.Refresh() => Page.Refresh();

        void ISession.RunCommand<ServiceCommandsType>(ServiceCommandsType command) => Page.RunCommand(command);

        void ISession.SetEndpoint(Uri endpoint) => Page.SetEndpoint(endpoint);

        void ISession.Stop() => Page.Stop();

        bool ISession.IsActive() => Page.IsActive();

        IntPtr ISession.GetHandle() => Page.GetHandle();

        void ISession.SetHandle(IntPtr handle) => Page.SetHandle(handle);

        void IDisposable.Dispose() => page?.Dispose();
    }
}
