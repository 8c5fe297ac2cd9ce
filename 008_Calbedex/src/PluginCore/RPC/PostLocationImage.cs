/*
 * Carries one location image for the RPC layer: its bytes, metadata pairs, image type, file name
 * and an optional binary store reference. Each property only gets or sets its private field, so
 * nothing is checked or copied.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class PostLocationImage
    {
        private List<KeyValueShared> _Metadata;
        private byte[] _Data;
        private LocationImageTypeEnum _Type;
        private string _FileName;
        private string _BinaryStoreGuid;

        public List<KeyValueShared> Metadata
        {
            get
            {
                return this._Metadata;
            }
            set
            {
                this._Metadata = value;
            }
        }

        /// <summary>
        /// The getter hands back the stored array itself, so edits through it change this object's
        /// data.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this._Data;
            }
            set
            {
                this._Data = value;
            }
        }

        public LocationImageTypeEnum Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                this._FileName = value;
            }
        }

        /// <summary>
        /// Marked not required, so it may be absent and then stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid
        {
            get
            {
                return this._BinaryStoreGuid;
            }
            set
            {
                this._BinaryStoreGuid = value;
            }
        }
    }
}
