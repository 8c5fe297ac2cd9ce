using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

public sealed class ItemSet : BoxStatusData
{
    private bool isDirty;

    private List<IFieldDefinition> items;

    private List<BoxFileInfo> records;

    public bool GetIsDirty() {
        return isDirty;
    }

    public void SetIsDirty(bool value) {
        isDirty = value;
    }

    public List<IFieldDefinition> GetItems() {
        return items;
    }

    public void SetItems(List<IFieldDefinition> value) {
        items = value;
    }

    public List<BoxFileInfo> GetRecords() {
        return records;
    }

    public void SetRecords(List<BoxFileInfo> value) {
        records = value;
    }

    public List<IFieldDefinition> GetItemSnapshot() {
        return GetItems();
    }

    public int GetPriorityFor(EntityId id) {
        IdFilter filter = new IdFilter();
        filter.key = id;
        // Returns -1 when no item matches the id; a match that is not an ItemRecord throws
        // InvalidCastException instead.
        return ((ItemRecord)GetItems().FirstOrDefault(filter.MatchesId))?.GetPriority() ?? -1;
    }

    public bool HasChanges() {
        return GetIsDirty();
    }

    public List<IPropertySelection> GetRecordList() {
        return GetRecords().Cast<IPropertySelection>().ToList();
    }

    private sealed class IdFilter
    {
        public EntityId key;

        internal bool MatchesId(IFieldDefinition field)
        {
            // Both sides are compared as long values.
            return (long)field.GetContext() == (long)key;
        }
    }
}

