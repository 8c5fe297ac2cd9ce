using System;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Build.Exceptions
{
    /// <summary>
    /// The server said the model changed or the upload was refused while it ran.
    /// </summary>
    internal sealed class ChangeDuringUploadException : Exception
    {
        public ChangeDuringUploadException(string message, XElement command, string url) : base(message)
        {
        }
    }

    /// <summary>
    /// The server said another upload is still running.
    /// </summary>
    internal sealed class UploadInProgressException : Exception
    {
        public UploadInProgressException(string message, XElement command, string url) : base(message)
        {
        }
    }
}
