// Part 010: one class under several names (callers name these by their other names).
global using ProgramElement = Calbedex.Plugins.Core.RPC;
global using ApiResponse = ModelBase;
global using ModuleEntry = ModuleKind;
global using ArchiveHeader = Point2D;
global using ApiEntity = ModelBase;
global using EmptyStringResolver = EmptyStringContractResolver;
// ResourceHandle: the disposable resource BaseShape, LayerSettings and ViewerBundle hold (Dispose only) = IDisposable.
global using ResourceHandle = System.IDisposable;
