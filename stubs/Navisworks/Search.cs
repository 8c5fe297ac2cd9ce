// Stand-in for the host's search (Autodesk.Navisworks.Api.Search), written for this project: finds the
// items under the selection whose property exists (and equals a value, when one is given).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Navisworks.Api
{
    public enum SearchLocations { Self, DescendantsAndSelf, Descendants }

    public partial class SearchCondition
    {
        private string category, property; private VariantData value;
        public static SearchCondition HasPropertyByName(string category, string property) => new SearchCondition { category = category, property = property };
        public SearchCondition EqualValue(VariantData v) => new SearchCondition { category = category, property = property, value = v, byDisplayName = byDisplayName };
        internal bool Matches(ModelItem item)
        {
            if (property == null) return item.PropertyCategories.Any(c => c.Name == category);
            var p = byDisplayName ? FindByDisplayName(item) : item.PropertyCategories.FindPropertyByName(category, property);
            return p != null && (value == null || value.Equals(p.Value));
        }
    }

    public class SearchConditionCollection : List<SearchCondition>
    {
        public void AddGroup(IEnumerable<SearchCondition> group) => AddRange(group);
    }

    public partial class Search
    {
        public SearchConditionCollection SearchConditions { get; } = new SearchConditionCollection();
        public ModelItemCollection Selection { get; } = new ModelItemCollection();
        public SearchLocations Locations { get; set; }
        public bool PruneBelowMatch { get; set; } = true;

        /// <summary>
        /// ignoreHidden is ignored here, so hidden items match too; the host leaves them out when
        /// it is true.
        /// </summary>
        public ModelItemCollection FindAll(Document doc, bool ignoreHidden)
        {
            var found = new ModelItemCollection();
            foreach (var root in Selection)
                if (Locations == SearchLocations.Descendants) foreach (var c in root.Children) Walk(c, found);
                else Walk(root, found);
            return found;
        }

        private void Walk(ModelItem item, ModelItemCollection found)
        {
            bool match = SearchConditions.All(c => c.Matches(item));
            if (match && !found.Contains(item)) found.Add(item);
            if (Locations != SearchLocations.Self && !(match && PruneBelowMatch))
                foreach (var c in item.Children) Walk(c, found);
        }
    }
}
