/*
 * Gathers in one object the lists of BoxCADColumn, BoxCADFolder, BoxCADFile and
 * BoxCADPackageUploadItem entries, plus status-column and package-required flags, that an RPC
 * exchange carries. Each list is held by reference and starts as null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADUploadData
    {
        private List<BoxCADColumn> _columns;

        private List<BoxCADFolder> _folders;

        private List<BoxCADFile> _files;

        private bool _showStatusColumn;

        private List<BoxCADPackageUploadItem> _packageUploadItems;

        private bool _packageRequired;

        public List<BoxCADColumn> Columns { get => _columns;

            set
            {
                _columns = value;
            }
        }

        public List<BoxCADFolder> Folders { get => _folders;

            set
            {
                _folders = value;
            }
        }

        public List<BoxCADFile> Files { get => _files;

            set
            {
                _files = value;
            }
        }

        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get => _showStatusColumn; set => _showStatusColumn = value; }

        /// <summary>
        /// Optional in the contract; it stays null when omitted, so readers should not assume an
        /// empty list.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get => _packageUploadItems; set => _packageUploadItems = value; }

        /// <summary>
        /// Optional as well; when it is absent the flag reads false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PackageRequired { get => _packageRequired; set => _packageRequired = value; }
    }
}
