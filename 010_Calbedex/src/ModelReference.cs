/// <summary>
/// Holder for a message source, a name and a location; Create fills all three public fields in one
/// call.
/// </summary>
public sealed class ModelReference
{
	public Messages.IMessage Source;

	public string Name;

	public string Location;

	public static ModelReference Create(Messages.IMessage source, string name, string location)
	{
		ModelReference reference = new ModelReference();
		reference.Source = source;
		reference.Name = name;
		reference.Location = location;
		return reference;
	}
}
