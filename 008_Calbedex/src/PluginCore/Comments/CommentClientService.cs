/*
 * Client-side RPC service for comments. InfoMessage passes its own MethodBase, obtained by
 * reflection, and the untranslated message to InvokeMethod under this service's namespace.
 */
using PluginCore.RPC;
using PluginCore.Shared.Services;

namespace PluginCore.Comments;

public class CommentClientService : BaseClientService
{
    #region Overrides of BaseClientService

    public override string ClientServiceNamespace => StringDecoder.Decode("zncfZ~hET5Ddnd9QoYm39WI~0AtF3Oxp9_5CuWf32qxW9N0Nf30TL~09b6cdb_hWcBPmYN8UOfP03LtonJY11sQJX3zL2I");

    #endregion

    public void InfoMessage(string untranslatedMessage)
    {
        InvokeMethod(System.Reflection.MethodBase.GetCurrentMethod(), untranslatedMessage);
    }
}
