/*
 * View-model contract exposing a changed event, a title, a source service, status and message
 * text, filter items, and a target id given as a number or a string.
 */
using System;
using System.Collections.Generic;

public interface IDocumentViewModel
{
    void AddChangedHandler(EventHandler<EventArgs> handler);
    void RemoveChangedHandler(EventHandler<EventArgs> handler);
    string GetTitle();
    IDataService GetSource();
    string GetStatus();
    string GetMessage();
    /// <summary>
    /// Besides returning the string-keyed filter items, it reports through hasChanges whether they
    /// changed.
    /// </summary>
    List<KeyValuePair<string, IFilterItem>> GetFilterItems(out bool hasChanges);
    void SetTarget(long id);
    void SetTarget(string id);
}
