// Part 010 (geometry) joins:
// BinaryDataBlock: the model parts' block of a data file (FromXml over file names, FilePath, Offset, Count) = 009 BinaryDataReference.
global using BinaryDataBlock = BinaryDataReference;
// DisposableHandle: the resource a model part holds (Dispose only) = IDisposable, as ResourceHandle.
global using DisposableHandle = System.IDisposable;
// BoundingBox4: the offset/scale/rotation/swap box of a MeasuredFeature (MinX, MinY, MaxX, MaxY, IsValid) = 001 Bounds (010 BoundingBox4.cs is its twin, out).
global using BoundingBox4 = Bounds;
