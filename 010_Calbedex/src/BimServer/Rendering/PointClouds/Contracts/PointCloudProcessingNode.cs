/*
 * A mutable tree node holding a string key, a string reference for its children, an integer layer
 * and an array of child nodes of the same type, so nodes nest recursively.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    internal class PointCloudProcessingNode
    {
        private string _key;

        private string _childrenURL;

        /// <summary>
        /// Stays null until the Children setter assigns it; nothing here ties it to ChildrenURL or
        /// Layer.
        /// </summary>
        private PointCloudProcessingNode[] _children;

        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        private int _layer;

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string ChildrenURL
        {
            get
            {
                return _childrenURL;
            }
            set
            {
                _childrenURL = value;
            }
        }

        public int Layer
        {
            get
            {
                return _layer;
            }
            set
            {
                _layer = value;
            }
        }

        public PointCloudProcessingNode[] Children
        {
            get
            {
                return _children;
            }
            set
            {
                _children = value;
            }
        }
    }
}
