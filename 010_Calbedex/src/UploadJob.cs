/*
 * Describes a single upload. Identity comes from a storage item or a property record, then a
 * CopyFrom overload fills the target folder or path, the flags, the actions and the product set.
 * The flags live in private fields behind get and set method pairs. HasQaAccess and HasFmAccess
 * read Children as a product list, which CopyFrom fills with a default only when it is null.
 */
using System.Collections.Generic;
using System.Linq;

public sealed class UploadJob : StorageItem
{
    private bool _hidden;
    private string _reference;
    private bool _shared;
    private bool _locked;
    private string _label;
    private bool _overwrite;

    public UploadJob(StorageItem item)
    {
        Id = item.Id;
        Name = item.Name;
        Children = item.Children;
        Size = item.Size;
        Path = item.Path;
        // A job built from a storage item starts with the upload action only.
        Actions = new List<ChildItem>
        {
            ChildItem.Upload
        };
    }

    public UploadJob(IPropertyRecord record)
    {
        Name = record.Name;
        // Size takes the record's parent id and Id takes its source id, each the default value
        // when absent. This constructor sets neither Actions nor Children.
        Size = record.GetParentId().GetValueOrDefault();
        Id = record.GetSourceId().GetValueOrDefault();
    }

    public EntityId? FolderId { get; set; }
    public string TargetName { get; set; }
    public List<ChildItem> Actions { get; set; }

    public bool GetHidden()
    {
        return _hidden;
    }

    public void SetHidden(bool hidden)
    {
        _hidden = hidden;
    }

    public string GetReference()
    {
        return _reference;
    }

    public void SetReference(string reference)
    {
        _reference = reference;
    }

    public bool GetShared()
    {
        return _shared;
    }

    public void SetShared(bool shared)
    {
        _shared = shared;
    }

    public bool GetLocked()
    {
        return _locked;
    }

    public void SetLocked(bool locked)
    {
        _locked = locked;
    }

    public string GetLabel()
    {
        return _label;
    }

    public void SetLabel(string label)
    {
        _label = label;
    }

    public bool GetOverwrite()
    {
        return _overwrite;
    }

    public void SetOverwrite(bool overwrite)
    {
        _overwrite = overwrite;
    }

    public override string ToString()
    {
        // Formats the resolved template with five values: Id, FolderId, TargetName, Name and
        // label.
        return string.Format(StringResolver.ResolveString(194147290), Id, FolderId, TargetName, Name, GetLabel());
    }

    public void CopyFrom(IPropertyRecord record)
    {
        FolderId = record.GetId();
        TargetName = string.Empty;
        SetReference(record.GetLabel());
        SetShared(record.IsVisible());
        SetHidden(record.IsEnabled());
        // Keeps existing actions in order and appends the record's children not already present.
        // For example, [Upload] merged with [Upload, X] gives [Upload, X].
        Actions = Actions == null
            ? record.GetChildren()
            : Actions.Concat(record.GetChildren().Except(Actions)).ToList();
        // The QA product is only a default; a product set that is already present is kept.
        Children = Children ?? new List<ProductType>
        {
            ProductType.CalbedexQa
        };
        SetOverwrite(record.IsReadOnly());
        SetLocked(record.IsLocked());
    }

    public void CopyFrom(CloudInfo info)
    {
        // A cloud target has no folder id and is named by the cloud path. Actions reset to upload
        // only, and overwrite is always off.
        FolderId = null;
        TargetName = info.GetPath();
        SetReference(info.GetLabel());
        SetShared(info.IsReadOnly());
        SetHidden(info.IsPublic());
        Actions = new List<ChildItem>
        {
            ChildItem.Upload
        };
        Children = Children ?? new List<ProductType>
        {
            ProductType.CalbedexFm
        };
        SetOverwrite(false);
    }

    public bool HasQaAccess()
    {
        // Either the FreeBim or the QA product grants QA access.
        var flag = Children.Contains(ProductType.CalbedexFreeBim) ||
            Children.Contains(ProductType.CalbedexQa);
        return flag;
    }

    public bool HasFmAccess()
    {
        return Children.Contains(ProductType.CalbedexFm);
    }

    public void ApplyActions(List<ChildItem> containerOptions, bool autoSyncDesign)
    {
        // Stores the caller's list itself rather than a copy, and autoSyncDesign sets the shared
        // flag.
        Actions = containerOptions;
        SetShared(autoSyncDesign);
    }
}
