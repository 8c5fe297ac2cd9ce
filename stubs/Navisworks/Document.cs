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
        public event System.EventHandler<System.EventArgs> CollectionChanged;
        protected override void InsertItem(int index, Model item) { base.InsertItem(index, item); CollectionChanged?.Invoke(this, System.EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); CollectionChanged?.Invoke(this, System.EventArgs.Empty); }
    }

    public partial class Model
    {
        public string FileName { get; set; }
    }
}
