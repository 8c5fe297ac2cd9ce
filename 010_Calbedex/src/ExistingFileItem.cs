using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class ExistingFileItem : atb
{
    private ExistingFileRef existingFile;

    /// <summary>
    /// A plain wrapper over the field; null is stored as given.
    /// </summary>
    public ExistingFileRef ExistingFile
    {
        get => this.existingFile;
        set => this.existingFile = value;
    }
}
