/*
 * Holds one node of a tree: a string key, a URL string, an integer layer and an array of child
 * nodes of the same type. Nesting instances through that array builds the tree, and every member
 * is a plain settable value with no checks.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    internal class PointCloudProcessingNode
    {
        private string key;

        private string childrenURL;

        /// <summary>
        /// Nothing relates this number to the node's actual depth, so whoever builds the tree must
        /// set it.
        /// </summary>
        private int layer;

        /// <summary>
        /// Stays null until assigned, and the property hands out this same array reference, so
        /// callers share and can change it.
        /// </summary>
        private PointCloudProcessingNode[] children;

        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }

        public string ChildrenURL
        {
            get
            {
                return this.childrenURL;
            }
            set
            {
                this.childrenURL = value;
            }
        }

        public int Layer
        {
            get
            {
                return this.layer;
            }
            set
            {
                this.layer = value;
            }
        }

        public PointCloudProcessingNode[] Children
        {
            get
            {
                return this.children;
            }
            set
            {
                this.children = value;
            }
        }
    }
}
