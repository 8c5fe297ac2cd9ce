using System.Collections.Generic;

/// <summary>
/// The values a grid column is made from (CustomColumnHelper.CreateColumn). The file types are set
/// by no caller and stay null.
/// </summary>
public sealed partial class BoxCadProperty
{
    private List<DocumentKind> supportedFileTypes;

    public EntityId GetPropertyDefinitionMasterID() => propertyDefinitionMasterId;
    public string GetPropertyName() => propertyName;
    public ParentModel GetPropertyType() => propertyType;
    public List<DocumentKind> GetSupportedFileTypes() => supportedFileTypes;
}
