// NativeCallback's context is the archive property id: DisciplinePropertyProvider.cs NativeCallback2(uint, ContextPointer, ref NativeVariant)
// is 009 NativeCallback(uint, ArchiveProperty, ref PropVariant), and ArchiveProperty is PropertyId.
global using ContextPointer = PropertyId;
