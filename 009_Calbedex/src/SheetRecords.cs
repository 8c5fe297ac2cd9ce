// Records named by the fields of SheetData that no file of the first commit defines; written
// from their callers, which use none of their members.

internal sealed class SheetItem
{
}

internal sealed class SheetOwner
{
}
