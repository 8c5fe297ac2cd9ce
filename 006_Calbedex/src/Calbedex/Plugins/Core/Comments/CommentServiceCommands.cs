/*
 * Comment commands exposed under the "Calbedex.Client.Commands" namespace. Show and add requests
 * go to the CommentHost. File and model selection go to the IBoxCommentPicker.
 */
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Shared.Services;
using Newtonsoft.Json;

namespace Calbedex.Plugins.Core.Comments
{
    [Commands]
    internal class CommentServiceCommands : AbstractServiceCommand, IBoxCommentView
    {
        public override string CommandsNamespace => "Calbedex.Client.Commands";

        private readonly CommentHost _host;
        internal IBoxCommentPicker CommentCommands;

        /// <summary>
        /// The host goes to the base class and is also kept here as a CommentHost, so its
        /// comment-window methods can be called directly.
        /// </summary>
        internal CommentServiceCommands(IBoxCommentPicker commands, CommentHost host)
        :base(host)
        {
            CommentCommands = commands;
            _host = host;
        }

        public void BoxCommentShow(BuildingBaseId commentID)
        {
            _host.ShowComment(commentID);
        }

        public void BoxCommentAdd()
        {
            // If the picker says creating is not allowed, the add window is not opened, and the
            // method returns without any error.
            if (!CommentCommands.CanCreate())
                return;
            _host.ShowAddComment();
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
