namespace Calbedex.Plugins.Core.Shared.Services
{
    /// <summary>
    /// Methods exposed to the client by the service host and its implementations
    /// </summary>
    abstract class AbstractServiceCommand : CommandBase
    {
        readonly IServiceHost _host;

        protected AbstractServiceCommand(IServiceHost host)
        {
            _host = host;
        }

        /// <summary>
        /// refreshParent is accepted from the client but the window is always just closed.
        /// </summary>
        public void CloseWindow(bool refreshParent = false)
        {
            _host.GetWindowManager().Close();
        }
    }
}
