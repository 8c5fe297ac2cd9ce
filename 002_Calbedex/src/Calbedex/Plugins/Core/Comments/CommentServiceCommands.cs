/*
 * Exposes comment panel actions as RPC service commands. Showing and creating comments go through
 * the CommentsHostServices host, while file and model selection go to the IBoxCommentForm. The
 * same host object is also passed to the base class.
 */
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    [RpcCommand]
    internal class CommentServiceCommands : AbstractServiceCommand, IBoxCommentPanel
    {
        private readonly CommentsHostServices _host;

        /// <summary>
        /// Internal and writable, so code in the same assembly can swap the form that later calls
        /// use.
        /// </summary>
        internal IBoxCommentForm CommentCommands;

        internal CommentServiceCommands(IBoxCommentForm commands, CommentsHostServices host)
            : base(host)
        {
            CommentCommands = commands;
            _host = host;
        }

        public override string CommandsNamespace => nameof(CommentServiceCommands);

        public void BoxCommentShow(BimBuildingId commentID)
        {
            _host.ShowComment(commentID);
        }

        public void BoxCommentAdd()
        {
            // When the form reports that creation is not allowed, the method returns without
            // calling the host and without signalling failure.
            if (CommentCommands.CanCreate() == false)
            {
                return;
            }

            _host.CreateComment();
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
