/*
 * Holds a list of integer version numbers, which is null until assigned; no parsing happens in
 * this class.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
  public class VersionParser
  {
    private List<int> versionNumbers;

    public List<int> VersionNumbers
    {
      get => this.versionNumbers;
      set => this.versionNumbers = value;
    }
  }
}
