/*
 * Hands output streams to a native caller through INativeNodeTable. In one mode a single shared
 * stream, either given or created from a path, is returned for every allowed child. In the other
 * mode GetChild creates a new file per child, named from _fileNames. Register closes that
 * per-child file so the next GetChild can open another, and Dispose closes whatever file stream
 * remains.
 */
using System;
using System.IO;
using System.Linq;

internal sealed class ArchiveWriter2 : INativeNodeTable, IDisposable
{
    private string[] _fileNames;
    private ManagedStream _stream;
    private string _directory;
    private uint[] _childIds;
    private bool _singleStream;
    private Stream _fileStream;

    public ArchiveWriter2(Stream stream, uint[] childIds)
    {
        _childIds = childIds;
        _stream = new ManagedStream(stream);
        _singleStream = true;
    }

    public ArchiveWriter2(string path, uint[] childIds)
    {
        _childIds = childIds;
        _singleStream = true;
        _fileStream = File.Create(path);
        _stream = new ManagedStream(_fileStream);
    }

    public ArchiveWriter2(string[] fileNames, string directory, uint[] childIds)
    {
        _fileNames = fileNames;
        _directory = directory;
        _childIds = childIds;
        _singleStream = false;
    }

    public void Dispose()
    {
        // With a caller-supplied stream _fileStream stays null, so that stream is left open here.
        if (_fileStream != null)
        {
            _fileStream.Dispose();
        }
        _fileStream = null;
    }

    public void SetSize(ulong size)
    {
    }

    public void GetSize(ref ulong size)
    {
    }

    public int GetChild(uint childId, out INativeBlob blob, NativeNodeKey mode)
    {
        // An id that is not in _childIds yields a null blob, yet the method still returns 0.
        if (!_childIds.Contains(childId))
        {
            blob = null;
            return 0;
        }

        if (mode == NativeNodeKey.Write)
        {
            if (!_singleStream)
            {
                // childId is used directly as an array position, so every allowed id must index
                // into _fileNames.
                string fileName = _fileNames[(int)childId];
                // Creating the directory is skipped for an empty directory, and Path.Combine then
                // gives just the file name, relative to the current directory.
                if (!string.IsNullOrEmpty(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }
                // This replaces the previous _fileStream reference. It is Register that closes the
                // earlier file between children.
                _fileStream = File.Create(Path.Combine(_directory, fileName));
                _stream = new ManagedStream(_fileStream);
            }
            blob = _stream;
        }
        else
        {
            blob = null;
        }
        return 0;
    }

    public void Remove(NativeNodeKey mode)
    {
    }

    public void Register(ErrorCode errorCode)
    {
        // In single-stream mode the shared stream stays open across all children.
        if (!_singleStream && _fileStream != null)
        {
            _fileStream.Dispose();
            _fileStream = null;
        }
    }
}
