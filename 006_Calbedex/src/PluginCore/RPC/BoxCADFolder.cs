/*
 * Describes one folder as plain get/set properties: an ID, a name, an optional parent ID and a
 * write-permission flag, with no logic of its own.
 */
using System;

namespace PluginCore.RPC
{
    public class BoxCADFolder
    {
        int id;
        string name;
        /// <summary>
        /// Nullable and null by default, so a folder can carry no parent value at all, kept apart
        /// from a parent ID of 0.
        /// </summary>
        System.Nullable<int> parentID;
        bool hasWritePermission;
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public System.Nullable<int> ParentID
        {
            get
            {
                return this.parentID;
            }
            set
            {
                this.parentID = value;
            }
        }
        public bool HasWritePermission
        {
            get
            {
                return this.hasWritePermission;
            }
            set
            {
                this.hasWritePermission = value;
            }
        }
    }
}
