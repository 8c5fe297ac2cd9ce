/*
 * A plain data holder for a stored file's id, name, checksum, discipline and last update time.
 */
using System;

public sealed class FileMetadata
{
    public string FileId { get; set; }
    public string Filename { get; set; }
    public string CheckSum { get; set; }
    public long DisciplineId { get; set; }
    public string DisciplineName { get; set; }
    public DateTime LastUpdatedDate { get; set; }
}
