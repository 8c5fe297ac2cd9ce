/*
 * Exposes comment panel operations under the comment commands namespace. Showing and adding
 * comments go to the CommentHost, which is also handed to the base class as its ServiceHost. File
 * and model selection, model lookup and the create check go to the ICommentBoxView.
 */
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    [Command]
    internal class CommentServiceCommands : AbstractServiceCommand, IBoxCommentPanel
    {
        private readonly CommentHost _host;

        /// <summary>
        /// Internal and not readonly, so other code in the assembly can swap the view after
        /// construction.
        /// </summary>
        internal ICommentBoxView CommentCommands;

        internal CommentServiceCommands(ICommentBoxView commands, CommentHost host)
            : base((ServiceHost) host)
        {
            CommentCommands = commands;
            _host = host;
        }

        public override string CommandsNamespace => Commands.CommentCommands.CommandsNamespace;

        /// <summary>
        /// Fetches and shows a specific comment from its identifier
        /// </summary>
        /// <param name="commentID">The identifier of the comment</param>
        public void BoxCommentShow(BimBuildingId commentID)
        {
            _host.ShowComment(commentID);
        }

        /// <summary>
        /// Opens the add comment dialog
        /// </summary>
        public void BoxCommentAdd()
        {
            // When the view reports that creation is not allowed, the call returns without opening
            // anything and gives the caller no signal.
            if (CommentCommands.CanCreate())
            {
                _host.AddComment();
            }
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
            // Returns the view's result unchanged, including null if the view gives null.
            return CommentCommands.GetModel();
        }
    }
}
