using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

public interface IPluginItem
{
    BimBuildingId GetId();
    void SetId(BimBuildingId id);
    string Name { get; set; }
    string GetGuid();
    void SetGuid(string guid);
    bool IsEnabled();
    void SetEnabled(bool enabled);
    bool IsVisible();
    void SetVisible(bool visible);
    bool IsLocked();
    void SetLocked(bool locked);
    long? GetParentId();
    void SetParentId(long? parentId);
    List<PluginFeature> GetFeatures();
    void SetFeatures(List<PluginFeature> features);
    long? GetProjectId();
    void SetProjectId(long? projectId);
    bool IsSelected();
    void SetSelected(bool selected);
}
