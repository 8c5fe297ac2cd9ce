/*
 * Declares the registry with a serializable nested class holding one static instance.
 */
using System;

internal sealed class SharedRegistry : ValidatorBase<ViewModelItem>
{
    [Serializable]
    private sealed class LazyInstance
    {
        public static readonly LazyInstance Instance = new LazyInstance();
    }
}
