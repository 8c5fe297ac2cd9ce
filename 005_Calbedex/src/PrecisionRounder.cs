/*
 * Lets callers work in real coordinates while the path operation in RoundingBase works in scaled
 * ones. Paths are multiplied by 10^precision as the Write methods add them, and results are
 * multiplied by the inverse as they are read out, so the Write calls must come before TryRound.
 * Each TryRound runs the operation and collects closed and open results, either as lists or as a
 * result tree. It then clears the base solution and copies the unscaled results out.
 */
using System;
using System.Runtime.CompilerServices;

[Version(1)]
[Marker(0)]
internal sealed class PrecisionRounder : RoundingBase
{
    private readonly double scale;
    private readonly double inverseScale;
    /// <summary>
    /// Set before the constructor body runs, so the range check below can use it.
    /// </summary>
    private readonly string precisionError = ResourceStringCache.GetString(-1250838218);

    public PrecisionRounder(int precision = 2)
    {
        // Precision must lie between -8 and 8; precision 2 gives scale 100 and inverse 0.01, so
        // coordinates are multiplied by 100 on the way in.
        if (precision < -8 || precision > 8)
        {
            throw new PrecisionException(precisionError);
        }

        scale = Math.Pow(10d, precision);
        inverseScale = 1d / scale;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void WriteRounded(TextRowList rows, PathRole role, bool isOpen)
    {
        AddScaledPaths(GeometryHelpers.ScalePaths(rows, scale), role, isOpen);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void WriteRounded(ScaledSignal signal, PathRole role, bool isOpen)
    {
        AddScaledPath(GeometryHelpers.ScalePath(signal, scale), role, isOpen);
    }

    /// <summary>
    /// Write adds a closed subject path, WriteForced adds a subject path with isOpen true, and
    /// WriteAlternate adds a closed clip path; the ScaledSignal overloads below do the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Write(TextRowList rows)
    {
        WriteRounded(rows, PathRole.Subject, false);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void WriteForced(TextRowList rows)
    {
        WriteRounded(rows, PathRole.Subject, true);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void WriteAlternate(TextRowList rows)
    {
        WriteRounded(rows, PathRole.Clip, false);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Write(ScaledSignal signal)
    {
        WriteRounded(signal, PathRole.Subject, false);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void WriteForced(ScaledSignal signal)
    {
        WriteRounded(signal, PathRole.Subject, true);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void WriteAlternate(ScaledSignal signal)
    {
        WriteRounded(signal, PathRole.Clip, false);
    }

    public bool TryRound(ClipMode mode, OperationKind kind, ScaledSignal closedResult, ScaledSignal openResult)
    {
        var closedLines = new TextLineList(0);
        var openLines = new TextLineList(0);
        bool succeeded = true;

        // Outputs are cleared first, so they stay empty when the operation fails.
        closedResult.Clear();
        openResult.Clear();

        try
        {
            ExecuteInternal(mode, kind);
            BuildResult(closedLines, openLines);
        }
        catch
        {
            succeeded = false;
        }

        // Runs on both paths, and the results are already held in the local lists.
        ClearSolution();

        if (!succeeded)
        {
            return false;
        }

        closedResult.Capacity = closedLines.Count;
        foreach (ItemList line in closedLines)
        {
            // Undoes the scaling: with scale 100, a value of 125 comes back as 1.25.
            closedResult.Add(GeometryHelpers.UnscalePath(line, inverseScale));
        }

        openResult.Capacity = openLines.Count;
        foreach (ItemList line in openLines)
        {
            openResult.Add(GeometryHelpers.UnscalePath(line, inverseScale));
        }

        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool TryRound(ClipMode mode, OperationKind kind, ScaledSignal closedResult)
    {
        // Open results go into a throwaway signal and are discarded.
        return TryRound(mode, kind, closedResult, new ScaledSignal(0));
    }

    public bool TryRound(ClipMode mode, OperationKind kind, ResultTree tree, ScaledSignal openResult)
    {
        tree.Clear();
        openResult.Clear();
        // Set before ExecuteInternal runs and not reset anywhere in this class; the tree is also
        // given the scale.
        BuildTree = true;
        tree.SetScale(scale);

        var openLines = new TextLineList(0);
        bool succeeded = true;

        try
        {
            ExecuteInternal(mode, kind);
            BuildResultTree(tree, openLines);
        }
        catch
        {
            succeeded = false;
        }

        ClearSolution();

        if (!succeeded)
        {
            return false;
        }

        // Open lines are copied only when there are some.
        if (openLines.Count > 0)
        {
            openResult.Capacity = openLines.Count;
            foreach (ItemList line in openLines)
            {
                openResult.Add(GeometryHelpers.UnscalePath(line, inverseScale));
            }
        }

        return true;
    }

    public bool TryRound(ClipMode mode, OperationKind kind, ResultTree tree)
    {
        return TryRound(mode, kind, tree, new ScaledSignal(0));
    }
}
