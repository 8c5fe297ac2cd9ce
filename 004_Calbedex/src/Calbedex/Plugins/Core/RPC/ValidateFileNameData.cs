/*
 * Carries a file name, a GUID string and a 64-bit folder ID.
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
