// Records named by the fields of SheetData; their callers use none of their members.

internal sealed class SheetItem
{
}

internal sealed class SheetOwner
{
}
