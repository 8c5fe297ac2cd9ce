/*
 * Client service whose only behaviour is to report the fixed namespace "comments" to the
 * BaseClientService it extends.
 */
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class CommentClientService : BaseClientService
    {

        public override string ClientServiceNamespace
        {
            get { return "comments"; }
        }

    }
}
