/*
 * Holds one measured feature with its text fields, position, style, owner, active flag and a
 * four-value box of details, plus an optional entity reference. Both constructors turn the length
 * text into a numeric factor through ParseScaleFactor, and LoadDetails can later replace the
 * details from a source record.
 */
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

internal sealed class MeasuredFeature
{
    public string Code;
    public string Label;
    public string Description;
    public string LengthText;
    public Point2D Position;
    public ViewSection Style;
    public Party Owner;
    public bool IsActive;
    public BoundingBox4 Details;
    [DataMember(IsRequired = false)]
    public double LengthMeters;
    [DataMember(IsRequired = false)]
    public EntityId? Entity;

    /// <summary>
    /// The only difference from the other constructor is that Entity is always null here.
    /// </summary>
    public MeasuredFeature(string code, string label, string description, string lengthText, Point2D position, ViewSection style, Party owner, bool isActive, BoundingBox4 details)
    {
        Code = code;
        Label = label;
        Description = description;
        LengthText = lengthText;
        Position = position;
        Style = style;
        Owner = owner;
        IsActive = isActive;
        Details = details;
        LengthMeters = ParseScaleFactor(lengthText);
        Entity = null;
    }

    public MeasuredFeature(string code, string label, string description, string lengthText, Point2D position, ViewSection style, Party owner, bool isActive, BoundingBox4 details, EntityId? entity)
    {
        Code = code;
        Label = label;
        Description = description;
        LengthText = lengthText;
        Position = position;
        Style = style;
        Owner = owner;
        IsActive = isActive;
        Details = details;
        Entity = entity;
        LengthMeters = ParseScaleFactor(lengthText);
    }

    /// <summary>
    /// A fresh BoundingBox4 is filled with only MaxX, IsValid, MinY and MinX from the source. Any
    /// other member keeps its default value, and the old Details is replaced as a whole.
    /// </summary>
    public void LoadDetails(SourceRecord source)
    {
        BoundingBox4 details = new BoundingBox4();
        details.MaxX = source.GetMaxX();
        details.IsValid = source.GetIsValid();
        details.MinY = source.GetMinY();
        details.MinX = source.GetMinX();
        Details = details;
    }

    private static double ParseScaleFactor(string text)
    {
        // A "UN(FT)" or "UN(MM)" tag wins over everything else. FT returns a foot-sized factor,
        // and MM returns the millimetre factor 0.001.
        Match match = Regex.Match(text, "UN\\((FT|MM)\\)");
        if (match.Success)
        {
            string unit = match.Groups[1].Value;
            if (unit == "FT")
            {
                return 0.3048;
            }
            if (unit == "MM")
            {
                return 0.001;
            }
        }
        // When no unit tag is present, the text in the first parentheses after "ID:" is parsed
        // with the invariant culture. For example, "ID:7 (2.5)" gives 2.5. Text in those
        // parentheses that is not a number makes double.Parse throw.
        Match match2 = Regex.Match(text, "ID:.*?\\((.*?)\\)");
        if (match2.Success)
        {
            return double.Parse(match2.Groups[1].Value, CultureInfo.InvariantCulture);
        }
        // Text with neither pattern falls back to a factor of 1.0.
        return 1.0;
    }
}
