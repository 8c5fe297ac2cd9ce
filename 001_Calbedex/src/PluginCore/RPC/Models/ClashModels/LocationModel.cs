/*
 * Viewpoint data for one location: camera position, direction, up vector and field of view, plus a
 * snapshot, clipping planes, selected, colored and peeled elements, model GUIDs and a BCF location
 * kind. Unlike the Models variant, it stores the camera as separate vectors rather than as a
 * projection object.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
{
    public class LocationModel
    {
        public string Guid;

        public LocationImage Snapshot;

        public Vector3d ViewPoint;

        public Vector3d Direction;

        public Vector3d UpVector;

        public double FieldOfView;

        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes;

        public List<BoxCommentLocationModelComponent> SelectedElements;

        public List<BoxCommentLocationModelColoring> ColorMappings;

        public List<BoxCommentLocationModelComponent> PeelingElements;

        public List<string> ModelGuids;

        public BCF_LocationType LocationType;

        public bool ElementsDefaultHidden;
    }
}
