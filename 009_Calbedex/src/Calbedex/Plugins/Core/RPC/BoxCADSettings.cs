/*
 * Gathers settings keyed by a ProjectID value: several bool flags and two extension lists, each
 * exposed through a plain get/set over a private field. Nothing checks the values. The flags start
 * false and the lists start null. Lists are stored and returned as the same instances, so entries
 * are not trimmed, lowercased or deduplicated here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADSettings
    {
        private lu projectID;

        private bool hasBoxPage;

        private bool uploadAllHidden;

        private bool boxUploadRequired;

        private bool showUploadLogTextBox;

        private bool showPackages;

        private List<string> allowedDrawingExtension;

        private List<string> allowedModelExtension;

        public lu ProjectID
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
        /// This property exposes the uploadAllHidden field under the name UploadAllHiddden. Callers
        /// and any name-based serialization see that exact spelling.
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
        /// ShowUploadLogTextBox and ShowPackages are marked DataMember(IsRequired = false). When
        /// they are absent from input, they stay false.
        /// </summary>
        [DataMember(IsRequired = false)]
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

        [DataMember(IsRequired = false)]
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
        /// Nothing here fixes whether extensions carry a leading dot or a given letter case.
        /// Whatever strings the sender supplied are returned as they are.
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
