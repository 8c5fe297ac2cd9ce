/*
 * Named style with tags and red, green, blue and alpha components, any of which may be left unset.
 */
using System.Collections.Generic;

internal sealed class ModelLayerStyle
{
    public string Name;
    public List<string> Tags;
    public double? Red;
    public double? Green;
    public double? Blue;
    public double? Alpha;
}
