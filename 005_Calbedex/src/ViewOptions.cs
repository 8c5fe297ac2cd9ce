using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Settings holder with no validation. Every setter stores its argument as given, and a new
/// instance holds only type defaults.
/// </summary>
public sealed class ViewOptions
{
    private string title;
    private string subtitle;
    private string caption;
    private string name;
    /// <summary>
    /// Reads false until SetIsVisible(true) is called.
    /// </summary>
    private bool isVisible;
    /// <summary>
    /// Null means unset. Set values are not clamped, so 1.5, -1 or NaN are kept as given.
    /// </summary>
    private double? opacity;
    private Vector32? startDate;
    private Vector32? endDate;
    private Vector32? dueDate;
    private string color;
    private string tag;
    /// <summary>
    /// Holds default(DrawingKind) until SetOwner runs.
    /// </summary>
    private DrawingKind owner;
    /// <summary>
    /// Same rules as opacity: null when unset, and any double otherwise.
    /// </summary>
    private double? weight;

    public string GetTitle()
    {
        return title;
    }

    public void SetTitle(string @value)
    {
        title = @value;
    }

    public string Subtitle
    {
        get
        {
            return subtitle;
        }
        set
        {
            subtitle = value;
        }
    }

    public string Caption
    {
        get
        {
            return caption;
        }
        set
        {
            caption = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public bool GetIsVisible()
    {
        return isVisible;
    }

    public void SetIsVisible(bool @value)
    {
        isVisible = @value;
    }

    public double? GetOpacity()
    {
        return opacity;
    }

    public void SetOpacity(double? @value)
    {
        opacity = @value;
    }

    public Vector32? StartDate
    {
        get
        {
            return startDate;
        }
        set
        {
            startDate = value;
        }
    }

    public Vector32? EndDate
    {
        get
        {
            return endDate;
        }
        set
        {
            endDate = value;
        }
    }

    public Vector32? DueDate
    {
        get
        {
            return dueDate;
        }
        set
        {
            dueDate = value;
        }
    }

    public string Color
    {
        get
        {
            return color;
        }
        set
        {
            color = value;
        }
    }

    public string GetTag()
    {
        return tag;
    }

    public void SetTag(string @value)
    {
        tag = @value;
    }

    public DrawingKind GetOwner()
    {
        return owner;
    }

    public void SetOwner(DrawingKind @value)
    {
        owner = @value;
    }

    public double? GetWeight()
    {
        return weight;
    }

    public void SetWeight(double? @value)
    {
        weight = @value;
    }
}
