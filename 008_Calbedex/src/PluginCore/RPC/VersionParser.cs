/*
 * Stores a list of integers in VersionNumbers, null until set; no parsing logic lives here.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class VersionParser
    {
        private List<int> _VersionNumbers;
        public List<int> VersionNumbers { get { return _VersionNumbers; } set { _VersionNumbers = value; } }
    }
}
