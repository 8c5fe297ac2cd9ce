/*
 * Holds one image to post for a location: its raw bytes, image type, file name, a binary store key
 * kept as a string, and a list of string metadata pairs, each reached through a plain get/set
 * property with no checks.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class PostLocationImage
    {
        private List<KeyValueStringString> _metadata;
        private byte[] _data;
        private HttpImageTypeEnum _type;
        private string _fileName;
        private string _binaryStoreGuid;


        /// <summary>
        /// UsedImplicitly tells the JetBrains analyzers that these properties are used without
        /// direct references, so they are not reported as unused.
        /// </summary>
        [UsedImplicitly]
        public List<KeyValueStringString> Metadata
        {
            get
            {
                return _metadata;
            }

            set
            {
                _metadata = value;
            }
        }

        /// <summary>
        /// The setter keeps the array reference it is given, so later changes the caller makes to
        /// that array show up through this property too.
        /// </summary>
        [UsedImplicitly]
        public byte[] Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
            }
        }

        [UsedImplicitly]
        public HttpImageTypeEnum Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [UsedImplicitly]
        public string FileName
        {
            get
            {
                return _fileName;
            }

            set
            {
                _fileName = value;
            }
        }

        [UsedImplicitly]
        public string BinaryStoreGuid
        {
            get
            {
                return _binaryStoreGuid;
            }

            set
            {
                _binaryStoreGuid = value;
            }
        }
    }
}
