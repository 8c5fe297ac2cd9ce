/*
 * Name and GUID of one clash test, as listed by IClashCommand.GetClashTests.
 */
using System;

namespace PluginCore.RPC.Models
{
    public class ClashTests
    {
        public string name;
        public Guid GUID;
    }
}
