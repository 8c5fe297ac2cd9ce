using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

internal sealed class DisplayOptions
{
    /// <summary>
    /// Only showGrid, showLabels, enabled and locked start true; every other flag starts false and
    /// every string null.
    /// </summary>
    private bool showGrid = true;

    private bool showLabels = true;

    private bool showNorth;

    private bool showScale;

    private bool showBorders;

    private bool showTitles;

    private bool showMarkers;

    private bool showOverlay;

    private bool showHidden;

    private bool showLegendBox;

    private bool showTooltips;

    private string title;

    private string subtitle;

    private string footer;

    private string caption;

    /// <summary>
    /// A new instance is therefore enabled and locked but not visible.
    /// </summary>
    private bool visible;

    private bool enabled = true;

    private bool locked = true;

    private string label;

    /// <summary>
    /// Each pair reads or writes its field directly, with no validation, no change notification and
    /// no link between flags.
    /// </summary>
    public bool GetShowGrid()
    {
        return showGrid;
    }

    public void SetShowGrid(bool value)
    {
        showGrid = value;
    }

    public bool GetShowLabels()
    {
        return showLabels;
    }

    public void SetShowLabels(bool value)
    {
        showLabels = value;
    }

    public bool GetShowNorth()
    {
        return showNorth;
    }

    public void SetShowNorth(bool value)
    {
        showNorth = value;
    }

    public bool GetShowScale()
    {
        return showScale;
    }

    public void SetShowScale(bool value)
    {
        showScale = value;
    }

    public bool GetShowBorders()
    {
        return showBorders;
    }

    public void SetShowBorders(bool value)
    {
        showBorders = value;
    }

    public bool GetShowTitles()
    {
        return showTitles;
    }

    public void SetShowTitles(bool value)
    {
        showTitles = value;
    }

    public bool GetShowMarkers()
    {
        return showMarkers;
    }

    public void SetShowMarkers(bool value)
    {
        showMarkers = value;
    }

    public bool GetShowOverlay()
    {
        return showOverlay;
    }

    public void SetShowOverlay(bool value)
    {
        showOverlay = value;
    }

    public bool GetShowHidden()
    {
        return showHidden;
    }

    public void SetShowHidden(bool value)
    {
        showHidden = value;
    }

    public bool GetShowLegendBox()
    {
        return showLegendBox;
    }

    public void SetShowLegendBox(bool value)
    {
        showLegendBox = value;
    }

    public bool GetShowTooltips()
    {
        return showTooltips;
    }

    public void SetShowTooltips(bool value)
    {
        showTooltips = value;
    }

    public string GetTitle()
    {
        return title;
    }

    public void SetTitle(string value)
    {
        title = value;
    }

    public string GetSubtitle()
    {
        return subtitle;
    }

    public void SetSubtitle(string value)
    {
        subtitle = value;
    }

    public string GetFooter()
    {
        return footer;
    }

    public void SetFooter(string value)
    {
        footer = value;
    }

    public string GetCaption()
    {
        return caption;
    }

    public void SetCaption(string value)
    {
        caption = value;
    }

    public bool GetVisible()
    {
        return visible;
    }

    public void SetVisible(bool value)
    {
        visible = value;
    }

    public bool GetEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    public bool GetLocked()
    {
        return locked;
    }

    public void SetLocked(bool value)
    {
        locked = value;
    }

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }
}
