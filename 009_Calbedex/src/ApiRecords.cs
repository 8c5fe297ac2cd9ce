// Request and reply records of the generated API client ISheetsClient and of ProjectNotice that
// no file of the first commit defines; written from their callers, which use none of their
// members.

internal sealed class SheetDto
{
}

internal sealed class NoticeResult : ModelBase
{
}
