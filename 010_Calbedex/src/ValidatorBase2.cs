/*
 * Private checks on a CadExportPackage's files within its WorkingDirectory: that every linked item
 * exists and is non-empty, that the archive exists, and that item paths are distinct. Loops use &=
 * rather than returning early, so every file is examined and each missing one is logged; an empty
 * list passes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

internal sealed class ValidatorBase2 : ValidatorBase<CadExportPackage>
{
    private bool AllFilesExist(List<LinkedFile> files, string folder)
    {
        bool result = true;
        foreach (LinkedFile file in files)
        {
            bool exists = FileExistsInFolder(folder, file.FilePath);
            if (!exists)
            {
                Logger.LogTrace(StringResolver.ResolveString(194169623) + file.FilePath + StringResolver.ResolveString(194169636) + folder, null);
            }
            result &= exists;
        }
        return result;
    }

    private bool FileExistsInFolder(string folder, string fileName)
    {
        // A missing folder gives false before any path is combined.
        if (!Directory.Exists(folder))
        {
            return false;
        }
        return File.Exists(Path.Combine(folder, fileName));
    }

    private bool HasUniqueFileNames(List<LinkedFile> files)
    {
        bool unique = true;
        List<string> seen = new List<string>();
        // Comparison is case-sensitive, and each check scans the whole seen list.
        foreach (string name in files.Select(file => file.FilePath))
        {
            unique &= !seen.Contains(name);
            seen.Add(name);
        }
        return unique;
    }

    private bool AllFilesNonEmpty(List<LinkedFile> files, string folder)
    {
        bool result = true;
        foreach (LinkedFile file in files)
        {
            string fullPath = Path.Combine(folder, file.FilePath);
            // Existence is not checked here; the result rests on what AppUtils.GetFileSize returns
            // for the path.
            result &= AppUtils.GetFileSize(fullPath) > 0L;
        }
        return result;
    }

    private bool LinkedFilesExist(CadExportPackage package)
    {
        return AllFilesExist(package.Items, package.WorkingDirectory);
    }

    private bool LinkedFilesNotEmpty(CadExportPackage package)
    {
        return AllFilesNonEmpty(package.Items, package.WorkingDirectory);
    }

    private bool ArchiveExists(CadExportPackage package)
    {
        return FileExistsInFolder(package.WorkingDirectory, package.archiveFileName);
    }
}
