/*
 * Base for service command sets that need a host. It keeps the host passed at construction and
 * forwards CloseWindow to it.
 */
namespace Calbedex.Plugins.Core.Shared.Services
{
    internal abstract class AbstractServiceCommand : CommandRegistryBase
    {
        private readonly IServiceHost _host;

        protected AbstractServiceCommand(IServiceHost host)
        {
            _host = host;
        }

        public void CloseWindow(bool refreshParent = false)
        {
            _host.CloseWindow();
        }
    }
}
