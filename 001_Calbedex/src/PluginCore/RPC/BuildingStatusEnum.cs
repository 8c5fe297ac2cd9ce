/*
 * Building processing states, where InvalidValue is 0, so an unset field reads as invalid rather
 * than Empty.
 */
namespace PluginCore.RPC
{
    public enum BuildingStatusEnum
    {
        InvalidValue = 0,
        Empty = 1,
        ProcessingModels = 2,
        ProcessingPreview = 3,
        AwaitingAcceptance = 4,
        ProcessingFull = 5,
        Failed = 6,
        Ready = 7,
    }
}
