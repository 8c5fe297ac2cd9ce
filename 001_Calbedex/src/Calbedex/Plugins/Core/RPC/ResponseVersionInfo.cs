/*
 * Reports the result of a version check: whether the version is valid, whether a newer one exists,
 * and optional extra text. The two flags are independent and both default to false.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ResponseVersionInfo
    {
        private bool _versionValid;
        private bool _newVersionAvailable;
        private string _extraInformation;
        public bool VersionValid { get { return _versionValid; } set { _versionValid = value; } }
        public bool NewVersionAvailable { get { return _newVersionAvailable; } set { _newVersionAvailable = value; } }
        public string ExtraInformation { get { return _extraInformation; } set { _extraInformation = value; } }
    }
}
