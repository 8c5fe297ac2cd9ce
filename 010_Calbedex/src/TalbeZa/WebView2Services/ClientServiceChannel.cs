using System;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace TalbeZa.WebView2Services
{
    /// <summary>
    /// The plug-in-to-page half of the bridge. Client services made here queue their
    /// InvocationRecords on this channel; TryTake turns the next one into the message the page
    /// gets, and Reply hands the page's answer back to the request waiting for that id.
    /// </summary>
    internal sealed class ClientServiceChannel
    {
        private readonly BlockingCollection<InvocationRecord> requests = new BlockingCollection<InvocationRecord>();

        private readonly BlockingCollection<ConnectionInfo> responses = new BlockingCollection<ConnectionInfo>();

        public ClientServiceType Create<ClientServiceType>() where ClientServiceType : ClientServiceBase, new()
        {
            ClientServiceType service = new ClientServiceType();
            service.Initialize(requests, responses);
            return service;
        }

        /// <summary>
        /// The message is {"id", "service", "method", "args", "notification"}; a request's id is
        /// what its reply must carry.
        /// </summary>
        public bool TryTake(TimeSpan wait, out string message)
        {
            message = null;
            if (!requests.TryTake(out InvocationRecord record, wait))
            {
                return false;
            }
            JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
            message = new JObject
            {
                ["id"] = record.MethodName,
                ["service"] = record.TypeName,
                ["method"] = record.Method.Name,
                ["args"] = JArray.FromObject(record.Arguments ?? new object[0], serializer),
                ["notification"] = record.IsAsync
            }.ToString(Formatting.None);
            return true;
        }

        public void Reply(string json)
        {
            responses.Add(new ConnectionInfo { Path = (string)JObject.Parse(json)["id"], Url = json });
        }
    }
}
