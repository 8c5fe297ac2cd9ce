/*
 * An upload request for one drawing. The constructor copies the sheet number, external id and
 * source model guid from the file record. The status stays null until SetStatus stores it.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

public sealed class DrawingUploadItem : UploadRequestBase
{
    private string _sheetNumber;
    private string _status;

    public DrawingUploadItem(PluginWeb_File file) : base(file)
    {
        SetSheetNumber(file.SheetNumber);
        DrawingExternalId = file.DrawingExternalId;
        SourceModelGuid = file.SourceModelGuid;
    }

    public string GetSheetNumber() => _sheetNumber;
    private void SetSheetNumber(string sheetnumber) => _sheetNumber = sheetnumber;

    public string DrawingExternalId { get; set; }
    public string SourceModelGuid { get; private set; }
    public string GetStatus() => _status;
    private void StoreStatus(string status) => _status = status;
    public void SetStatus(string status) => StoreStatus(status);
}
