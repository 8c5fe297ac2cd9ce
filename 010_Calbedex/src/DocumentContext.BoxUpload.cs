using System.Collections.Generic;
using Calbedex.Plugins.Core.RPC;
using BoxUpload;

/// <summary>
/// What the Box/CAD wizard's pages (002 BoxUpload and their 006 App copies) keep in the wizard options besides the
/// members of DocumentContext.cs.
/// </summary>
public sealed partial class DocumentContext
{
    public string ServerAddress;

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
    public string SiteName;

    public long AccountId;

    public int BuildingId;

    public string ModelCode;

    public string RevisionGuid;

    public bool RoomsRequired;

    public bool RoomsEnabled;

    public bool SiteFromSettings;

    private LevelMappingClient client;

    public LevelMappingClient GetClient()
    {
        return client ?? (client = new LevelMappingClient());
    }

    /// <summary>
    /// GeometryId 0 means a new file, another value the file it updates.
    /// </summary>
    public sealed partial class ModelEntry
    {
        public int GeometryId;

        public bool UploadRooms;

        public string Suffix;

        public string ModelCode;

        public List<LevelInfo> Levels = new List<LevelInfo>();

        public List<BoxCADFile> Files = new List<BoxCADFile>();
    }
}
