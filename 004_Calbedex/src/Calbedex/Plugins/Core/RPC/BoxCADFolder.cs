/*
 * Describes one folder in an RPC upload exchange: an ID, a name, an optional parent ID, a
 * write-permission flag and two integer lists for required drawing and model metadata. Each value
 * is stored as given; ID defaults to 0 and both lists to null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFolder
    {
        private int _iD;

        private string _name;

        /// <summary>
        /// Nullable, so a missing parent stays null instead of colliding with a real ID such as 0.
        /// </summary>
        private int? _parentID;

        private bool _hasWritePermission;

        private List<int> _requiredDrawingMetadata;

        private List<int> _requiredModelMetadata;

        public int ID { get => _iD;

            set
            {
                _iD = value;
            }
        }

        public string Name { get => _name;

            set
            {
                _name = value;
            }
        }

        public int? ParentID { get => _parentID;

            set
            {
                _parentID = value;
            }
        }

        public bool HasWritePermission { get => _hasWritePermission;

            set
            {
                _hasWritePermission = value;
            }
        }

        /// <summary>
        /// Optional in the data contract; it stays null when the payload omits it, so readers must
        /// check before iterating.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<int> RequiredDrawingMetadata { get => _requiredDrawingMetadata;

            set
            {
                _requiredDrawingMetadata = value;
            }
        }

        [DataMember(IsRequired = false)]
        public List<int> RequiredModelMetadata { get => _requiredModelMetadata;

            set
            {
                _requiredModelMetadata = value;
            }
        }
    }
}
