using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;

/// <summary>
/// Parts is a plain getter and setter over parts, which stays null until assigned.
/// </summary>
public sealed class GeometryCollection
{
    private System.Collections.Generic.List<IfcFileItem> parts;

    public System.Collections.Generic.List<IfcFileItem> Parts
    {
        get
        {
            return this.parts;
        }
        set
        {
            this.parts = value;
        }
    }
}
