// One class under several names: 005 callers name these by their other names.
global using LogRecordBase = ModelBase;
global using RepresentationKind = DocumentKind;
global using FieldKind = ParentModel;
global using EnumValueException = UnexpectedEnumValueException;
