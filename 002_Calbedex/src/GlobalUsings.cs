// Names other parts give classes the build already has (same members and role).
global using BimBuildingId = EntityId;
global using Vector3 = Vector33;
global using DrawingKind = Project;
global using ViewKind = DocumentKind;
global using LanguageTranslation = LanguageEntry;
global using CacheEntry = SettingEntry;
