/*
 * Viewpoint record: a snapshot, clipping planes, selected, colored and peeled components, a
 * default-hidden flag and a camera projection. A ViewComment holds one as its Location.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models
{
    public class LocationModel
    {
        public string Guid;
        public LocationImage Snapshot;
        public List<ClippingPlane> ClippingPlanes;
        public List<Component> SelectedElements;
        public List<Coloring> ColorMappings;
        public List<Component> PeelingElements;
        public bool ElementsDefaultHidden;
        public BaseProjection CameraProjection;
    }
}
