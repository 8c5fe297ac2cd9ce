/*
 * Base for command sets exposed to web calls that share two window commands. Both commands forward
 * to the forms manager of the service host given to the constructor. Subclasses pass their host
 * up, and it is kept privately for these commands.
 */
namespace PluginCore.Shared.Services
{
    public abstract class AbstractServiceCommand : CommandsProxyAbstract
    {
        private readonly IServiceHost _host;

        protected AbstractServiceCommand(IServiceHost host)
        {
            _host = host;
        }

        #region [Commands proxy functions]

        [CommandInformations("Shows the plugin project selection box.")]
        public void BoxCommentChangeProject()
        {
            _host.FormsManager.ShowProjectList();
        }

        [CommandInformations("Closes the top most Plugin Window. If optional parameter refreshParent is set to 'true', parent window will be refreshed automatically.")]
        public void CloseWindow(bool refreshParent = false)
        {
            _host.FormsManager.CloseTopMostWindow(refreshParent);
        }
        #endregion
    }
}
