/*
 * Mutable holder for an import's building model id and its error and warning lists; the lists
 * start empty but the setters can replace them, even with null.
 */
using System.Collections.Generic;

internal sealed class ImportResult
{
    private long buildingModelId;
    private List<string> errors = new List<string>();
    private List<string> warnings = new List<string>();

    public ImportResult()
    {
    }

    public long BuildingModelId {
        get => buildingModelId;
        set => buildingModelId = value;
    }

    public List<string> Errors {
        get => errors;
        set => errors = value;
    }

    public List<string> Warnings {
        get => warnings;
        set => warnings = value;
    }
}
