/*
 * Sweeps a profile along a path. Each path point gets a ring made by adding or subtracting every
 * profile offset. Adjacent rings are joined into quads, brought into one orientation with
 * IsPositive/ReversePath, and unioned under the NonZero rule. The rounded variants scale
 * coordinates by 10^decimals before building and scale the result back by 1/scale.
 */
using System;

[Version(1)]
[DataBlob(0)]
internal sealed class SurfaceBuilder
{
    private static PartList BuildSurface(SeparatedList profile, SeparatedList path, bool add, bool closed)
    {
        // An open path builds no quads from ring 0 because it has no predecessor; a closed path
        // pairs ring 0 with the last ring.
        int skip = !closed ? 1 : 0;
        int profileCount = profile.Count;
        int pathCount = path.Count;

        PartList rings = new PartList(pathCount);
        foreach (ArchiveHeader point in path)
        {
            SeparatedList ring = new SeparatedList(profileCount);
            if (add)
            {
                foreach (ArchiveHeader offset in profile)
                    ring.Add(point + offset);
            }
            else
            {
                foreach (ArchiveHeader offset in profile)
                    ring.Add(point - offset);
            }
            rings.Add(ring);
        }

        // With 5 path points and 4 profile points, this gives 16 quads for an open path and 20 for
        // a closed one.
        PartList result = new PartList((pathCount - skip) * profileCount);
        int previousRing = closed ? pathCount - 1 : 0;
        // Starting at the last profile point makes each ring's first quad join the profile's last
        // and first points, which closes the profile.
        int previousIndex = profileCount - 1;
        for (int i = skip; i < pathCount; i++)
        {
            for (int j = 0; j < profileCount; j++)
            {
                SeparatedList quad = new SeparatedList(4)
                {
                    rings[previousRing][previousIndex],
                    rings[i][previousIndex],
                    rings[i][j],
                    rings[previousRing][j]
                };

                // Quads that fail IsPositive are passed through ReversePath first, so all quads come
                // out in one form.
                if (!GeometryOps.IsPositive(quad))
                    result.Add(GeometryOps.ReversePath(quad));
                else
                    result.Add(quad);

                previousIndex = j;
            }
            previousRing = i;
        }

        return result;
    }

    public static PartList CreateClosedSurface(SeparatedList profile, SeparatedList path, bool closed)
    {
        return GeometryOps.Union(BuildSurface(profile, path, true, closed), ClipMode.NonZero);
    }

    public static ItemList CreateRoundedSurface(TokenList profile, TokenList path, bool closed, int decimals)
    {
        // With decimals 2, scale is 100, and the unioned result is multiplied by 0.01.
        double scale = Math.Pow(10, decimals);
        return GeometryOps.ScalePathsD(GeometryOps.Union(BuildSurface(GeometryOps.ScalePath64(profile, scale), GeometryOps.ScalePath64(path, scale), true, closed), ClipMode.NonZero), 1 / scale);
    }

    public static PartList CreateOpenSurface(SeparatedList profile, SeparatedList path, bool closed)
    {
        return GeometryOps.Union(BuildSurface(profile, path, false, closed), ClipMode.NonZero);
    }

    public static ItemList CreateRoundedOpenSurface(TokenList profile, TokenList path, bool closed, int decimals)
    {
        double scale = Math.Pow(10, decimals);
        return GeometryOps.ScalePathsD(GeometryOps.Union(BuildSurface(GeometryOps.ScalePath64(profile, scale), GeometryOps.ScalePath64(path, scale), false, closed), ClipMode.NonZero), 1 / scale);
    }
}
