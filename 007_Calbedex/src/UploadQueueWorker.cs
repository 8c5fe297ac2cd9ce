/*
 * Consumes queued log messages on one loop and answers each one on a thread-pool task. The task
 * looks up the message's cache key in the shared dictionary, builds a reply payload or an error
 * payload, and passes it to the message callback. Failures go to the error callback, and only
 * cancellation ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

internal sealed class UploadQueueWorker
{
    #region ========= PRIVATE VARIABLES/PROPERITES ==================

    private CancellationToken _cancellationToken;
    /// <summary>
    /// Shared with the code that registers cache entries; this class only reads from it.
    /// </summary>
    private ConcurrentDictionary<string, CacheEntry<CacheKeyType, object>> _logHistoryDictionary;
    /// <summary>
    /// The blocking queue that ProcessQueue drains.
    /// </summary>
    private BlockingCollection<string> _serviceLogCollection;
    private Action<string> _onErrorMessageReceived;
    /// <summary>
    /// Receives a message text and the exception for each failure, both per message and in the
    /// loop.
    /// </summary>
    private Action<string, Exception> _onErrorOutputReceived;
    #endregion ========= PRIVATE VARIABLES/PROPERITES ==================

    #region ===================== CONSTRUCTORS ========================

    public UploadQueueWorker(CancellationToken token, ConcurrentDictionary<string, CacheEntry<CacheKeyType, object>> logHistoryDictionary, BlockingCollection<string> serviceLogCollection, Action<string> onErrorMessageReceivedCallback, Action<string, Exception> onErrorOutputReceivedCallback)
    {
        _cancellationToken = token;
        _logHistoryDictionary = logHistoryDictionary;
        _serviceLogCollection = serviceLogCollection;
        _onErrorMessageReceived = onErrorMessageReceivedCallback;
        _onErrorOutputReceived = onErrorOutputReceivedCallback;
    }

    #endregion ===================== CONSTRUCTORS ========================

    #region ===================== HELPER METHODS ========================

    private Tuple<string, string> ExtractLogDetails(string json)
    {
        // Element 0 of the parsed parts is the client id and element 2 is a JSON object holding
        // the cache key. A payload that is not a JSON object makes the cast yield null, and the
        // lookup then throws into ProcessQueue's general catch.
        string[] parts = MessageParser.str(json);
        string clientId = parts[0];
        var jsonObject = JsonConvert.DeserializeObject<object>(parts[2], new JsonSerializerSettings { MaxDepth = 128 }) as IDictionary<string, JToken>;
        string cacheKey = jsonObject
            [StringResolver.ResolveString(1081491283)]
            .ToObject<string>();
        return new Tuple<string, string>(clientId, cacheKey);
    }
    #endregion ===================== HELPER METHODS ========================

    #region ========== PUBLIC/INTERNAL METHODS ==============

    /// <summary>
    /// Blocks the calling thread until the token is cancelled, so it is meant to run on a dedicated
    /// thread.
    /// </summary>
    public void ProcessQueue()
    {
        while (true)
        {
            try
            {
                // Waits for the next message and throws OperationCanceledException if the token is
                // cancelled while waiting.
                string json = _serviceLogCollection.Take(_cancellationToken);
                /// 
                /// The process was cancelled
                /// 
                if (_cancellationToken.IsCancellationRequested)
                    break;

                var extractedValues = ExtractLogDetails(json);
                string clientId = extractedValues.Item1;
                string cacheKey = extractedValues.Item2;

                // Not awaited, so messages are handled concurrently and their callbacks may arrive
                // in any order. Exceptions inside the task are caught there, not by the loop's
                // handlers.
                Task.Run(() =>
                {
                    ///
                    /// Get the cache entry that the message
                    /// belongs to, through the key
                    ///
                    string jsonStr = null;
                    try
                    {
                        if (_logHistoryDictionary.TryGetValue(cacheKey, out CacheEntry<CacheKeyType, object> cacheEntry))
                        {
                            // A null result means the entry produced nothing to send, and the
                            // message is dropped silently.
                            Tuple<string, string> logResult = cacheEntry.mpl(json, true);
                            if (logResult == null) return;
                            jsonStr = logResult.Item2;
                        }
                        else
                        {
                            ///
                            /// Create an error message
                            /// 
                            var errorLog = new ValueHolder<string, int>(
                                StringResolver.ResolveString(1081490485) + cacheKey + StringResolver.ResolveString(1081600988), 1);
                            jsonStr = JsonConvert.SerializeObject(errorLog);
                        }
                    }
                    catch (Exception ex)
                    {
                        var errorLog = new ValueHolder<string, int>(
                            StringResolver.ResolveString(1081490673) + cacheKey + StringResolver.ResolveString(1081600988), 1);
                        jsonStr = JsonConvert.SerializeObject(errorLog);
                        // Besides replying to the client, the exception is reported with the same
                        // error text.
                        _onErrorOutputReceived(errorLog.value, ex);
                    }

                    // Still null only when the entry returned a result whose second item is null.
                    if (jsonStr == null) return;
                    // Wraps the client id and the payload between fixed text fragments so the
                    // reply can be routed back to that client.
                    string logData =
                        StringResolver.ResolveString(1081490594) + clientId +
                        StringResolver.ResolveString(1081490621) + jsonStr +
                        StringResolver.ResolveString(1081491290);

                    ///
                    /// Send it back through the callback action.
                    /// 
                    _onErrorMessageReceived(logData);

                });

            }
            catch (OperationCanceledException)
            {
                // Cancellation during Take ends the loop; queued messages that were not yet taken
                // are left unprocessed.
                break;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a malformed message, is reported, and the loop goes
                // on to the next message.
                string message = StringResolver.ResolveString(1081491299);
                _onErrorOutputReceived(message, ex);
            }
        }
    }
    #endregion ========== PUBLIC/INTERNAL METHODS ==============
}
