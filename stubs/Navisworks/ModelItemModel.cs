// Stand-in member of the host's model items (Autodesk.Navisworks.Api), written for this project:
// the model whose root an item is (null for other items).
using System.Linq;

namespace Autodesk.Navisworks.Api
{
    public partial class ModelItem
    {
        public Model Model => Application.ActiveDocument.Models.FirstOrDefault(m => m.RootItem == this);
    }
}
