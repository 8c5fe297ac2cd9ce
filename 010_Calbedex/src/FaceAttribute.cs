// FaceAttribute (the 010 mesh code's texture coordinate: two components, compared and hashed) is
// the two-component vector Point2D: one type under both names.
global using FaceAttribute = Point2D;
