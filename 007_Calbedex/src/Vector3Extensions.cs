/// <summary>
/// Copies a DoubleVector3's X, Y and Z into a new upload vector of the API contract.
/// </summary>
internal static class Vector3Extensions
{
    public static ApiContracts.BuildingModel2dUploadVec3 ToUploadVector(this 
        DoubleVector3 vec3)
    {
        return new ApiContracts.BuildingModel2dUploadVec3
        {
            X = vec3.X,
            Y = vec3.Y,
            Z = vec3.Z,
        };
    }
}
