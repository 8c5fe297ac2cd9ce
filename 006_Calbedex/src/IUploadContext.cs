using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IUploadContext
{
  void SubscribeProgress(EventHandler<System.EventArgs> handler);

  void UnsubscribeProgress(EventHandler<System.EventArgs> handler);

  string GetName();

  Session2 GetOptions();

  string GetEndpoint();

  string GetToken();

  List<System.Collections.Generic.KeyValuePair<string, IPluginEntry>> GetEntries(out bool complete);

  void SetVersion(long version);

  void SetVersion(string version);
}
