/// <summary>
/// Maps rollback responses to batch results: CommitInProgress, UploadAlreadyCommitted and
/// RollbackSuccessful give CommitInProgress, CheckoutUncommitted and CheckoutFailed, while
/// UnknownError and any other value give Unknown.
/// </summary>
internal static class RollbackResponseExtensions
{
    public static BatchResult ToStatus(this RollbackProtocol.RollbackResponseEnum type)
    {
        switch (type)
        {
            default:
                return BatchResult.Unknown;
            case RollbackProtocol.RollbackResponseEnum.CommitInProgress:
                return BatchResult.ConcreteProject_CommitInProgress;
            case RollbackProtocol.RollbackResponseEnum.UploadAlreadyCommitted:
                return BatchResult.ConcreteProject_CheckoutUncommitted;
            case RollbackProtocol.RollbackResponseEnum.RollbackSuccessful:
                return BatchResult.ConcreteProject_CheckoutFailed;
            case RollbackProtocol.RollbackResponseEnum.UnknownError:
                return BatchResult.Unknown;
        }
    }
}
