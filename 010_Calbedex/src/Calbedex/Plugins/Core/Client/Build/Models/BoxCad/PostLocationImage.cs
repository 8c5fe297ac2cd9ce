using System.Collections.Generic;

using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
///     Contains information on an image to upload.
/// </summary>
public class PostLocationImage
{
    /// <summary>
    ///     <see cref="KeyValueStringString" /> metadata to attach to the image.
    /// </summary>
    public List<KeyValueStringString> Metadata { get; set; }

    /// <summary>
    ///     Binary data as content of the image.
    /// </summary>
    public byte[] Data { get; set; }

    /// <summary>
    ///     The <see cref="BoxMimeType" /> identifying what <see cref="Data" /> attached to this image contains.
    /// </summary>
    public BoxMimeType Type { get; set; }

    /// <summary>
    ///     The filename of the image
    /// </summary>
    public string FileName { get; set; }

    /// <summary>
    ///     The BinaryStoreGuid of the image
    /// </summary>
    public string BinaryStoreGuid { get; set; }
}
