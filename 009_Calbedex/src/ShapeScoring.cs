/*
 * Estimates a size value from a list of storeys' point clouds. It combines a density, the base-8
 * logarithm of the largest tree size scaled by the average point step, with a ratio of average to
 * maximum subtree size. ComputeScaledScore returns the raw formula. The Standard, Low and High
 * variants clamp it to their own ranges, and return six times the lower bound when any cloud has
 * fewer than a million points.
 */
using System.Collections.Generic;
using System.Linq;

static class ShapeScoring
{
    private static readonly ulong HugeCloudSizeBoundary = 1_000_000;
    private static readonly double EXPERIMENTAL_DENSITY = 125;

    public static double ComputeScaledScore(List<Storey> clouds)
    {
        double v = EstimateDensityFromClouds(clouds);
        double d = EstimateMaxCubeSizeForFormulaSplitsFromClouds(clouds);
        // The result is 20 / density^4 × ratio; for density 2 and ratio 0.5 that gives 20 / 16 ×
        // 0.5 = 0.625.
        return 20 / System.Math.Pow(v, 4) * d;
    }

    public static double ComputeStandardScore(List<Storey> clouds)
    {
        return EstimateZoomCubeSizeForQualityFactor(clouds, 20, 0.002, 0.05);
    }
    public static double ComputeLowScore(List<Storey> clouds)
    {
        return EstimateZoomCubeSizeForQualityFactor(clouds, 4.5, 0.002, 1.5);
    }

    public static double ComputeHighScore(List<Storey> clouds)
    {
        return EstimateZoomCubeSizeForQualityFactor(clouds,
            6400, 5, 600);
    }

    private static double EstimateZoomCubeSizeForQualityFactor(List<Storey> clouds,
        double qualityFactor,
        double minValue,
        double maxValue)
    {
        double density = EstimateDensityFromClouds(clouds);
        double splitDepth = EstimateMaxCubeSizeForFormulaSplitsFromClouds(clouds);
        // One small cloud is enough to take this shortcut, skipping the formula entirely.
        if (clouds.Any(cloud => cloud.gpy().NumberOfPoints < HugeCloudSizeBoundary))
        {
            return minValue * 6;
        }
        double zoomCubeSizeEst = qualityFactor / System.Math.Pow(density, 4) * splitDepth;
        // Clamps into [minValue, maxValue]; for example, Standard with an estimate of 0.1 returns
        // 0.05.
        return System.Math.Max(minValue, System.Math.Min(maxValue, zoomCubeSizeEst));
    }

    private static double EstimateDensityFromClouds(List<Storey> clouds)
    {
        double avgPointSizeMM = default;
        List<int> maxPoints = clouds
            .Aggregate(new List<int>(), (a, cloud) =>
            {
                a.AddRange(cloud.gqe().Select(key =>
                    1 + TreeExtensions.utm<ResourceKey>(key.dkg(), child => child.dkg(), true)));
                return a;
            }).ToList();
        // Averages the step value over all clouds.
        avgPointSizeMM = clouds
            .Select(cloud => cloud.gpy().Step).Sum() / clouds.Count;
        // This is a base-8 logarithm; a largest count of 64 with an average step of 125 gives
        // log8(64) = 2.
        double density = System.Math.Log(
                (double)maxPoints.Max() * (EXPERIMENTAL_DENSITY / avgPointSizeMM))
            / System.Math.Log(8.0);
        return density;
    }


    private static double EstimateMaxCubeSizeForFormulaSplitsFromClouds(List<Storey> clouds)
    {
        List<Storey> fileInfos = clouds;
        // Collects only those children of each key that have children of their own.
        List<ResourceKey> allCubes = fileInfos
            .Aggregate(new List<ResourceKey>(), (hah, cloud) =>
            {
                cloud.gqe().ToList().ForEach(key =>
                    hah.AddRange(key.dkg().Where(child => child.dkg().Length != 0)));
                return hah;
            }).ToList();
        // When no such child exists, the ratio defaults to 1.
        if (allCubes.Count < 1)
        {
            return 1;
        }

        List<int> flatNodeCubeSizes = allCubes
            .Select(doc => 1 + TreeExtensions.utn<ResourceKey>(new List<ResourceKey> { doc }, child => child.dkg()))
            .ToList();
        // Floating-point division: the sum becomes a double before dividing, so 7 / 2 gives 3.5, not
        // 3.
        double averageCubesPerCloud = (double)flatNodeCubeSizes.Sum() / flatNodeCubeSizes.Count;
        double max = flatNodeCubeSizes.Max();
        // This divides the average by the maximum; sizes 2, 3 and 5 give (10 / 3) / 5 ≈ 0.67.
        var result = averageCubesPerCloud / max;
        return result;
    }
}
