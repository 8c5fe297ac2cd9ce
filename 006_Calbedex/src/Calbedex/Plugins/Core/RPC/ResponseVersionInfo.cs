/*
 * Response holding two version flags and optional extra text; both flags default to false and the
 * text to null until set.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ResponseVersionInfo
    {
        bool versionValid;
        bool newVersionAvailable;
        string extraInformation;

        public bool VersionValid
        {
            get => versionValid;
            set => versionValid = value;
        }

        public bool NewVersionAvailable
        {
            get => newVersionAvailable;
            set => newVersionAvailable = value;
        }

        public string ExtraInformation
        {
            get => extraInformation;
            set => extraInformation = value;
        }

    }
}
