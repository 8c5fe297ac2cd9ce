// Stand-in for the host's model items (Autodesk.Navisworks.Api), written for this project: a tree of
// plain in-memory items with a guid, a hidden flag and property categories. Partial so that other
// stand-in files can add members.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Navisworks.Api
{
    public partial class ModelItem
    {
        public Guid InstanceGuid { get; set; }
        public string DisplayName { get; set; }
        public string ClassDisplayName { get; set; }
        public string ClassName { get; set; }
        public ModelItem Parent { get; set; }
        public List<ModelItem> Children { get; } = new List<ModelItem>();
        public bool IsHidden { get; set; }
        public bool IsDisposed { get; set; }
        /// <summary>Properties the model file gave; the Item category's guid and hidden flag come from the fields above.</summary>
        public PropertyCategoryCollection PropertyCategories => new PropertyCategoryCollection(this);
        public List<PropertyCategory> FileCategories { get; } = new List<PropertyCategory>();

        public IEnumerable<ModelItem> DescendantsAndSelf => new[] { this }.Concat(Children.SelectMany(c => c.DescendantsAndSelf));

        public ModelItem FindFirstObjectAncestor()
        {
            for (ModelItem p = Parent; p != null; p = p.Parent)
                if (p.InstanceGuid != Guid.Empty) return p;
            return null;
        }

        public ModelItem AddChild(ModelItem child) { child.Parent = this; Children.Add(child); return child; }
    }

    public partial class ModelItemCollection : List<ModelItem>
    {
        public ModelItemCollection() { }
        public ModelItemCollection(IEnumerable<ModelItem> items) : base(items) { }
        public new void AddRange(IEnumerable<ModelItem> items) => base.AddRange(items);
        public void CopyFrom(IEnumerable<ModelItem> items) { var copy = items.ToList(); Clear(); base.AddRange(copy); }
        public void SelectAll() { Clear(); base.AddRange(Application.ActiveDocument.Models.RootItems); }

        /// <summary>Turns the collection into every item of the document that is not in it or under one of its items.</summary>
        public void Invert(Document doc)
        {
            var inside = new HashSet<ModelItem>(this.SelectMany(i => i.DescendantsAndSelf));
            var rest = doc.Models.RootItems.SelectMany(r => r.DescendantsAndSelf).Where(i => !inside.Contains(i)).ToList();
            Clear(); base.AddRange(rest);
        }
    }

    public static partial class PropertyCategoryNames { public const string Item = "Item"; }
    public static partial class DataPropertyNames { public const string ItemGuid = "Guid"; public const string ItemHidden = "Hidden"; }

    public partial class PropertyCategory
    {
        public string Name { get; set; }
        public DataPropertyCollection Properties { get; } = new DataPropertyCollection();
    }

    public partial class DataProperty
    {
        public string Name { get; set; }
        public VariantData Value { get; set; }
    }

    public partial class VariantData
    {
        private readonly object value;
        public VariantData(object value) { this.value = value; }
        public static VariantData FromBoolean(bool v) => new VariantData(v);
        public string ToDisplayString() => value is bool b ? (b ? "Yes" : "No") : Convert.ToString(value);
        public override bool Equals(object o) => o is VariantData v && Equals(value, v.value);
        public override int GetHashCode() => value?.GetHashCode() ?? 0;
    }

    public class PropertyCategoryCollection : IEnumerable<PropertyCategory>
    {
        public IEnumerator<PropertyCategory> GetEnumerator() => item.FileCategories.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        private readonly ModelItem item;
        public PropertyCategoryCollection(ModelItem item) { this.item = item; }

        public PropertyCategory FindCategoryByName(string name) => this.FirstOrDefault(c => c.Name == name);

        public DataProperty FindPropertyByName(string categoryName, string propertyName)
        {
            if (categoryName == PropertyCategoryNames.Item)
            {
                if (propertyName == DataPropertyNames.ItemGuid && item.InstanceGuid != Guid.Empty) return new DataProperty { Name = propertyName, Value = new VariantData(item.InstanceGuid.ToString()) };
                if (propertyName == DataPropertyNames.ItemHidden) return new DataProperty { Name = propertyName, Value = VariantData.FromBoolean(item.IsHidden) };
            }
            return item.FileCategories.Where(c => c.Name == categoryName).SelectMany(c => c.Properties).FirstOrDefault(p => p.Name == propertyName);
        }
    }
}
