/*
 * Carries one image as a plain settable holder: its raw bytes, a type value, a file name, a
 * string-keyed metadata list and a binary store identifier.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class PostLocationImage
    {
        private List<KeyValueStringString> metadata;
        /// <summary>
        /// The array is stored by reference, so later changes to the caller's array also change
        /// what Data returns.
        /// </summary>
        private byte[] data;
        private PostLocationImageType type;
        private string fileName;
        private string binaryStoreGuid;

        public List<KeyValueStringString> Metadata
        {
            get { return metadata; }
            set { metadata = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public PostLocationImageType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string BinaryStoreGuid
        {
            get { return binaryStoreGuid; }
            set { binaryStoreGuid = value; }
        }
    }
}
