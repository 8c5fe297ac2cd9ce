/// <summary>
/// Integer enums for field, capture, feature, authentication and CAD application kinds. The first
/// three use zero or below for unknown or invalid values.
/// </summary>
public enum FieldType : int
{
  Unknown = 0,
  Text    = 1,
  Date    = 2,
  List    = 3,
  Folder  = 4,
}

public enum CaptureKind : int
{
  Unknown    = -1,
  Invalid    = 0,
  PointCloud = 1,
  Image360   = 2,
  Image2D    = 3,
}

public enum PluginFeature : int
{
  Unknown         = 0,
  Comments        = 1,
  Upload          = 2,
  ClashDetection  = 3,
  ModelSelection  = 4,
  ModelValidation = 5,
  PointCloud      = 6,
  Collab          = 7,
}

internal enum AuthMethod : int
{
  NordeBexAuth  = 1,
  ServiceToken = 2,
}


internal enum CadApplication : int
{
  Revit      = 1,
  ArchiCAD   = 2,
  Navisworks = 3,
  Tekla      = 4,
}

