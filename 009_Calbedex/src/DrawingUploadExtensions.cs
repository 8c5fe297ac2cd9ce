/*
 * Maps a DrawingSource onto a bbi.BuildingModel2dUpload, copying identity, discipline and
 * placement fields and converting the type and the vectors. A null source gives null.
 */
using Newtonsoft.Json;

internal static class DrawingUploadExtensions
{
    public static bbi.BuildingModel2dUpload ToModel2dUpload(this DrawingSource info)
    {
        if (info == null)
        {
            return null;
        }
        // Origin, U and V are converted only when their getters yield a Vector3, and otherwise
        // stay null. UploadInfo likewise stays null when wwx is null.
        bbi.BuildingModel2dUpload res = new bbi.BuildingModel2dUpload
        {
            UploadInfo = info.wwx == null ? null : UploadInfoFactory.lxm(info.wwx),
            Type = DrawingTypeMapper.ffm(info.trq()),
            DrawingNumber = info.tru(),
            DrawingName = info.trs(),
            DrawingExternalId = info.trw(),
            LevelExternalId = info.trz(),
            Discipline = info.tsb(),
            SubDiscipline = info.tsd(),
            Mapped = info.tsf(),
            Origin = info.tsh() is Vector3 origin ? Vec3Converter.dmg(origin) : null,
            UVec = info.tsj() is Vector3 uVec ? Vec3Converter.dmg(uVec) : null,
            VVec = info.tsl() is Vector3 vVec ? Vec3Converter.dmg(vVec) : null,
            OriginalElevation = info.tsn(),
            Scale = info.tsp(),
        };
        return res;
    }
}
