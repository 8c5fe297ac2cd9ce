/*
 * Bundles what a box upload needs: column definitions, property definitions of the same type used
 * by CAD_BoxFile.Properties, and the files already present. Each list stays null until assigned.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxUploadData
    {
        private List<BoxCADColumn> _columns;
        private List<CAD_BoxProperty> _properties;
        private List<CAD_BoxFile> _existingFiles;

        public List<BoxCADColumn> Columns { get { return (_columns); } set { _columns = value; } }
        public List<CAD_BoxProperty> Properties { get { return (_properties); } set { _properties = value; } }
        public List<CAD_BoxFile> ExistingFiles { get { return (_existingFiles); } set { _existingFiles = value; } }
    }
}
