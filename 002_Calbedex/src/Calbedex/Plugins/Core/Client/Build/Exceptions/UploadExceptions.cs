using System;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Build.Exceptions
{
    /// <summary>
    /// Written for this project from its callers (KnownServerException): the server said the model
    /// changed or the upload was refused while it ran.
    /// </summary>
    internal sealed class ChangeDuringUploadException : Exception
    {
        public ChangeDuringUploadException(string message, XElement command, string url) : base(message)
        {
        }
    }

    /// <summary>
    /// Written for this project from its callers (KnownServerException): the server said another
    /// upload is still running.
    /// </summary>
    internal sealed class UploadInProgressException : Exception
    {
        public UploadInProgressException(string message, XElement command, string url) : base(message)
        {
        }
    }
}
