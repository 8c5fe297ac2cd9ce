using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Shared;
using Calbedex.Plugins.Core.Shared.Clients;
using Calbedex.Plugins.Core.Shared.Clients.Data;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Comments.Resources;

namespace Calbedex.Plugins.Core.Comments
{
    /// <summary>
    /// This class exposes the commands that can be called by the Client app.
    /// </summary>
    /// <seealso cref="Calbedex.Plugins.Core.Shared.Services.AbstractServiceCommand" />
    /// <seealso cref="IBoxCommentView" />
    [Command]
    internal class CommentServiceCommands : AbstractServiceCommand, IBoxCommentView
    {
        #region Fields
        /// <summary>
        /// The same host object is also handed to the base constructor; it is kept here typed as
        /// CommentHost for the show and add calls.
        /// </summary>
        private readonly CommentHost _host;
        /// <summary>
        /// Box comment commands
        /// </summary>
        internal IBoxCommentLocator CommentCommands;
        #endregion
        
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CommentServiceCommands" /> class.
        /// </summary>
        internal CommentServiceCommands(IBoxCommentLocator commands, CommentHost host) : base(host)
        {
            CommentCommands = commands;
            _host = host;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the commands namespace.
        /// </summary>
        /// <value>
        /// The commands namespace.
        /// </value>
        public override string CommandsNamespace
        {
            get
            {
                // The client app calls these commands under this namespace, so it has to match
                // what the client sends.
                return Constants.ApiCommentServiceCommands;
            }
        }
        #endregion

        #region IBoxComment commands
        /// <summary>
        /// Shows the box comment with the given identifier.
        /// </summary>
        public void BoxCommentShow(EntityId commentID)
        {
            _host.BoxCommentShow(commentID);
        }

        /// <summary>
        /// This is called when the clash viewer wants to create a new comment (and start the process for that). The app is the adding a new box comment.
        /// </summary>
        public void BoxCommentAdd()
        {
            // When creation is not allowed the request is dropped without any error, and the
            // client is not told.
            if (!CommentCommands.CanCreate())
                return;

            // Adding goes through the host instead of CommentCommands, unlike the file and model
            // calls below.
            _host.BoxCommentAdd();
        }

        /// <summary>
        /// Import of a model via a file is initiated.
        /// </summary>
        /// <param name="drawingId">The drawing id.</param>
        public void SelectFile(string drawingId)
        {
            // The drawing id is passed on unchecked, so an empty or unknown id is left to the
            // locator to handle.
            CommentCommands.SelectFile(drawingId);
        }

        /// <summary>
        /// Selects the model.
        /// </summary>
        /// <param name="model">The model.</param>
        public void SelectModel(BoxCommentLocationModel model)
        {
            CommentCommands.SelectModel(model);
        }

        /// <summary>
        /// Returns a model with the "URI" of the sheet in the viewer. 
        /// </summary>
        /// <returns></returns>
        public BoxCommentLocationModel GetModel()
        {
            return CommentCommands.GetModel();
        }
        #endregion
    }
}
