/*
 * Client service registered under the "commentClient" namespace that adds nothing else to
 * BaseClientService.
 */
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class CommentClientService : BaseClientService
    {
        public override string ClientServiceNamespace => "commentClient";
    }
}
