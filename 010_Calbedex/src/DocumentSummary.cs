/// <summary>
/// Uploadelement dannet ud fra en filpost.
/// </summary>
public sealed class DocumentSummary : UploadItemBase
{
    /// <summary>
    /// Held only by this subclass; the other properties go through setters on UploadItemBase.
    /// </summary>
    private string _author2;
    private string _notes;

    /// <summary>
    /// Konstruerer et DocumentSummary fra en filpost.
    /// </summary>
    public static DocumentSummary FromSource(FileRecord3 record)
    {
        // Metadata is read with ?. each time, so a record without metadata leaves Title, Author2
        // and Notes null instead of throwing.
        DocumentSummary summary = new DocumentSummary();
        summary.SetFileName(record.GetContentType());
        summary.SetFileSize(record.GetFileSize());
        FileMetadata metadata = record.GetMetadata();
        summary.Title = metadata?.GetTitle();
        summary.SetLastModified(record.GetUploadedAt());
        summary.SetAuthor(record.GetOwnerName());
        summary.SetDescription(record.GetLabel());
        summary.SetCategory(record.GetNativeFormat());
        summary.SetAuthor2(record.GetMetadata()?.GetAuthor());
        summary.SetRevision(record.FileName);
        summary.SetNotes(record.GetMetadata()?.GetNotes());
        // The label feeds both the description and the parsed version, so both derive from the
        // same text.
        summary.SetVersion(Source.ParseVersion(record.GetLabel()));
        return summary;
    }

    public string GetAuthor2()
    {
        return _author2;
    }

    public void SetAuthor2(string author2)
    {
        _author2 = author2;
    }

    public string GetNotes()
    {
        return _notes;
    }

    public void SetNotes(string notes)
    {
        _notes = notes;
    }
}
