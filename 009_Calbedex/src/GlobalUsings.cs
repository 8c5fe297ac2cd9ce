// One class under several names: callers name these by their 009 names.
global using IRangeSetter = IRangeCallback;
global using IValueWrapper = IBoxedValue;
global using SceneTransform = TransformData;
