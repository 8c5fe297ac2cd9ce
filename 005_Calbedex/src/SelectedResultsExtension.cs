/*
 * Defines the Interval class, which projects an edge onto an axis as a [Start, End] range and
 * checks whether a set of such ranges covers the axis from 0 to 1. Also defines several plain data
 * holders: DocumentMetadata, NodeState and ProjectMessage. Result<T0, T1> carries either a value
 * or an error, and its Bind methods chain steps so that the first failure passes through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class Interval
{
    public double Start;

    public double End;

    public ConnectivityGraph.Edge Anchor;

    /// <summary>
    /// Projects both anchor endpoints onto the axis line, scaled so the axis's first vertex maps to
    /// 0 and its second maps to 1. For example, with an axis from (0,0,0) to (2,0,0), a point at
    /// (1,0,0) gives 1·2/4 = 0.5. The swap guarantees Start &lt;= End whichever way the anchor
    /// points.
    /// </summary>
    public Interval(ConnectivityGraph.Edge anchor, ConnectivityGraph.Edge axis, AnimationClip clip)
    {
        Anchor = anchor;
        Vector32 origin = clip.GetPosition(axis.FirstVertex());
        Vector32 direction = clip.GetPosition(axis.SecondVertex()) - origin;
        Start = (clip.GetPosition(anchor.FirstVertex()) - origin).Dot(direction) / direction.LengthSquared();
        End = (clip.GetPosition(anchor.SecondVertex()) - origin).Dot(direction) / direction.LengthSquared();
        if (End <= Start)
        {
            double swap = Start;
            Start = End;
            End = swap;
        }
    }

    /// <summary>
    /// Equality and hashing use only Anchor, so a HashSet keeps at most one interval per edge,
    /// whatever the projected values are.
    /// </summary>
    public override bool Equals(object obj)
    {
        Interval other = obj as Interval;
        return other?.Anchor.Equals(Anchor) ?? false;
    }

    public override int GetHashCode()
    {
        return Anchor.GetHashCode();
    }

    /// <summary>
    /// Sorts by Start, fails unless the first interval begins at or before 0, then extends across
    /// overlapping intervals, returning true once the covered run reaches 1. For example, [0,0.4]
    /// and [0.3,1.2] merge to End 1.2, which gives true, while [0,0.4] and [0.5,1] leave a gap,
    /// which gives false. Merging writes End back into the set's Interval objects. An empty set
    /// makes First() throw.
    /// </summary>
    public static bool CoversFullRange(HashSet<Interval> intervals)
    {
        // The start selector is created once and kept in a static field, so later calls reuse it.
        Func<Interval, double> byStart = SelectorCache.StartSelector;
        if (byStart == null)
        {
            byStart = interval => interval.Start;
            SelectorCache.StartSelector = byStart;
        }
        List<Interval> sorted = intervals.OrderBy(byStart).ToList();
        Interval current = sorted.First();
        if (0.0 < current.Start)
        {
            return false;
        }
        foreach (Interval next in sorted.Skip(1))
        {
            if (current.End < next.Start)
            {
                if (1.0 <= current.End)
                {
                    return true;
                }
                if (0.0 < next.Start)
                {
                    return false;
                }
                current = next;
                continue;
            }
            current.End = Math.Max(current.End, next.End);
        }
        return 1.0 <= current.End;
    }

    [Serializable]
    private sealed class SelectorCache
    {
        public static Func<Interval, double> StartSelector;

        public static readonly SelectorCache Instance = new SelectorCache();
    }
}
/// <summary>
/// Files stays null until it is assigned, while the two metadata lists start out empty.
/// </summary>
internal sealed class DocumentMetadata : LogRecordBase
{
    private bool statusRequired;

    private List<FileEntry> files;

    private List<MetadataEntry> drawingMetadata = new List<MetadataEntry>();

    private List<MetadataEntry> modelMetadata = new List<MetadataEntry>();

    public bool StatusRequired
    {
        get
        {
            return statusRequired;
        }
        set
        {
            statusRequired = value;
        }
    }

    public List<MetadataEntry> DrawingMetadata
    {
        get
        {
            return drawingMetadata;
        }
        set
        {
            drawingMetadata = value;
        }
    }

    public List<MetadataEntry> ModelMetadata
    {
        get
        {
            return modelMetadata;
        }
        set
        {
            modelMetadata = value;
        }
    }

    public List<FileEntry> Files
    {
        get
        {
            return files;
        }
        set
        {
            files = value;
        }
    }
}
[Version(2)]
[Marker(0)]
internal sealed class NodeState
{
    public int Index;

    public NodeState Parent;

    public SpatialNode Left;

    public SpatialNode Right;

    public Part Shape;

    public TreeNode Style;

    public LayoutInfo Layout;

    public bool IsActive;

    public List<int> Indices;

    [Marker(1)]
    public ItemList Options = new ItemList(0);
}
/// <summary>
/// isSuccess decides which field is meaningful. Reading the other one through GetValue or Error
/// throws InvalidOperationException.
/// </summary>
[AttributeTag]
internal struct Result<T0, T1>
{
    private readonly bool isSuccess;

    private readonly T0 value;

    private readonly T1 error;

    private Result(T0 value, T1 error, bool isSuccess)
    {
        this.value = value;
        this.error = error;
        this.isSuccess = isSuccess;
    }

    public T0 GetValue()
    {
        if (isSuccess)
        {
            return value;
        }
        throw new InvalidOperationException(ResourceStringCache.GetString(-1250838725));
    }

    public T1 Error
    {
        get
        {
            if (isSuccess)
            {
                throw new InvalidOperationException(ResourceStringCache.GetString(-1250838282));
            }
            return error;
        }
    }

    public bool IsSuccess()
    {
        return isSuccess;
    }

    public bool IsFailure()
    {
        return !isSuccess;
    }

    public static Result<T0, T1> Success(T0 value)
    {
        return new Result<T0, T1>(value, default(T1), true);
    }

    public static Result<T0, T1> Failure(T1 error)
    {
        return new Result<T0, T1>(default(T0), error, false);
    }

    /// <summary>
    /// On failure, func is never called and the error is forwarded under the new value type R.
    /// </summary>
    public Result<R, T1> Bind<R>(Func<T0, Result<R, T1>> func)
    {
        if (isSuccess)
        {
            return func(GetValue());
        }
        return new Result<R, T1>(default(R), Error, false);
    }

    public UnitResult<T1> Bind(Func<T0, UnitResult<T1>> func)
    {
        if (isSuccess)
        {
            return func(GetValue());
        }
        return new UnitResult<T1>(Error, false);
    }

    /// <summary>
    /// Keeps only the outcome and the error and drops the success value.
    /// </summary>
    public UnitResult<T1> ToOption()
    {
        if (!isSuccess)
        {
            return new UnitResult<T1>(Error, false);
        }
        return new UnitResult<T1>(default(T1), true);
    }

    /// <summary>
    /// These conversions let a method return either a plain T0 or a plain T1 and have it wrapped as
    /// a success or a failure.
    /// </summary>
    public static implicit operator Result<T0, T1>(T0 value)
    {
        return Success(value);
    }

    public static implicit operator Result<T0, T1>(T1 error)
    {
        return Failure(error);
    }
}
internal sealed class ProjectMessage : EntityBase<UploadLogRecord>
{
    private long projectId;

    private string message;

    public long ProjectID
    {
        get
        {
            return projectId;
        }
        set
        {
            projectId = value;
        }
    }

    public string Message
    {
        get
        {
            return message;
        }
        set
        {
            message = value;
        }
    }
}
