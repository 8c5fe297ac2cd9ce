/*
 * Provides comment panel commands under the namespace "BaseCommunicator.Comment". Showing and
 * adding comments go to the CommentServiceHost, while file selection, model selection and reading
 * the current model go to the ICommentDraft. The host is handed to the base class and also kept in
 * a typed field, which gives access to its comment-specific methods.
 */
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
	[Command]
	internal class CommentServiceCommands : AbstractServiceCommand, ICommentPanel
	{
		private readonly CommentServiceHost _host;

		internal ICommentDraft CommentCommands;

		internal CommentServiceCommands(ICommentDraft commands, CommentServiceHost host) : base(host)
		{
            this.CommentCommands = commands;
			this._host = host;
		}

		public override string CommandsNamespace
		{
			get
			{
				return "BaseCommunicator.Comment";
			}
		}

		public void BoxCommentShow(EntityId commentID)
		{
            this._host.ShowComment(commentID);
		}

		public void BoxCommentAdd()
		{
			// Adding is skipped silently when the draft reports that it cannot create, so callers
			// get no error or feedback.
			if (!this.CommentCommands.CanCreate())
			{
				return;
			}
            this._host.AddComment();
		}

		public void SelectFile(string drawingId)
		{
            this.CommentCommands.SelectFile(drawingId);
		}

		public void SelectModel(BoxCommentLocationModel model)
		{
            this.CommentCommands.SelectModel(model);
		}

		public BoxCommentLocationModel GetModel()
		{
			return this.CommentCommands.GetModel();
		}
	}
}
