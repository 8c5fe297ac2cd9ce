// Joins for the point-cloud tree: the processor CreateFromFile makes from the service locator is ImageLoader2
// (the one IPointCloudProcessor, made from an IServiceLocator).
global using bmz = ImageLoader2;
// NativeCallback's context is the archive property id: cem.cs NativeCallback2(uint, ContextPointer, ref NativeVariant)
// is 009 NativeCallback(uint, ArchiveProperty, ref PropVariant), and ArchiveProperty is PropertyId.
global using ContextPointer = PropertyId;
