// One class under several names: callers name these by their 001 names.
global using IValueProvider = IValueHolder;
global using OrientedBoundingBox = TransformData;
