// One class under several names: callers name these by their 004 names.
global using ViewType = DocumentKind;
