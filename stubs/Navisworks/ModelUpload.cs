// Stand-in members of the host's models (Autodesk.Navisworks.Api) that the upload steps read,
// written for this project: a model's guid, source file and root item, and the document's root items.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Navisworks.Api
{
    public partial class Model
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string SourceFileName { get; set; }
        public ModelItem RootItem { get; set; } = new ModelItem();
    }

    public partial class DocumentModels
    {
        public IEnumerable<ModelItem> RootItems => this.Select(m => m.RootItem);
    }
}
