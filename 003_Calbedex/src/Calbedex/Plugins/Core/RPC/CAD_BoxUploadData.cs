/*
 * Groups columns, properties and existing files into one object. All three lists start as null and
 * are never created here.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxUploadData
    {
        private List<BoxCADColumn> _Columns;
        public List<BoxCADColumn> Columns { get { return _Columns; } set { _Columns = value; } }

        private List<CAD_BoxProperty> _Properties;
        public List<CAD_BoxProperty> Properties { get { return _Properties; } set { _Properties = value; } }

        private List<CAD_BoxFile> _ExistingFiles;
        public List<CAD_BoxFile> ExistingFiles { get { return _ExistingFiles; } set { _ExistingFiles = value; } }
    }


}
