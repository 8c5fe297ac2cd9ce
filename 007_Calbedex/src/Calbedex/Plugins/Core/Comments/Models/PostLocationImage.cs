/*
 * Holds the image bytes for a comment location, with its kind, file name, binary store GUID and
 * string key-value metadata.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
  public class PostLocationImage
  {
    public List<KeyValueStringString> Metadata { get; set; }
    public byte[] Data { get; set; }
    public ImageKind Type { get; set; }
    public string FileName { get; set; }
    public string BinaryStoreGuid { get; set; }
  }
}
