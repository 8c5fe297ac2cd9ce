/*
 * Wraps a PluginWeb_File as a drawing sheet record, passing the file to the base class aka and
 * copying the sheet number, drawing external id and source model guid when it is built. The sheet
 * number and source model guid have only private setters, so they keep their constructor values.
 * The drawing external id and the custom name can change later. The custom name starts as null
 * because the constructor never sets it.
 */
using System.Runtime.CompilerServices;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public sealed class DrawingSheetRecord : aka
{
    private string sheetNumber;
    private string drawingExternalId;
    private string sourceModelGuid;
    private string customName;

    /// <summary>
    /// The values are read once here, so later changes to the file's properties do not reach this
    /// record.
    /// </summary>
    public DrawingSheetRecord(PluginWeb_File file) : base(file)
    {
        this.SetSheetNumber(file.SheetNumber);
        this.DrawingExternalId = file.DrawingExternalId;
        this.SourceModelGuid = file.SourceModelGuid;
    }

    public string GetSheetNumber()
    {
        return this.sheetNumber;
    }

    private void SetSheetNumber(string value)
    {
        this.sheetNumber = value;
    }

    public string DrawingExternalId
    {
        get
        {
            return this.drawingExternalId;
        }
        set
        {
            this.drawingExternalId = value;
        }
    }

    public string SourceModelGuid
    {
        get
        {
            return this.sourceModelGuid;
        }
        private set
        {
            this.sourceModelGuid = value;
        }
    }

    public string GetCustomName()
    {
        return this.customName;
    }

    private void StoreCustomName(string value)
    {
        this.customName = value;
    }

    /// <summary>
    /// This is the only public way to change the custom name, and it forwards straight to
    /// StoreCustomName.
    /// </summary>
    public void SetCustomName(string value)
    {
        this.StoreCustomName(value);
    }
}
