/*
 * Plugin data record holding an upload's name, title, description, note and sheet items. Every
 * value is set and read through plain accessors with no checks.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

internal sealed class PluginUploadData : Plugin_AbstractData
{
    private string m_name;
    private string m_title;
    private string m_description;
    private List<SheetItem> m_items;
    private string m_note;

    public string GetName()
    {
        return m_name;
    }
    public void SetName(string name)
    {
        m_name = name;
    }
    public string Title
    {
        get { return m_title; }
        set { m_title = value; }
    }
    public string Description
    {
        get { return m_description; }
        set { m_description = value; }
    }
    /// <summary>
    /// Returns the stored list itself, so a caller's changes affect this object. It is null until
    /// SetItems is called.
    /// </summary>
    public List<SheetItem> GetItems() => m_items;
    public void SetItems(List<SheetItem> items) => m_items = items;
    public string GetNote() => m_note;
    public void SetNote(string note) => m_note = note;
}
