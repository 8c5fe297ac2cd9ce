/*
 * This part of PluginHost declares a serializable nested class with one static readonly instance.
 */
using System;
using App.Export;

public sealed partial class PluginHost : SettingsBase2
{
    [Serializable]
    private sealed class LazyInstance
    {
        public static readonly LazyInstance Instance = new LazyInstance();
    }
}
