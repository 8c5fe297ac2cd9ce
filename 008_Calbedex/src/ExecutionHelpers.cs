/*
 * Registers logging callbacks with LanguageKeys, then calls LanguageKeys.nhx with a key-value
 * factory. Also converts between KeyValueStringString and StringPair. Both log delegates are
 * created once, point at LogHandlers.Instance, and stay cached in static fields. The factory
 * passed to nhx is bound to a RequestContext that holds the comment API, so it can reach that API
 * whenever nhx calls it. Both conversions map null to null and otherwise copy Key and Value.
 */
using System;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class ExecutionHelpers
{
	public static void ExecuteWithLogging(string key, EntityId entityId, IBoxCommentApi commentApi, bool enabled)
	{
		// context is set right after construction. CreateKeyValue dereferences it, so a
		// RequestContext without it would throw.
		ExecutionHelpers.RequestContext requestContext = new ExecutionHelpers.RequestContext();
		requestContext.context = commentApi;
		Action<string, Exception> action;
		// The cached error delegate ends up in Logger.orf, and the message delegate on the next
		// branch ends up in Logger.ord with a null second argument.
		if ((action = ExecutionHelpers.LogHandlers.errorLogger) == null)
		{
			action = (ExecutionHelpers.LogHandlers.errorLogger = new Action<string, Exception>(ExecutionHelpers.LogHandlers.Instance.LogError));
		}
		LanguageKeys.nie(action);
		Action<string> action2;
		if ((action2 = ExecutionHelpers.LogHandlers.messageLogger) == null)
		{
			action2 = (ExecutionHelpers.LogHandlers.messageLogger = new Action<string>(ExecutionHelpers.LogHandlers.Instance.LogMessage));
		}
		LanguageKeys.nif(action2);
		// nhx gets the key, an empty string, a resource string, the bound factory and the enabled
		// flag, in that order.
		LanguageKeys.nhx(key, string.Empty, StringResources.tvu(-1362647337), new Func<string, string, StringPair>(requestContext.CreateKeyValue), enabled);
	}

	/// <summary>
	/// For example, Key "a" and Value "b" become a new StringPair with Key "a" and Value "b".
	/// </summary>
	public static StringPair ToTransferModel(this KeyValueStringString keyValue)
	{
		if (keyValue == null)
		{
			return null;
		}
		return new StringPair
		{
			Key = keyValue.Key,
			Value = keyValue.Value
		};
    }

    /// <summary>
    /// The inverse of ToTransferModel. It builds a KeyValueStringString from the pair's Key and
    /// Value, and null gives null.
    /// </summary>
    public static KeyValueStringString ToKeyValueString(this StringPair pair)
	{
		StringPair stringPair = pair;
		if (stringPair != null)
		{
			StringPair stringPair2 = pair;
			string text = stringPair2.Key;
			StringPair stringPair3 = pair;
            KeyValueStringString keyValueStringString = new KeyValueStringString(text, stringPair3.Value);
            return keyValueStringString;
        }
		return null;
    }

    [Serializable]
	private sealed class LogHandlers
	{
		public static readonly ExecutionHelpers.LogHandlers Instance = new ExecutionHelpers.LogHandlers();

		public static Action<string, Exception> errorLogger;

		public static Action<string> messageLogger;

		internal void LogError(string message, Exception exception)
		{
			string text = message;
			Exception ex = exception;
			Logger.orf(text, ex);
        }

		internal void LogMessage(string message)
		{
			string text = message;
			Logger.ord(text, null);
		}
	}

	private sealed class RequestContext
	{
		internal StringPair CreateKeyValue(string key, string value)
		{
			// The pair's contents come from the comment source's ewi() and ewk() results, passed
			// through KeyValueStringString and ToTransferModel.
			lj source = this.context.GetCommentSource();
			StringPair pair = new KeyValueStringString(source.ewi(), source.ewk()).ToTransferModel();
            return pair;
        }

        public IBoxCommentApi context;
	}
}
