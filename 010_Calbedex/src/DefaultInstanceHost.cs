/*
 * Declares a ValidatorBase for UploadModel with a nested serializable holder of one static
 * instance.
 */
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


