/*
 * Serves comment requests in the plugin core by forwarding each one either to the host-specific
 * ICommentsCommand or to the plugin host. Showing a comment, signalling a refresh on close and
 * composing a comment go to the host. Picking a file, applying a model and capturing a model go to
 * the commands object.
 */
using PluginCore.Extensions;
using PluginCore.Interfaces;
using PluginCore.RPC;
using PluginCore.Shared.Services;

namespace PluginCore.Comments;

public class CommentServiceCommands : AbstractServiceCommand, ICommentService
{
    private readonly PluginHostBase _host;

    internal ICommentsCommand CommentCommands;

    internal CommentServiceCommands(ICommentsCommand commands, PluginHostBase host) : base(host)
    {
        this.CommentCommands = commands;
        this._host = host;
    }

    #region Overrides of AbstractServiceCommand

    public override string CommandsNamespace => StringDecoder.Decode("zncfZ~hET5Ddnd9QoYm39WI~0AtF3Oxp9_5CuWf32qxW9N0Nf30TL~09b6cdb_y1bafHGs1jSM75ufUONA55G5cnmGg2qZsH8R7v2N");

    #endregion

    #region ICommentService Members

    public void BoxCommentShow(int commentID)
    {
        this._host.ShowComment(commentID);
    }

    /// <summary>
    /// Composing starts only when CanCreate allows it. The Navisworks implementation shows its own
    /// warning when it refuses.
    /// </summary>
    public void BoxCommentAdd()
    {
      if (CommentCommands.CanCreate())
          this._host.ComposeComment();
    }

    public void NotifyParentRefreshOnClose()
    {
      this._host.NotifyRefreshOnClose();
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

    #endregion
}
