/*
 * A client service that only sets its namespace to the comments namespace and otherwise keeps its
 * base behaviour.
 */
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class CommentClientService : BaseClientService
    {
        public override string ClientServiceNamespace => _NSPACE_COMMENTS;
    }
}
