/*
 * Declares internal contracts with no implementations here: merging nodes, reading configuration
 * by key, filling and reading binary buffers, merging and writing streams, converting and
 * comparing property sets, reading point cloud data, batching items into buckets, showing and
 * locating box comments, and validating geometry batches. IStreamMerger reports through an
 * IRangeNotifier passed in by the caller, and IPropertyConverter hands FluentValidation results
 * back through an out parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation.Results;

internal interface INode
{
    string GetName();

    INode Merge(INode other);

    bool IsValid();
}

internal interface IPropertyMapper
{
    ExportOutcome Export(PropertyKey key, List<ExportContext> contexts);
}

internal interface IPluginConfig
{
    string GetString(PluginConfigKey key);

    bool GetBool(PluginConfigKey key);

    int GetInt(PluginConfigKey key);

    double GetDouble(PluginConfigKey key);

    IReadOnlyList<CadProgramInfo> GetProgramInfos(CadProgram program);
}

internal interface IBinaryBuffer
{
    void Read(Stream stream);

    void Reset();

    void Flush();

    byte ReadByte(int offset);

    uint ReadUInt(int offset, uint mask, uint shift);

    uint GetPosition();
}

internal interface IStreamMerger
{
    void MergeStreams(Stream source, Stream target, long start, long length, IRangeNotifier notifier);
}

internal interface ICommitHandler<TItem, TState>
{
    void Commit(TItem item);

    bool CanCommit(TItem item);

    TState Initialize();
}

internal interface IStreamSink
{
    void Write(Stream stream);
}

internal interface IPropertyConverter
{
    /// <summary>
    /// Overloaded with a List&lt;BoxPropertyInfo&gt; version; the compiler picks one from the
    /// argument's static type, so passing null needs a cast.
    /// </summary>
    List<KeyValueRpc_IdString> ToIdStrings(Dictionary<string, string> values);

    /// <summary>
    /// As an out parameter, results must be assigned on every return path, including when
    /// validation passes.
    /// </summary>
    bool Validate(List<PluginWeb_PropertyChanges> changes, out List<ValidationResult> results);

    Dictionary<string, string> ToDictionary(List<KeyValueRpc_IdString> values);

    List<PropertyValueForFile> ToPropertyValues(List<PluginWeb_PropertyChanges> changes);

    bool AreEqual(Dictionary<string, string> first, Dictionary<string, string> second);

    List<EntityId> GetChangedIds(Dictionary<string, string> original, Dictionary<string, string> current);

    List<KeyValueRpc_IdString> ToIdStrings(List<BoxPropertyInfo> properties);

    List<EntityId> GetDifferingIds(Dictionary<string, string> original, Dictionary<string, string> current);
}

internal interface IPointCloudReader
{
    HeaderInfo GetHeader();

    bool IsEmpty();

    bool IsClosed();

    double GetDefaultScale();

    double GetValueAt(uint index);

    BoundingBox GetEntry(uint index);

    char GetCharAt(uint index);

    uint IndexOf(char value);

    double GetRange(uint first, uint second);

    double GetScale(uint index);

    List<List<Point2>> GetGroups(uint index);

    /// <summary>
    /// Both TryParse overloads must assign error before returning, even on success.
    /// </summary>
    bool TryParse(ValidationRule rule, bool strict, out string error);

    bool TryParse(string text, out string error);

    void FillBuffer(uint index, int[] buffer);

    uint GetCount(uint index);

    void Clear();
}

internal interface IRangeNotifier
{
    void SetRange(long start, long end);
}

/// <summary>
/// Put takes a key with a Bucket&lt;TItem&gt;, while AddRange takes bare items, so items enter in
/// two shapes.
/// </summary>
internal interface IBatchStore<TKey, TItem>
{
    TKey Take();

    void Put(TKey key, Bucket<TItem> bucket);

    void AddRange(ICollection<TItem> items);

    void Remove(TKey key);
}

/// <summary>
/// Implementations need Equals(IStringNode); overriding object.Equals and GetHashCode to agree with
/// it keeps dictionary and set lookups consistent.
/// </summary>
internal interface IStringNode : IEquatable<IStringNode>
{
    string GetKey();

    IReadOnlyList<string> GetPath();

    IStringNode GetParent();

    IStringNode GetRoot();

    bool IsLeaf();
}

internal interface IBoxCommentView
{
    void BoxCommentShow(EntityId id);

    void BoxCommentAdd();
}

internal interface IEnumeratorProvider<T> : EnumerableBase
{
    IValueHolder<T> GetEnumerator();
}

internal interface IBoxCommentLocator
{
    void SelectFile(string fileId);

    void SelectModel(BoxCommentLocationModel model);

    BoxCommentLocationModel GetModel();

    string GetScreenShot();

    bool CanCreate();
}


internal interface IStateMachine
{
    void Reset(GeometryBatch batch);

    bool Validate(GeometryBatch batch, ValidationContext context);
}

/// <summary>
/// Returns object, so callers cast the result; any method with exactly this parameter list can be
/// bound to it.
/// </summary>
internal delegate object ScriptInvokeDelegate(Payload payload, object[] arguments, float[] values);
