/*
 * Wraps the snapshot a comment location points to: raw bytes in Data, an ImageKind, a file name, a
 * BinaryStoreGuid and a Metadata list of KeyValueStringString entries. The setters keep the
 * caller's array and list objects themselves, and nothing is initialized, so both start null.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models;

public class PostLocationImage
{
  private List<KeyValueStringString> metadata;
  private byte[] data;
  private ImageKind type;
  private string fileName;
  private string binaryStoreGuid;

  public List<KeyValueStringString> Metadata
  {
    get => this.metadata;
    set => this.metadata = value;
  }

  public byte[] Data
  {
    get => this.data;
    set => this.data = value;
  }

  public ImageKind Type
  {
    get => this.type;
    set => this.type = value;
  }

  public string FileName
  {
    get => this.fileName;
    set => this.fileName = value;
  }

  public string BinaryStoreGuid
  {
    get => this.binaryStoreGuid;
    set => this.binaryStoreGuid = value;
  }
}
