using Autodesk.Navisworks.Api;

/// <summary>
/// Metres per unit of the host document's length units.
/// </summary>
internal static class UnitConversion2
{
    /// <summary>
    /// Example: 120 inches × 0.0254 = 3.048 metres.
    /// </summary>
    public static double ToMetres(Units units)
    {
        switch (units)
        {
            case Units.Centimeters: return 0.01;
            case Units.Millimeters: return 0.001;
            case Units.Feet: return 0.3048;
            case Units.Inches: return 0.0254;
            case Units.Yards: return 0.9144;
            case Units.Kilometers: return 1000;
            case Units.Miles: return 1609.344;
            case Units.Micrometers: return 1e-6;
            case Units.Mils: return 2.54e-5;
            case Units.Microinches: return 2.54e-8;
            // Metres and any unit not listed give 1.
            default: return 1;
        }
    }
}
