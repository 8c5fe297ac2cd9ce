using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.RPC;

namespace BoxUpload
{
    /// <summary>
    /// Stand-in, written for this project, for the Box/CAD upload client of the upload page, whose code
    /// (routes, addresses) is not in the repository. Answers from an in-memory store that only a test or
    /// the host stand-in fills; empty until filled (then every call fails as an unreachable server).
    /// </summary>
    public sealed class UploadClient
    {
        /// <summary>Upload data per model title.</summary>
        public static readonly Dictionary<string, BoxCADUploadData> UploadData = new Dictionary<string, BoxCADUploadData>();

        /// <summary>The answer to a validation; none until set.</summary>
        public static ValidationResult Validation;

        /// <summary>The project's Box/CAD settings per account.</summary>
        public static readonly Dictionary<long, BoxCADSettings> UploadInfo = new Dictionary<long, BoxCADSettings>();

        public sealed class UploadException : Exception
        {
            public UploadException(string message) : base(message) { }
        }

        public sealed class ConnectionException : Exception
        {
        }

        public UploadClient(string serverAddress, EntityId projectId, string accessToken)
        {
        }

        public BoxCADUploadData GetUploadData(List<KeyValueStringString> drawings, bool include3DFile, string modelName, int? buildingModelId, int buildingBaseId)
        {
            BoxCADUploadData data;
            if (!UploadData.TryGetValue(modelName, out data)) throw new ConnectionException();
            return data;
        }

        public BoxCADSettings GetUploadInfo(long accountId, int buildingModelId)
        {
            BoxCADSettings settings;
            if (!UploadInfo.TryGetValue(accountId, out settings)) throw new ConnectionException();
            return settings;
        }

        public ValidationResult Validate(List<BoxCADFile> files, List<string> deletedDrawingExternalIds, int buildingBaseId, bool skipWarnings)
        {
            if (Validation == null) throw new ConnectionException();
            return Validation;
        }
    }
}
