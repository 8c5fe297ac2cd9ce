/*
 * Sends an untranslated info message to the "Comment" client service, passing the current method's
 * MethodBase to CallService.
 */
using System.Reflection;
using PluginCore.Shared.Services;

namespace PluginCore.Comments
{
    public class CommentClientService : BaseClientService
    {
        public override string ClientServiceNamespace => "Comment";
        
        public void InfoMessage(string untranslatedMessage)
        {
            CallService(MethodBase.GetCurrentMethod(),untranslatedMessage);
        }
    }
}
