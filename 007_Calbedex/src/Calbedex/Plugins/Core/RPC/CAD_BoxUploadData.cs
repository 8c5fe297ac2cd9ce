/*
 * Bundles three lists, of columns, properties and existing files, into one object. Each list
 * starts null, and the getters return the stored list itself, so filling or clearing it through a
 * getter changes this object.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxUploadData
    {
        private System.Collections.Generic.List<BoxCADColumn> columns;

        private System.Collections.Generic.List<CAD_BoxProperty> properties;

        /// <summary>
        /// Each file here carries its own Properties list, separate from the Properties list held
        /// at this level.
        /// </summary>
        private System.Collections.Generic.List<CAD_BoxFile> existingFiles;

        public System.Collections.Generic.List<BoxCADColumn> Columns
        {
            get
            {
                return columns;
            }
            set
            {
                columns = value;
            }
        }

        public System.Collections.Generic.List<CAD_BoxProperty> Properties
        {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }

        public System.Collections.Generic.List<CAD_BoxFile> ExistingFiles
        {
            get
            {
                return existingFiles;
            }
            set
            {
                existingFiles = value;
            }
        }
    }
}
