/*
 * Event data carrying three strings: key, text and category. The constructor sets all three, and
 * each can be changed afterwards through its setter.
 */
using System;

public sealed class TextEventArgs : EventArgs
{
    private string key;
    private string text;
    private string category;

    /// <summary>
    /// The parameter names differ from the fields: name becomes the key, phase the text and percent
    /// the category.
    /// </summary>
    public TextEventArgs(string name, string phase, string percent)
    {
        SetKey(name);
        SetText(phase);
        SetCategory(percent);
    }

    public string GetKey()
    {
        return this.key;
    }

    public void SetKey(string value)
    {
        this.key = value;
    }

    public string GetText()
    {
        return this.text;
    }

    public void SetText(string value)
    {
        this.text = value;
    }

    public string GetCategory()
    {
        return this.category;
    }

    public void SetCategory(string value)
    {
        this.category = value;
    }
}
