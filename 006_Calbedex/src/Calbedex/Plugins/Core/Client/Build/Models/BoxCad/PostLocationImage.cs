/*
 * Carries an image as raw bytes with its type, file name, a store identifier and string key-value
 * metadata; nothing here checks Data against Type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Calbedex.Plugins.Core.Client.Shared.Models;
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class PostLocationImage
    {
        public List<KeyValueStringString> Metadata { get; set; }

        public byte[] Data { get; set; }

        public Calbedex_ImageTypes Type { get; set; }

        public string FileName { get; set; }

        public string BinaryStoreGuid { get; set; }
    }
}
