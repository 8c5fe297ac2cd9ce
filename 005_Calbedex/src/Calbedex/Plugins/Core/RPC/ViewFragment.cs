/*
 * Describes one uploaded file fragment of a model: file name, external ID, selected element IDs,
 * bounding volume text, upload time, a main-file flag and the path used for caching, plus sheet
 * and drawing references. All members are plain get/set pairs over private fields. Nothing is
 * parsed here, so GeometrySelection stays one string until a caller splits it.
 */
using System;
using System.Linq;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewFragment
    {
        private string _fileName;
        /// <summary>FileName</summary>
        public string FileName { get => _fileName; set => _fileName = value; }

        private string _externalId;
        /// <summary>ExternalId</summary>
        public string ExternalID { get => _externalId; set => _externalId = value; }

        private string _geometrySelection;
        /// <summary>Text encoded element IDs. IDs are separated by ;</summary>
        public string GeometrySelection { get => _geometrySelection; set => _geometrySelection = value; }

        private string _boundingVolume;
        public string BoundingVolume { get => _boundingVolume; set => _boundingVolume = value; }

        /// <summary>
        /// A non-nullable DateTime, so a fragment whose date was never assigned reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _uploadDate;
        public DateTime UploadedDate { get => _uploadDate; set => _uploadDate = value; }

        /// <summary>
        /// Defaults to false, so a fragment counts as non-main unless this is set explicitly.
        /// </summary>
        private bool _isMainFile;
        public bool IsMainFile { get => _isMainFile; set => _isMainFile = value; }

        private string _packagePath;
        /// <summary>the entLocationName used for caching</summary>
        public string PackagePath { get => _packagePath; set => _packagePath = value; }

        #region from ImportSelection
        private string _sheetName;
        public string SheetName { get => _sheetName; set => _sheetName = value; }

        private string _drawingExternalId;
        public string DrawingExternalID { get => _drawingExternalId; set => _drawingExternalId = value; }
        #endregion

    }
}
