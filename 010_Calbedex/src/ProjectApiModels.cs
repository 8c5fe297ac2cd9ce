// Records of the project service's answers (IProjectApi) that no file of the first commit defines;
// written from their callers, which use none of their members yet.

public sealed class AllocationSummary
{
}

public sealed partial class ExportHandle
{
}

public sealed class GroupRecord
{
}

public sealed class OwnerRecord
{
}

public sealed class ShareRequest
{
}

public sealed class ShareResult
{
}
