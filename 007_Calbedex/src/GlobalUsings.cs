// One class under several names: callers in 006 and 007 name these by their other names.
global using DoubleVector3 = Vector33;
global using LoginArgs = TextEventArgs;
global using ValueSource = Matrix4;
global using EntityBase = ModelBase;
global using ResponseBase = ModelBase;
global using EntityID = EntityId;
global using LanguageRecord = LanguageEntry;
global using UploadRequestBase = ValidatedModel;
global using WindowContent = System.Windows.Controls.ContentControl;
