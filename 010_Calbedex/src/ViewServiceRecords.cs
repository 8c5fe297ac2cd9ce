// Records named in the signatures of the host view's service interfaces (ICadView, IProjectServices,
// IModelQueryService) and of CloudInfo, Record, Section2; their callers use no member of them but the
// status service's project.

/// <summary>
/// The view's status: the session's selected project (id 0 while none is selected).
/// </summary>
public sealed class StatusService
{
    public UploadJob GetProject()
    {
        return FeatureFlags.GetProject();
    }
}

public sealed class ModelGroup3
{
}

public sealed class CadIdentifier
{
}

public sealed class ElementFilter
{
}

public sealed class ModelChangeset
{
}

public sealed partial class PropertyUpdate
{
}

public sealed class ViewModelItem
{
}

public sealed class RecordItem
{
}

public sealed partial class ValidationResult3
{
}

// CloudDescriptor: the building kind CloudInfo holds, with the values ProductTypeExtensions maps onto.
public enum CloudDescriptor
{
    CalbedexBuild,
    CalbedexFM,
    CalbedexApartment
}
