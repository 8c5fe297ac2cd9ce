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

            public Autodesk.Navisworks.Api.Model Model;

            public List<LevelInfo> Levels = new List<LevelInfo>();

            public List<BoxCADFile> Files = new List<BoxCADFile>();
        }
    }
}
