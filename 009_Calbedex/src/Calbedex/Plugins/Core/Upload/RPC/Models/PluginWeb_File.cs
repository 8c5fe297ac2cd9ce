/*
 * Holds the description of one CAD file being uploaded: its names, identifiers, owning building
 * model, box data, properties, room export setting, asset kind and preview selections. The class
 * implements ICadFileInfo, so code working through that interface can read it. Most members are
 * plain get/set pairs with no checks. The three methods only read state already set: one looks up
 * a property by its definition id, and two classify FileAssetType as drawing-like or model-like.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.Models;


namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_File
        : ICadFileInfo
    {
        #region Constructors

        public PluginWeb_File()
        {
        }

        #endregion

        #region Properties

        private string nativeCadName;
        public string NativeCadName
        {
            get
            {
                return nativeCadName;
            }
            set
            {
                nativeCadName = value;
            }
        }


        /// <summary>
        /// Starts as an empty string, not null, unlike the other string fields, so a read before
        /// any assignment returns "".
        /// </summary>
        private string existingBimTitle = string.Empty;
        public string ExistingBimTitle
        {
            get
            {
                return existingBimTitle;
            }
            set
            {
                existingBimTitle = value;
            }
        }


        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }


        private string fileName;
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }


        private string sourceModelGuid;
        public string SourceModelGuid
        {
            get
            {
                return sourceModelGuid;
            }
            set
            {
                sourceModelGuid = value;
            }
        }


        private string nativeFileGuid;
        public string NativeFileGuid
        {
            get
            {
                return nativeFileGuid;
            }
            set
            {
                nativeFileGuid = value;
            }
        }


        private string drawingExternalId;
        public string DrawingExternalId
        {
            get
            {
                return drawingExternalId;
            }
            set
            {
                drawingExternalId = value;
            }
        }


        /// <summary>
        /// A non-nullable id, so a new instance holds the default value until a caller sets it.
        /// </summary>
        private BimBuildingId buildingModelId;
        public BimBuildingId BuildingModelId
        {
            get
            {
                return buildingModelId;
            }
            set
            {
                buildingModelId = value;
            }
        }


        private string buildingModelExternalId;
        public string BuildingModelExternalId
        {
            get
            {
                return buildingModelExternalId;
            }
            set
            {
                buildingModelExternalId = value;
            }
        }


        private string parentGuid;
        public string ParentGuid
        {
            get
            {
                return parentGuid;
            }
            set
            {
                parentGuid = value;
            }
        }


        private PluginWeb_BoxData boxData;
        public PluginWeb_BoxData BoxData
        {
            get
            {
                return boxData;
            }
            set
            {
                boxData = value;
            }
        }


        /// <summary>
        /// Starts as an empty list so GetPropertyIfExists can search it on a new instance. The
        /// setter accepts any list, and assigning null makes that search throw a
        /// NullReferenceException.
        /// </summary>
        private List<PluginWeb_Property> propertyCollection = new List<PluginWeb_Property>();
        public List<PluginWeb_Property> Properties
        {
            get
            {
                return propertyCollection;
            }
            set
            {
                propertyCollection = value;
            }
        }


        private KeyValueBooleanNumber roomsExport;
        public KeyValueBooleanNumber RoomsExport
        {
            get
            {
                return roomsExport;
            }
            set
            {
                roomsExport = value;
            }
        }


        /// <summary>
        /// Drives IsDrawing and IsModel. Until it is set, it holds the enum's default value.
        /// </summary>
        private ViewKind fileAssetType;
        public ViewKind FileAssetType
        {
            get
            {
                return fileAssetType;
            }
            set
            {
                fileAssetType = value;
            }
        }


        private string sheetNumber;
        public string SheetNumber
        {
            get
            {
                return sheetNumber;
            }
            set
            {
                sheetNumber = value;
            }
        }


        private string lastUpload;
        public string LastUpload
        {
            get
            {
                return lastUpload;
            }
            set
            {
                lastUpload = value;
            }
        }


        private string iFCConfiguration;
        public string IFCConfiguration
        {
            get
            {
                return iFCConfiguration;
            }
            set
            {
                iFCConfiguration = value;
            }
        }


        /// <summary>
        /// Unlike Properties, this starts as null, so callers must check it before enumerating.
        /// </summary>
        private List<PluginWeb_PreviewSelection> previewSelections;
        public List<PluginWeb_PreviewSelection> PreviewSelections
        {
            get
            {
                return previewSelections;
            }
            set
            {
                previewSelections = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Searches Properties with List.Find and returns the first entry whose
        /// PropertyDefinitionMasterID equals the given id, casting both sides to long before
        /// comparing. If nothing matches, Find returns null. Duplicates are not rejected, so when
        /// several entries share an id only the earliest in list order is returned.
        /// </summary>
        public PluginWeb_Property GetPropertyIfExists(BimBuildingId propertyMasterId)
        {
            return Properties.Find(property =>
                (long)property.PropertyDefinitionMasterID == (long)propertyMasterId);
        }

        /// <summary>
        /// True only for Drawing and View; every other ViewKind value gives false.
        /// </summary>
        public bool IsDrawing()
        {
            return FileAssetType == ViewKind.Drawing
                || FileAssetType == ViewKind.View;
        }

        /// <summary>
        /// True only for Model and IFC. A file whose kind is none of these four makes both
        /// IsDrawing and IsModel return false, and no value makes both true.
        /// </summary>
        public bool IsModel()
        {
            return FileAssetType == ViewKind.Model
                || FileAssetType == ViewKind.IFC;
        }

        #endregion
    }
}
