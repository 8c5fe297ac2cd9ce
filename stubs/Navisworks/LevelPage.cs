// Stand-in for the host API, written for this project: what the Box/CAD level page reads (an item's
// ancestors, a category's property by name, the item's source file name property).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Navisworks.Api
{
    public partial class ModelItem
    {
        public IEnumerable<ModelItem> Ancestors
        {
            get { for (ModelItem p = Parent; p != null; p = p.Parent) yield return p; }
        }
    }

    public class DataPropertyCollection : List<DataProperty>
    {
        public DataProperty FindPropertyByName(string name) => this.FirstOrDefault(p => p.Name == name);
    }

    public static partial class DataPropertyNames { public const string ItemSourceFileName = "SourceFileName"; }
}
