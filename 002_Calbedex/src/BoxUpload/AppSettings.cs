namespace BoxUpload
{
    /// <summary>
    /// The exporter of the 3D data exchange (V2) export, when the host sets one; the building page tells
    /// it the account of an upload, and it answers the upload token.
    /// </summary>
    internal static class AppSettings
    {
        public static IDataExchangeExport Use3dDataExchangeV2Export;
    }

    internal interface IDataExchangeExport
    {
        void RevitFileExportStep3(long accountId);

        string Check3DV2ExportStatus();
    }
}
