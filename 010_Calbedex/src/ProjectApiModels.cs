// Records of the project service's answers (IProjectApi); their callers use none of their members.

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
