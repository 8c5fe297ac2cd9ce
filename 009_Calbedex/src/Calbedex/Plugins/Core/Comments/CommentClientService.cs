/*
 * Binds BaseClientService to the comment methods' JavaScript namespace, overriding nothing else.
 */
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class CommentClientService : BaseClientService
    {
        public override string ClientServiceNamespace => CommentMethods.JavascriptNamespace;
    }
}
