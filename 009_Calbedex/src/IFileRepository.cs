/*
 * File store contract that lists exports, sets a limit, saves, loads by ids and searches by name.
 */
using System.Collections.Generic;

public interface IFileRepository
{
    List<ExportRecord> GetFiles();
    void SetLimit(int limit);
    bool Save(FileRecord file);
    FileLoadResult LoadByIds(List<long> ids);
    List<StoredFile> FindByName(string name);
    StoredFile FindOne(string name);
}
