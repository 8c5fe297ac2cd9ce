/*
 * Client service that names its namespace "Comments.BaseComments" and otherwise leaves all
 * behavior to BaseClientService.
 */
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class CommentClientService : BaseClientService
    {
        public override string ClientServiceNamespace
        {
            get
            {
                return "Comments.BaseComments";
            }
        }
    }
}
