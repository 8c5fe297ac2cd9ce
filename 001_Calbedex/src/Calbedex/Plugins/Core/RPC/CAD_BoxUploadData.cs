/*
 * Groups the data for a box upload over RPC: the column list, the shared property list, and the
 * files already present as CAD_BoxFile entries. Each list is stored exactly as given and starts
 * null, because no constructor creates them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxUploadData
    {
        private List<BoxCADColumn> _columns;
        private List<CAD_BoxProperty> _properties;
        private List<CAD_BoxFile> _existingFiles;


        [DataMember]
        public List<BoxCADColumn> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        [DataMember]
        public List<CAD_BoxProperty> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        [DataMember]
        public List<CAD_BoxFile> ExistingFiles
        {
            get { return _existingFiles; }
            set { _existingFiles = value; }
        }
    }


}
