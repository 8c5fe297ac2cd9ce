/*
 * Turns a RollbackResponseEnum into the RollbackResult of the same name and maps any other value
 * to UnknownError.
 */
using Calbedex.Plugins.Core.Enums;

internal static class RollbackResponseExtensions
{
    public static RollbackResult ToRollbackResult(this RollbackResponseEnum myEnum)
    {
        switch (myEnum)
        {
            case RollbackResponseEnum.CommitInProgress:
                return RollbackResult.CommitInProgress;
            case RollbackResponseEnum.UploadAlreadyCommitted:
                return RollbackResult.UploadAlreadyCommitted;
            case RollbackResponseEnum.RollbackSuccessful:
                return RollbackResult.RollbackSuccessful;
            // Covers every value without a named case, including undefined casts.
            default:
                return RollbackResult.UnknownError;
        }
    }
}
