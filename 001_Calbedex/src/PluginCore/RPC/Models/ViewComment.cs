/*
 * Comment tied to a view: title, description, BCF GUID and file name, a location model, photos and
 * a location name.
 */
using System.Collections.Generic;

namespace PluginCore.RPC.Models
{
    public class ViewComment
    {
        public string Title;

        public string Description;

        public string BcfGuid;

        public string BCFFilename;

        public LocationModel Location;

        public List<PostTaskPhoto> Photos;

        public string LocationName;
    }
}
