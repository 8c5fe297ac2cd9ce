namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
///     Represents a <see cref="BoxCommentLocationModel" />'s coloring.
/// </summary>
public class BoxCommentLocationModelColoring
{
    /// <summary>
    /// An element in an authoring software which is controlling the classifications.
    /// <remarks>Only supported by Bimsight.</remarks>
    /// </summary>
    public string AuthoringToolId { get; set; }

    /// <summary>
    /// Classification GUID for the affected element.
    /// </summary>
    public string IfcGuid { get; set; }

    /// <summary>
    /// RGB color code of the coloring for the element, in hexadecimal. 6 chars. #FF0000
    /// </summary>
    public string Color { get; set; }
}
