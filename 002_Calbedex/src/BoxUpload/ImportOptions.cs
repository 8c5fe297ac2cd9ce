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

        /// <summary>
        /// One selected model; GeometryId 0 means a new file, another value the file it updates.
        /// </summary>
        public sealed class SelectionItem
        {
            public string DisplayName;

            public int GeometryId;

            public List<BoxCADFile> Files = new List<BoxCADFile>();
        }
    }
}
