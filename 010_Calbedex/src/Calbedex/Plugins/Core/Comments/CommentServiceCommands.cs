using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    [CommandAttribute2]
    internal class CommentServiceCommands : AbstractServiceCommand, IBoxCommentView
    {
        private readonly CommentsPluginBase _host;
        /// <summary>
        /// Unlike _host, this field is neither private nor readonly, so it can be replaced after
        /// construction.
        /// </summary>
        internal ICommentCreator CommentCommands;

        /// <summary>
        /// The same host goes to the base and is kept as CommentsPluginBase for the window calls.
        /// </summary>
        internal CommentServiceCommands(ICommentCreator commands, CommentsPluginBase host)
            : base(host)
        {
            CommentCommands = commands;
            _host = host;
        }

        public override string CommandsNamespace => "commentServiceCommands";

        /// <summary>
        /// Opens the comment window for the given box comment.
        /// </summary>
        /// <param name="commentID">Comment ID to select, and display in banner editor</param>
        public void BoxCommentShow(EntityId commentID)
        {
            // The id is not checked here. Whether it refers to an existing comment rests on the
            // host.
            _host.OpenCommentWindow(commentID);
        }

        public void BoxCommentAdd()
        {
            // When CanCreate is false the call does nothing, and the caller gets no error or
            // result.
            if (CommentCommands.CanCreate())
            {
                _host.ShowCommentsDialog();
            }
        }

        public void SelectFile(string drawingId)
        {
            CommentCommands.SelectFile(drawingId);
        }

        /// <summary>
        /// Client interaction to tell the client to select a specific model
        /// </summary>
        public void SelectModel(BoxCommentLocationModel model)
        {
            CommentCommands.SelectModel(model);
        }

        /// <summary>
        /// Get basic data about currently selected object or part of an object (e.g. a Design).
        /// </summary>
        public BoxCommentLocationModel GetModel()
        {
            return CommentCommands.GetModel();
        }
    }
}
