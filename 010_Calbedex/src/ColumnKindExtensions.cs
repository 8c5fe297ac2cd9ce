/// <summary>
/// Maps the ColumnType values Text, Date and List to the ParentModel values of the same name, and
/// any other value to Unknown.
/// </summary>
internal static class ColumnKindExtensions
{
	internal static ParentModel ToColumnKind(this ColumnType columnType)
	{
		switch (columnType)
		{
		case ColumnType.Text:
			return ParentModel.Text;
		case ColumnType.Date:
			return ParentModel.Date;
		case ColumnType.List:
			return ParentModel.List;
		default:
			return ParentModel.Unknown;
		}
	}
}
