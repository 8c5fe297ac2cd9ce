/*
 * Holds the CAD upload settings for one project: a project identifier, a set of flags and two
 * lists of allowed file extensions. Each value sits behind a plain get/set property over a private
 * field. There is no validation and no default beyond the language's zero values.
 */
using System.Collections.Generic;


namespace PluginCore.RPC
{
    public class BoxCADSettings
    {
        private int projectID;
        private bool hasBoxPage;
        private bool uploadAllHidden;
        private bool boxUploadRequired;
        private bool showUploadLogTextBox;
        private bool showPackages;


        /// <summary>
        /// Both extension lists start as null, because nothing here creates them, so readers must
        /// handle null as well as an empty list.
        /// </summary>
        private List<string> allowedDrawingExtension;
        private List<string> allowedModelExtension;


        public int ProjectID
        {
            get
            {
                return projectID;
            }

            set
            {
                projectID = value;
            }
        }

        public bool HasBoxPage
        {
            get
            {
                return hasBoxPage;
            }

            set
            {
                hasBoxPage = value;
            }
        }

        /// <summary>
        /// The property is spelled with three d's while its field has two. Renaming the property
        /// changes the member name any name-based serializer reads and writes.
        /// </summary>
        public bool UploadAllHiddden
        {
            get
            {
                return uploadAllHidden;
            }

            set
            {
                uploadAllHidden = value;
            }
        }

        public bool BoxUploadRequired
        {
            get
            {
                return boxUploadRequired;
            }

            set
            {
                boxUploadRequired = value;
            }
        }

        /// <summary>
        /// IsRequired = false marks this member as optional for data-contract deserialization, so
        /// input without it leaves the flag false.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox
        {
            get
            {
                return showUploadLogTextBox;
            }

            set
            {
                showUploadLogTextBox = value;
            }
        }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool ShowPackages
        {
            get
            {
                return showPackages;
            }

            set
            {
                showPackages = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, not a copy. Adding to or removing from the
        /// returned list changes this object's settings directly.
        /// </summary>
        public List<string> AllowedDrawingExtension
        {
            get
            {
                return allowedDrawingExtension;
            }

            set
            {
                allowedDrawingExtension = value;
            }
        }

        public List<string> AllowedModelExtension
        {
            get
            {
                return allowedModelExtension;
            }

            set
            {
                allowedModelExtension = value;
            }
        }


    }
}
