/*
 * Carries upload data as a plain property bag: column, folder, file and package item lists, plus
 * two flags. Each property only reads or writes its private field with no checks, so an assigned
 * list is held by reference.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;




namespace PluginCore.RPC
{
    public class BoxCADUploadData
    {
        /// <summary>
        /// All four list fields start null and stay null until assigned, so readers must handle
        /// null as well as an empty list.
        /// </summary>
        private List<BoxCADColumn> _Columns;
        private List<BoxCADFolder> _Folders;
        private List<BoxCADFile> _Files;
        /// <summary>
        /// Explicitly false, the same as the bool default, so it reads false until it is set.
        /// </summary>
        private bool _ShowStatusColumn = false;
        private List<BoxCADPackageUploadItem> _PackageUploadItems;
        private bool _PackageRequired;


        public List<BoxCADColumn> Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }

        public List<BoxCADFolder> Folders
        {
            get { return _Folders; }
            set { _Folders = value; }
        }

        public List<BoxCADFile> Files
        {
            get { return _Files; }
            set { _Files = value; }
        }

        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn
        {
            get { return _ShowStatusColumn; }
            set { _ShowStatusColumn = value; }
        }

        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems
        {
            get { return _PackageUploadItems; }
            set { _PackageUploadItems = value; }
        }


        [DataMember(IsRequired = false)]
        public bool PackageRequired
        {
            get { return _PackageRequired; }
            set { _PackageRequired = value; }
        }



    }


}
