using System;
using System.Collections.Generic;
using System.IO;

public interface IPluginBinder
{
    /// <summary>
    /// Unbind should detach everything Bind attached, so views can be swapped without leftover
    /// handlers.
    /// </summary>
    void Bind(IPluginView view);
    void Unbind();
}
