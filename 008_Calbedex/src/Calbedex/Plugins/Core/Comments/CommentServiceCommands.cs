/*
 * Exposes comment commands through ICommentView by forwarding each call to one of two
 * collaborators given at construction. Showing and adding comments go to CommentsHost, and adding
 * happens only after the composer allows it. Selecting a file or a location model, and reading the
 * current model back, are handed to the composer.
 */
using Calbedex.Plugins.Core.Comments;

namespace Calbedex.Plugins.Core.Comments
{
    [CommandsRegistration]
    internal class CommentServiceCommands : Shared.Services.AbstractServiceCommand, ICommentView
    {
        private readonly CommentsHost _host;
        internal IBoxCommentComposer CommentCommands;

        /// <summary>
        /// The host is passed to the base class and also kept here, so both refer to the same
        /// instance.
        /// </summary>
        internal CommentServiceCommands(IBoxCommentComposer commands, CommentsHost host) : base(host)
        {
            CommentCommands = commands;
            _host = host;
        }

        public override string CommandsNamespace => "124E7D78-DA67-49DE-A198-98F8B755FEEB";
        
        public void BoxCommentShow(EntityId commentID)
        {
            _host.ShowCommentInHost(commentID);
        }

        public void BoxCommentAdd()
        {
            // When the composer reports it cannot create a comment, the call returns without
            // asking the host, so no add is started.
            if(!CommentCommands.CanCreate())
                return;

            _host.AddCommentInHost();
        }

        public void SelectFile(string drawingId)
        {
            CommentCommands.SelectFile(drawingId);
        }

        public void SelectModel(Models.BoxCommentLocationModel model)
        {
            CommentCommands.SelectModel(model);
        }

        public Models.BoxCommentLocationModel GetModel()
        {
            return CommentCommands.GetModel();
        }
    }
}
