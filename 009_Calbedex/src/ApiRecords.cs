// Request and reply records of the generated API client ISheetsClient and of ProjectNotice; their
// callers use none of their members.

internal sealed class SheetDto
{
}

internal sealed class NoticeResult : ModelBase
{
}
