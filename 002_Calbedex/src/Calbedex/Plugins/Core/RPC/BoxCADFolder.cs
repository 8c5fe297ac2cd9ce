/*
 * Describes a folder by its ID, its name, a nullable ParentID and a write-permission flag. It also
 * holds two optional lists of metadata IDs, one for drawings and one for models.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFolder
    {
        public EntityId ID { get; set; }

        public string Name { get; set; }

        public EntityId? ParentID { get; set; }

        public bool HasWritePermission { get; set; }

        [DataMember(IsRequired = false)]
        public List<EntityId> RequiredDrawingMetadata { get; set; }

        [DataMember(IsRequired = false)]
        public List<EntityId> RequiredModelMetadata { get; set; }

    }
}
