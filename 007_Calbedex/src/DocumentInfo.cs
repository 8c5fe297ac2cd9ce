/*
 * Stores a document's numeric id, title, optional date and a key-value pair behind plain getters
 * and setters, and implements IDatedItem by re-exposing those same fields under other names.
 * Nothing is computed or copied; each getter returns the stored value as set.
 */
using System;

public sealed class DocumentInfo : IDatedItem
{
    private long numericId;

    private string title;

    private DateTime? date;

    private Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString keyValue;

    public long GetNumericId()
    {
        return numericId;
    }

    public void SetNumericId(long value)
    {
        numericId = value;
    }

    public string GetTitle()
    {
        return title;
    }

    public void SetTitle(string value)
    {
        title = value;
    }

    public DateTime? GetDate2()
    {
        return date;
    }

    public void SetDate(DateTime? value)
    {
        date = value;
    }

    public Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString GetKeyValue()
    {
        return keyValue;
    }

    public void SetKeyValue(Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString value)
    {
        keyValue = value;
    }

    /// <summary>
    /// Returns the numeric id as an EntityId through that struct's implicit conversion from long.
    /// GetLabel, GetUpdatedDate and GetPair below likewise just forward to the title, date and
    /// key-value getters.
    /// </summary>
    public EntityId GetStatus()
    {
        return GetNumericId();
    }

    public string GetLabel()
    {
        return GetTitle();
    }

    public DateTime? GetUpdatedDate()
    {
        return GetDate2();
    }

    public Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString GetPair()
    {
        return GetKeyValue();
    }
}
