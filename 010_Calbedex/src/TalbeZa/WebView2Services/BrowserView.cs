using System;
using System.Threading;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalbeZa.WebView2Services
{
    /// <summary>
    /// The WebView2 control that hosts a page and joins it to the bridge. The page posts {"id",
    /// "commands", "method", "args"} for a call and gets {"id", "reply"} back; it posts {"id", ...}
    /// without "commands" to answer a client service's request; client-service messages reach it as
    /// ClientServiceChannel builds them.
    /// </summary>
    public class BrowserView : WebView2
    {
        private readonly CommandDispatcher commands = new CommandDispatcher();

        private readonly ClientServiceChannel services = new ClientServiceChannel();

        private readonly CancellationTokenSource stop = new CancellationTokenSource();

        private readonly Action<string, Exception> onError;

        public BrowserView(SourceKind kind, string address, Action<string, Exception> onError, bool? confirmed)
        {
            this.onError = onError;
            WebMessageReceived += OnWebMessage;
            CoreWebView2InitializationCompleted += OnInitialized;
            _ = InitializeAsync(address);
        }

        private async System.Threading.Tasks.Task InitializeAsync(string userDataFolder)
        {
            await EnsureCoreWebView2Async(await CoreWebView2Environment.CreateAsync(null, userDataFolder));
        }

        private void OnInitialized(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (!e.IsSuccess)
            {
                onError?.Invoke(e.InitializationException.Message, e.InitializationException);
                return;
            }
            new Thread(SendServiceMessages) { IsBackground = true }.Start();
        }

        public void RunCommands<ServiceCommandsType>(ServiceCommandsType commandSet) where ServiceCommandsType : CommandRegistryBase
        {
            commands.RegisterCommands(commandSet, action => Dispatcher.Invoke(action));
        }

        internal ClientServiceType CreateClientService<ClientServiceType>() where ClientServiceType : ClientServiceBase, new()
        {
            return services.Create<ClientServiceType>();
        }

        private void OnWebMessage(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            string json = e.WebMessageAsJson;
            JObject message = JObject.Parse(json);
            if (message["commands"] == null)
            {
                services.Reply(json);
                return;
            }
            // Off the UI thread, so a command that waits for a client-service reply does not block
            // the reply's arrival; the command itself runs through the dispatcher.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                string reply = commands.Call((string)message["commands"], (string)message["method"], message["args"]?.ToString(Formatting.None));
                Post(new JObject { ["id"] = message["id"], ["reply"] = JObject.Parse(reply) }.ToString(Formatting.None));
            });
        }

        private void SendServiceMessages()
        {
            while (!stop.IsCancellationRequested)
            {
                if (services.TryTake(TimeSpan.FromSeconds(1), out string message))
                {
                    Post(message);
                }
            }
        }

        private void Post(string json)
        {
            Dispatcher.BeginInvoke(new Action(() => CoreWebView2?.PostWebMessageAsJson(json)));
        }

        protected override void Dispose(bool disposing)
        {
            stop.Cancel();
            base.Dispose(disposing);
        }
    }
}
