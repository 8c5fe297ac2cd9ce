/*
 * Holds one export outcome, a status plus a message; Create sets both fields together.
 */
using System;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Navisworks;
using Progress = Autodesk.Navisworks.Api.Progress;

public sealed class ExportResult
{
    public static ExportResult Create(ExportStatus status, string message)
    {
        return new ExportResult {status = status, message = message};
    }

    public ExportStatus status;
    public string message;
}
