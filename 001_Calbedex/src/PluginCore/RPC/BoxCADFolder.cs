/*
 * Holds one folder's ID, name, optional parent ID and a write-permission flag as plain get/set
 * properties with no logic.
 */
namespace PluginCore.RPC
{
    public class BoxCADFolder
    {
        #region Private Fields
        private int _ID;
        private string _Name;
        /// <summary>
        /// ParentID is nullable, so a folder can have no parent value. HasWritePermission defaults
        /// to false until set.
        /// </summary>
        private int? _ParentID;
        private bool _HasWritePermission;
        #endregion

        #region Public Properties
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int? ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        public bool HasWritePermission
        {
            get { return _HasWritePermission; }
            set { _HasWritePermission = value; }
        }
        #endregion
    }
}
