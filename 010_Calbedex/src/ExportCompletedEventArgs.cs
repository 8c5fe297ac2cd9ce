/*
 * Carries an export result and a file name to event handlers. The constructor also writes the
 * message into the given result object.
 */
using System;

public sealed class ExportCompletedEventArgs : EventArgs
{
    private ExportResult result;
    private string fileName;

    public ExportCompletedEventArgs(ExportResult context, string message = "", string name = "")
    {
        result = context;
        FileName = name;
        context.Message = message;
        // Any message other than string.Empty, null included, marks the result successful; the
        // empty default leaves IsSuccess unchanged.
        if (message != string.Empty)
        {
            context.IsSuccess = true;
        }
    }

    public ExportResult GetContext()
    {
        return result;
    }

    public void SetContext(ExportResult result)
    {
        this.result = result;
    }

    public string FileName
    {
        get
        {
            return fileName;
        }
        set
        {
            fileName = value;
        }
    }
}
