/*
 * Carries a file name, a GUID string and a 64-bit folder ID together; the folder ID defaults to 0
 * and the strings to null.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ValidateFileNameData
    {
        private string _fileName;
        private string _GUID;
        private long _FolderID;
        public string FileName { get { return _fileName; } set { _fileName = value; } }
        public string GUID { get { return _GUID; } set { _GUID = value; } }
        public long FolderID { get { return _FolderID; } set { _FolderID = value; } }
    }
}
