namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
///     Represents a <see cref="BoxCommentLocationModel" />'s component.
/// </summary>
public class BoxCommentLocationModelComponent
{
    /// <summary>
    /// An element in an authoring software which is controlling the classifications.
    /// <remarks>Only supported by Bimsight.</remarks>
    /// </summary>
    /// <example>UniqueId</example>
    public string AuthoringToolId { get; set; }

    /// <summary>
    /// Classification GUID for the element.
    /// </summary>
    public string IfcGuid { get; set; }

    /// <summary>
    /// Internal unique GUID from the BoxCad.
    /// </summary>
    public string UniqueId { get; set; }
}
