// One class under several names: callers name these by their 001 names.
global using OrientedBoundingBox = TransformData;
global using FolderInfo = ProjectNode;
