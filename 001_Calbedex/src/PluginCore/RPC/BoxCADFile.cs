/*
 * Describes one file through plain get/set properties over private fields. These cover naming and
 * identity values, a version string, flags, a path, its list of BoxCADProperty entries, and a set
 * of selectable status choices with the chosen status ID. No property checks or transforms its
 * value, and none depends on another. Consistency between fields, such as SelectedStatusID
 * matching a key in SelectableStatusKeyValues, is left to the code that fills the object. Several
 * members carry DataMemberAttribute with IsRequired set to false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{ 
    public class BoxCADFile
    {
        #region Private fields
        private string mName;
        private string mExistingBoxName;
        private string mExternalID;
        /// <summary>
        /// The ID fields are nullable ints, so null is kept apart from zero; each stays null until
        /// set.
        /// </summary>
        private int? mMasterID;
        private int? mAreaFileID;
        private int? mFolderID;
        private string mVersion;
        private bool mModelFile;
        private string mAssetTypeName;
        /// <summary>
        /// Both lists start null and are not created here. The getters return the stored list
        /// itself, so callers adding to it change this object.
        /// </summary>
        private List<BoxCADProperty> mProperties;
        private bool mStatusCodeRequired;
        private List<KeyValueIntString> mSelectableStatusKeyValues;
        private int? mSelectedStatusID;
        private string mPath;
        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// IsRequired = false tells data-contract serialization that this member may be absent from
        /// incoming data; when it is absent, the member keeps its default, which is null here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string ExistingBoxName
        {
            get
            {
                return mExistingBoxName;
            }
            set
            {
                mExistingBoxName = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return mExternalID;
            }
            set
            {
                mExternalID = value;
            }
        }

        public int? MasterID
        {
            get
            {
                return mMasterID;
            }
            set
            {
                mMasterID = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public int? AreaFileID
        {
            get
            {
                return mAreaFileID;
            }
            set
            {
                mAreaFileID = value;
            }
        }

        public int? FolderID
        {
            get
            {
                return mFolderID;
            }
            set
            {
                mFolderID = value;
            }
        }

        public string Version
        {
            get
            {
                return mVersion;
            }
            set
            {
                mVersion = value;
            }
        }

        public bool ModelFile
        {
            get
            {
                return mModelFile;
            }
            set
            {
                mModelFile = value;
            }
        }

        public string AssetTypeName
        {
            get
            {
                return mAssetTypeName;
            }
            set
            {
                mAssetTypeName = value;
            }
        }

        public List<BoxCADProperty> Properties
        {
            get
            {
                return mProperties;
            }
            set
            {
                mProperties = value;
            }
        }

        /// <summary>
        /// Marked optional for serialization like ExistingBoxName; when the member is absent, the
        /// flag stays false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool StatusCodeRequired
        {
            get
            {
                return mStatusCodeRequired;
            }
            set
            {
                mStatusCodeRequired = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues
        {
            get
            {
                return mSelectableStatusKeyValues;
            }
            set
            {
                mSelectableStatusKeyValues = value;
            }
        }


        /// <summary>
        /// Holds only an ID and may stay null; nothing here checks it against the keys in
        /// SelectableStatusKeyValues.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int? SelectedStatusID
        {
            get
            {
                return mSelectedStatusID;
            }
            set
            {
                mSelectedStatusID = value;
            }
        }

        /// <summary>
        /// Path is stored as given, with no normalisation or existence check.
        /// </summary>
        public string Path
        {
            get
            {
                return mPath;
            }
            set
            {
                mPath = value;
            }
        }


        #endregion
        
    }
}
