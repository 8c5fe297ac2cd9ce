using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Comments.Resources;

namespace Calbedex.Plugins.Core.Comments
{
    /// <summary>
    /// Comment Client Service
    /// </summary>
    /// <seealso cref="Calbedex.Plugins.Core.Shared.Services.BaseClientService" />
    internal class CommentClientService : BaseClientService
    {
        /// <summary>
        /// Gets the client service namespace.
        /// </summary>
        /// <value>
        /// The client service namespace.
        /// </value>
        public override string ClientServiceNamespace => Constants.ApiClientService;
    }
}
