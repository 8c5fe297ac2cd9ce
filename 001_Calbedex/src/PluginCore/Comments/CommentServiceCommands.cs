/*
 * Exposes comment operations under the "CommentServiceCommands" namespace. Box-comment display,
 * add and close notifications go to the UI host, while file selection, model selection and model
 * capture go to the ICommentsCommand implementation.
 */
using PluginCore.Interfaces;
using PluginCore.RPC;
using PluginCore.Shared.Services;

namespace PluginCore.Comments
{
    public class CommentServiceCommands : AbstractServiceCommand, ICommentService
    {
        readonly IUserInterfaceHost _host;
        internal ICommentsCommand CommentCommands;
        internal CommentServiceCommands(ICommentsCommand commands, IUserInterfaceHost host) : base(host)
        {
            CommentCommands = commands;
            _host = host;
        }
        
        public override string CommandsNamespace => "CommentServiceCommands";
        
        public void BoxCommentShow(int commentID)
        {            
            _host.BoxCommentShow(commentID);
        }

        public void BoxCommentAdd()
        {
            // CanCreate shows its own warning when no model is open, so this just returns without
            // calling BoxCommentAdd on the host.
            if (!CommentCommands.CanCreate())
            {
                return;
            }
            
            _host.BoxCommentAdd();
        }

        public void NotifyParentRefreshOnClose()
        {
            _host.CommentCloseHandled();
        }

        public void SelectFile(string drawingId)
        {            
            CommentCommands.SelectFile(drawingId);
        }

        public void SelectModel(BoxCommentLocationModel model)
        {            
            CommentCommands.SelectModel(model);
        }

        public BoxCommentLocationModel GetModel()
        {            
            // With NavisworksCommentsCommands, this is null when capture was cancelled or failed.
            return CommentCommands.GetModel();
        }
    }
}
