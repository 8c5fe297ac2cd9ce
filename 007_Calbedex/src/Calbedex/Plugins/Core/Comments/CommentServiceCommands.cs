/*
 * Handles box comment commands in the comments namespace by passing them on. Showing an existing
 * comment and starting a new one go to the CommentHost, which is also handed to the base class.
 * Choosing a file or model, and reading the model back, go to the CommentCommandSet.
 */
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    /// <summary>
    /// Comment Service Commands
    /// </summary>
    [CommandRegistration]
    internal class CommentServiceCommands : AbstractServiceCommand, IBoxCommentView
    {
        private readonly CommentHost _host;
        internal CommentCommandSet CommentCommands;

        internal CommentServiceCommands(CommentCommandSet commands, CommentHost host) : base(host)
        {
            CommentCommands = commands;
            _host = host;
        }

        public override string CommandsNamespace => _NSPACE_COMMENTS;

        public void BoxCommentShow(EntityId commentID)
        {
            _host.ShowBoxCommentLocation(commentID);
        }

        public void BoxCommentAdd()
        {
            // When the command set does not allow creation, adding returns quietly, so no
            // new-location view opens and the caller gets no error.
            if (!CommentCommands.CanCreate())
            {
                return;
            }

            _host.ShowNewBoxCommentLocation();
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
            return CommentCommands.GetModel();
        }
    }
}
