// One class under several names: callers name these by their 009 names.
global using SceneTransform = TransformData;
