// Joins for the point-cloud tree (round 4): FileRecord's format is the capture kind (PointCloudSet compares
// it with PointCloud); the processor CreateFromFile makes from the service locator is ImageLoader2 (the one
// IPointCloudProcessor, made from an IServiceLocator).
global using arr = CaptureElementKind;
global using bmz = ImageLoader2;
