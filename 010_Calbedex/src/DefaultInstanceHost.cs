using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class DefaultInstanceHost : ValidatorBase<UploadModel>
{
    [Serializable]
    private sealed class InstanceHolder
    {
        public static readonly InstanceHolder Instance = new InstanceHolder();
    }
}


internal sealed class ExistingFileItem : atb
{
    private ExistingFileRef existingFile;

    public ExistingFileRef ExistingFile
    {
        get => this.existingFile;
        set => this.existingFile = value;
    }
}
