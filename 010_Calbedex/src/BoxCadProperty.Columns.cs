using System.Collections.Generic;

/// <summary>
/// Written for this project from its caller (CustomColumnHelper.CreateColumn): the values a grid
/// column is made from. The file types are set by no caller and stay null.
/// </summary>
public sealed partial class BoxCadProperty
{
    private List<DocumentKind> supportedFileTypes;

    public EntityId GetPropertyDefinitionMasterID() => propertyDefinitionMasterId;
    public string GetPropertyName() => propertyName;
    public ParentModel GetPropertyType() => propertyType;
    public List<DocumentKind> GetSupportedFileTypes() => supportedFileTypes;
}
