using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IPluginState
{
  void SubscribeStateChanged(EventHandler<ph> handler);

  void UnsubscribeStateChanged(EventHandler<ph> handler);

  void SubscribeEnabledChanged(EventHandler<bool> handler);

  void UnsubscribeEnabledChanged(EventHandler<bool> handler);

  bool IsReady();

  ph GetState(nint handle);

  void Reset();
}
