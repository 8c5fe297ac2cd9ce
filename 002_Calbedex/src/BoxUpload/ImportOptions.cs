using System.Collections.Generic;
using Calbedex.Plugins.Core.RPC;

namespace BoxUpload
{
    /// <summary>
    /// The choices the upload wizard's pages share: the selected models and whether the upload was confirmed.
    /// </summary>
    public sealed class ImportOptions
    {
        public List<SelectionItem> Selections = new List<SelectionItem>();

        public bool Confirmed;

        public string ServerAddress;

        public string AccessToken;

        /// <summary>
        /// The project's Box/CAD settings: project id, whether it has a Box page, allowed extensions.
        /// </summary>
        public BoxCADSettings Project;

        public int ProjectID;

        public bool Merge;

        public int BuildingBaseId;

        /// <summary>
        /// A validation error that is the one known message does not stop the upload.
        /// </summary>
        public bool AllowOverride;

        public bool AddLevels;

        // Site, building and model chosen on the building page (UploadPage2); values of the last checked model.
        public long SiteId;

        public string SiteName;

        public long AccountId;

        public int BuildingId;

        public string ModelCode;

        public string RevisionGuid;

        public bool RoomsRequired;

        public bool RoomsEnabled;

        public bool SiteFromSettings;

        /// <summary>
        /// The site server connection, as DocumentContext.CreateDocumentInfo opens it (the 006 wizard's one options class gives both).
        /// </summary>
        public SiteSource CreateApi()
        {
            return new SiteSource(AccessToken, null, 0);
        }

        public Autodesk.Navisworks.Api.Document GetDocument()
        {
            return Autodesk.Navisworks.Api.Application.ActiveDocument;
        }

        private LevelMappingClient client;

        public LevelMappingClient GetClient()
        {
            return client ?? (client = new LevelMappingClient());
        }

        /// <summary>
        /// One selected model; GeometryId 0 means a new file, another value the file it updates.
        /// </summary>
        public sealed class SelectionItem
        {
            public string DisplayName;

            public int GeometryId;

            public string FileName;

            public string SourceFileName;

            public bool UploadRooms;

            public string Suffix;

            public string ModelCode;

            public Autodesk.Navisworks.Api.Model Model;

            public List<LevelInfo> Levels = new List<LevelInfo>();

            public List<BoxCADFile> Files = new List<BoxCADFile>();
        }
    }
}
