/*
 * Carries per-project settings for Box CAD uploading as a plain property bag. Each property reads
 * and writes its own private field with no checks, so any value passes straight through, including
 * null lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC {
    public class BoxCADSettings {
        private CalbedexProjectID projectID;
        private bool hasBoxPage;
        private bool uploadAllHidden;
        private bool boxUploadRequired;
        private bool showUploadLogTextBox;
        private bool showPackages;
        /// <summary>
        /// Both extension lists start null and are never created here, so a reader must handle null
        /// as well as empty. The setters keep the caller's list reference rather than a copy.
        /// </summary>
        private List<String> allowedDrawingExtension;
        private List<String> allowedModelExtension;

        public CalbedexProjectID ProjectID {
            get { return this.projectID; }
            set { this.projectID = value; }
        }
        public Boolean HasBoxPage {
            get { return this.hasBoxPage; }
            set { this.hasBoxPage = value; }
        }
        public Boolean UploadAllHiddden {
            get { return this.uploadAllHidden; }
            set { this.uploadAllHidden = value; }
        }
        public Boolean BoxUploadRequired {
            get { return this.boxUploadRequired; }
            set { this.boxUploadRequired = value; }
        }
        /// <summary>
        /// Marked not required, so a payload without this member leaves it at false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Boolean ShowUploadLogTextBox {
            get { return this.showUploadLogTextBox; }
            set { this.showUploadLogTextBox = value; }
        }
        [DataMember(IsRequired = false)]
        public Boolean ShowPackages {
            get { return this.showPackages; }
            set { this.showPackages = value; }
        }
        public List<String> AllowedDrawingExtension {
            get { return this.allowedDrawingExtension; }
            set { this.allowedDrawingExtension = value; }
        }
        public List<String> AllowedModelExtension {
            get { return this.allowedModelExtension; }
            set { this.allowedModelExtension = value; }
        }

    }
}
