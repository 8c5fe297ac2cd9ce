/*
 * Stores view flags for a target entity behind IFlagSet-style get/set methods, plus tag and note
 * lists; each setter writes only its own field.
 */
using System.Collections.Generic;

internal sealed class ViewState : IFlagSet
{
    private bool selected;
    private bool expanded;
    private bool visible;
    /// <summary>
    /// GetSelected and SetSelected2 read and write this field, while IsSelected reads the separate
    /// selected field.
    /// </summary>
    private bool selectedState;
    private bool focused;

    public EntityId Target { get; set; }

    /// <summary>
    /// Tags and Notes are not initialised here, so they stay null until assigned.
    /// </summary>
    public List<string> Tags { get; set; }

    public List<string> Notes { get; set; }

    public bool IsSelected()
    {
        return selected;
    }

    public void SetSelected(bool value)
    {
        selected = value;
    }

    public bool IsExpanded()
    {
        return expanded;
    }

    public void SetExpanded(bool value)
    {
        expanded = value;
    }

    public bool IsVisible()
    {
        return visible;
    }

    public void SetVisible(bool value)
    {
        visible = value;
    }

    public bool GetSelected()
    {
        return selectedState;
    }

    public void SetSelected2(bool value)
    {
        selectedState = value;
    }

    public bool GetFocused()
    {
        return focused;
    }

    public void SetFocused(bool value)
    {
        focused = value;
    }
}
