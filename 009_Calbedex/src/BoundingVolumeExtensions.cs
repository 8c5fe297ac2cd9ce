/*
 * Converts a bbi.BoundingVolumeForModel into a ModelBoundingVolume by passing its model id and
 * volume through cnx and cnz; a null input yields null.
 */
using System.Runtime.CompilerServices;

internal static class BoundingVolumeExtensions
{
    public static ModelBoundingVolume ToBoundingVolume(
        this bbi.BoundingVolumeForModel bv)
    {
        if (bv == null)
        {
            return null;
        }

        var res = new ModelBoundingVolume();
        res.cnx(bv.BuildingModelId);
        res.cnz(bv.BoundingVolume);
        return res;
    }
}
