/*
 * Represents a folder in an upload target tree, with an id, an optional parent id, write
 * permission and the metadata definition ids required for drawings and models. The factory maps
 * one BoxFolderDto without touching Children, so the caller must build any nesting by adding to
 * that list.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        public BimBuildingId            ID                      { get; set;}
        public string            Name                    { get; set;}
        public BimBuildingId?           ParentID                { get; set;}
        public bool              HasWritePermission      { get; set;}
        public List<PluginWeb_Folder>   Children                { get; set;} = new List<PluginWeb_Folder>();
        public List<BimBuildingId>         RequiredDrawingMetaData { get; set;} = new List<BimBuildingId>();
        public List<BimBuildingId>         RequiredModelMetaData   { get; set;} = new List<BimBuildingId>();

        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolderDto boxFolder)
        {
            var PluginFolder = new PluginWeb_Folder();
            PluginFolder.ID = boxFolder.GetId();
            PluginFolder.Name = boxFolder.Name;
            PluginFolder.ParentID = boxFolder.GetParentId();
            PluginFolder.HasWritePermission = boxFolder.GetHasWritePermission();
            // Null metadata lists from the DTO become empty lists, so neither list is null after
            // the factory.
            PluginFolder.RequiredDrawingMetaData = boxFolder.GetRequiredDrawingMetaData() ?? new List<BimBuildingId>();
            PluginFolder.RequiredModelMetaData = boxFolder.GetRequiredModelMetaData() ?? new List<BimBuildingId>();
            return PluginFolder;
        }
    }
}
