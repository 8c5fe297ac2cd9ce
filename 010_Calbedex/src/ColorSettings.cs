/// <summary>
/// Named color profile with integer RGBA channels plus double opacity, saturation and brightness.
/// </summary>
internal sealed class ColorSettings {
    public string ProfileName;
    public double Opacity;
    public int Red;
    public int Green;
    public int Blue;
    public int Alpha;
    public double Saturation;
    public double Brightness;
}
