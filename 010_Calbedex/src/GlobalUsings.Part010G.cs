// Part 010 round 4 (geometry) joins:
// BinaryDataBlock: the model parts' block of a data file (FromXml over file names, FilePath, Offset, Count) = 009 BinaryDataReference.
global using BinaryDataBlock = BinaryDataReference;
// DisposableHandle: the resource a model part holds (Dispose only) = IDisposable, as ResourceHandle.
global using DisposableHandle = System.IDisposable;
