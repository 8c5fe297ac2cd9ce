/*
 * Upload-side models for a file, its preview bytes and its target folder. PluginWeb_File carries a
 * document's identity, titles, building model link, box data and property list for the
 * INativeDocument contract. It looks up properties by definition id and sorts itself as drawing or
 * model by its ViewMode. PluginWeb_Folder is built from a BoxFolder through a factory that fills
 * everything but Children.
 */
using Calbedex.Plugins.Core.Client.Build.Models;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File : INativeDocument
    {
        public string NativeCadName { get; set; }
        public string ExistingBimTitle { get; set; } = string.Empty;
        public string Title { get; set; }
        public string FileName { get; set; }
        public string SourceModelGuid { get; set; }
        public string NativeFileGuid { get; set; }
        public string DrawingExternalId { get; set; }
        public EntityId BuildingModelId { get; set; }
        public string BuildingModelExternalId { get; set; }
        public string ParentGuid { get; set; }
        public PluginWeb_BoxData BoxData { get; set; }
        /// <summary>
        /// Starts as an empty list so GetPropertyIfExists can search it without a null check,
        /// unless a caller assigns null.
        /// </summary>
        public List<PluginWeb_Property> Properties { get; set; } = new();
        public KeyValueBooleanNumber RoomsExport { get; set; }
        public ViewMode FileAssetType { get; set; }
        public string SheetNumber { get; set; }
        public string LastUpload { get; set; }
        public string IFCConfiguration { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public List<PluginWeb_PreviewSelection> PreviewSelections { get; set; }

        public PluginWeb_Property? GetPropertyIfExists(EntityId propertyMasterId)
        {
            // Both ids are compared as Int64 values; Find returns the first match, so with
            // duplicate definition ids the earlier entry wins, and with no match the result is
            // null.
            PluginWeb_Property? existingProperty = Properties.Find(property => (Int64)property.PropertyDefinitionMasterID == (Int64)propertyMasterId);
            return existingProperty;
        }

        public bool IsDrawing()
        {
            // Drawing and View both count as drawings, so a View-type asset takes the drawing
            // path.
            if (FileAssetType == ViewMode.Drawing || FileAssetType == ViewMode.View)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsModel()
        {
            // Model and IFC both count as models; a ViewMode outside these four values makes both
            // IsDrawing and IsModel return false.
            if (FileAssetType == ViewMode.Model || FileAssetType == ViewMode.IFC)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class PluginWeb_FilePreview
    {
        public byte[] Data { get; set; }
    }

    public class PluginWeb_Folder
    {
        public EntityId ID { get; set; }
        public string? Name { get; set; }
        public EntityId? ParentID { get; set; }
        public bool HasWritePermission { get; set; }
        /// <summary>
        /// Left empty by CreatePluginFolderFromBoxFolder; the tree is built by adding children
        /// afterwards.
        /// </summary>
        public List<PluginWeb_Folder> Children { get; set; } = new List<PluginWeb_Folder>();
        public List<EntityId> RequiredDrawingMetaData { get; set; } = new();
        public List<EntityId> RequiredModelMetaData { get; set; } = new();

        /// <summary>
        /// Converts a boxFolder to a PluginWeb_Folder. Children are not included as they need to be added later on.
        /// </summary>
        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolder boxFolder)
        {
            // The ?? fallbacks keep both metadata lists non-null even when the box folder returns
            // null for them.
            PluginWeb_Folder upload_Folder = new()
            {
                ID = boxFolder.GetOwnID(),
                Name = boxFolder.Name,
                ParentID = boxFolder.GetParentID(),
                HasWritePermission = boxFolder.HasWritePermission(),
                RequiredDrawingMetaData = boxFolder.GetRequiredDrawingMetaData() ?? new(),
                RequiredModelMetaData = boxFolder.GetRequiredModelMetaData() ?? new(),
            };

            return upload_Folder;
        }
    }
}
