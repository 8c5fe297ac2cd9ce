using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IDatedItem : IStatusProvider
{
    string GetLabel();
    DateTime? GetUpdatedDate();
    KeyValueStringString GetPair();
}
