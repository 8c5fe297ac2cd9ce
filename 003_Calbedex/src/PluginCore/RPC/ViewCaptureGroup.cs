/*
 * Plain data holder pairing an integer ID with a name, without logic.
 */
using System;
using System.Drawing.Imaging;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;
using Autodesk.Navisworks.Api.DocumentParts;
using System.Windows.Forms;

namespace PluginCore.RPC
{
    public class ViewCaptureGroup
    {
        public int ID { get; set; }

        /// <summary>
        /// Nothing here checks for null or empty names.
        /// </summary>
        public String Name { get; set; }
    }
}
