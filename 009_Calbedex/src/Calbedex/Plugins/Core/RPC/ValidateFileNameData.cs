/*
 * Request data naming a file, its GUID string and a 64-bit folder id.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ValidateFileNameData
    {
        public string FileName { get; set; }

        public string GUID { get; set; }

        public long FolderID { get; set; }
    }
}
