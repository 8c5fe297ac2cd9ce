// One class under several names: callers in 006 name these by their other names.
global using LoginResult = TextEventArgs;
global using BuildingBaseId = EntityId;
global using CachedData = ModelBase;
