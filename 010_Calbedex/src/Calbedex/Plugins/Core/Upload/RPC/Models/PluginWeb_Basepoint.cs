namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// A basepoint the upload can use, named by its id.
    /// </summary>
    internal class PluginWeb_Basepoint
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
