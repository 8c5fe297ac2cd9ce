/*
 * Describes a level by name and external ID, with optional elevation, default drawing and user
 * type.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLevel
    {
        public string Name { get; set; }
        public string ExternalID { get; set; }
        public double? Elevation { get; set; }
        public string DefaultDrawingName { get; set; }
        public string DefaultDrawingExternalID { get; set; }
        public LevelUserTypeEnum UserType { get; set; }
    }
}
