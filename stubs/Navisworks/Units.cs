// Stand-in for the host's length units (Autodesk.Navisworks.Api), written for this project.
namespace Autodesk.Navisworks.Api
{
    public enum Units { Meters, Centimeters, Millimeters, Feet, Inches, Yards, Kilometers, Miles, Micrometers, Mils, Microinches }

    public partial class Document
    {
        public Units Units { get; set; } = Units.Meters;
    }
}
