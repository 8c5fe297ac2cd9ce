// One class under several names: callers in 009 name these by their other names.
global using Diagnostics2 = Logger;
// The single-item reply of the generated API clients: 010 IItemClient/IResourceClient/IDocumentClient
// return ShardInfo where the 009 copies (ISheetsClient, IFilesClient) return FileResult.
global using FileResult = ShardInfo;
