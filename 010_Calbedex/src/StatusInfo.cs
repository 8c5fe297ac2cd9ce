using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

internal sealed class StatusInfo
{
    private string id;
    private string label;
    private string error;
    private string detail;

    public string GetId()
    {
        return id;
    }

    public void SetId(string value)
    {
        id = value;
    }

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }

    public string Error
    {
        get { return error; }
        set { error = value; }
    }

    public string GetDetail()
    {
        return detail;
    }

    public void SetDetail(string value)
    {
        detail = value;
    }
}
