using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared;
using Calbedex.Plugins.Core.Comments.Resources;
using Calbedex.Plugins.Core.Shared.Services;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.Comments
{
    /// <summary>
    /// Exposes the clash rendering commands to the client clash viewer
    /// </summary>
    /// <seealso cref="Calbedex.Plugins.Core.Shared.Services.AbstractServiceCommand" />		
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        #region Fields
        /// <summary>
        /// Every clash command below only forwards to this set, so the real behaviour lives in
        /// ClashCommandSet.
        /// </summary>
        private readonly ClashCommandSet _command;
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
                // The client viewer reaches these commands through this namespace, so changing the
                // constant breaks calls already made from the viewer.
                return Constants.ApiClashServiceCommands;
            }
        }
        #endregion

        #region Constructor
        internal ClashServiceCommands(ClashCommandSet command, ServiceHost host) : base(host)
        {
            _command = command;
        }

        /// <summary>
        /// Gets the service with commands from the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="host">The host.</param>
        /// <returns></returns>
        public static ClashServiceCommands GetClashServiceCommands(ClashCommandSet command, ServiceHost host)
        {
            // Builds a new wrapper on every call; instances share no state except the command set
            // and host passed in.
            return new ClashServiceCommands(command, host);
        }
        #endregion

        #region ClashViewer commands
        /// <summary>
        /// Selects the clash test.
        /// </summary>
        public void SelectClashTest()
        {
            _command.SelectClashTest();
        }

        /// <summary>
        /// Gets the clash tests from Navisworks.
        /// </summary>
        /// <returns></returns>
        public List<ClashTestReferenceModel> GetClashTests()
        {
            return _command.GetClashTests();
        }

        /// <summary>
        /// Open import clash case page
        /// </summary>
        /// <param name="clashId">clashId</param>
        /// <param name="clashName">clashName</param>
        public void OpenImportClashWindow(string clashId, string clashName)
        {
            // The id and name go through unchanged; this layer does not check that the clash
            // exists.
            _command.OpenImportClashWindow(clashId, clashName);
        }

        /// <summary>
        /// Gets the ClashTest metaData from the selected Clash
        /// </summary>
        /// <param name="clashID">The clash identifier.</param>
        /// <returns></returns>
        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            return _command.GetClashTestMetaData(clashID);
        }

        /// <summary>
        /// Gets the batch clash result.
        /// </summary>
        /// <param name="clashID">The clash identifier.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <returns></returns>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // The index range is forwarded as given, with no bounds check or ordering check here;
            // whether endIndex is inclusive depends on ClashCommandSet.
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
        #endregion
    }
}
