// Stand-in for the Navisworks host's document model (Autodesk.Navisworks.Api): plain in-memory
// objects filled by the stand-in host from its model file.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Navisworks.Api
{
    public partial class Document
    {
        public DocumentModels Models { get; } = new DocumentModels();
    }

    public partial class DocumentModels : Collection<Model>
    {
    }

    public partial class Model
    {
        public string FileName { get; set; }
    }
}
