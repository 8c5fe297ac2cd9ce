using System;
using System.Collections.Generic;
using System.ComponentModel;

public interface IFileEntry
{
    EntityId GetId();

    void SetId(EntityId id);

    string Name { get; set; }

    string GetDescription();

    void SetDescription(string description);

    bool IsHidden();

    void SetHidden(bool value);

    bool IsFavorite();

    void SetFavorite(bool value);

    bool IsDeleted();

    void SetDeleted(bool value);

    /// <summary>
    /// A null parent id marks an entry with no parent folder.
    /// </summary>
    long? GetParentId();

    void SetParentId(long? parentId);

    List<ModuleKind> GetTags();

    void SetTags(List<ModuleKind> tags);

    /// <summary>
    /// Size is nullable so an unknown size can be told apart from zero.
    /// </summary>
    long? GetSize();

    void SetSize(long? size);

    bool IsArchived();

    void SetArchived(bool value);
}
