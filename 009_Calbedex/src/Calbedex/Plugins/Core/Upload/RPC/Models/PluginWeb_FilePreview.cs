/*
 * Wraps a file preview as a raw byte array in a settable Data property that is null until
 * assigned; the setter stores the array reference as given, with no checks.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    #region Classes

    public class PluginWeb_FilePreview
    {
        #region Constructors



        #endregion

        #region Properties

        private byte[] data;
        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        #endregion
    }

    #endregion
}
