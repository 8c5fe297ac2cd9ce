/*
 * Client service that registers under the shared "Calbedex.Client.Commands" namespace.
 */
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class CommentClientService : BaseClientService
    {
        public override string ClientServiceNamespace => "Calbedex.Client.Commands";
    }
}
