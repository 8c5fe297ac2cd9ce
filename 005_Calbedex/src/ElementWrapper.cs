/*
 * FileBackedItem subclass that reports a cached string as its kind and keeps the base XML output.
 */
using System.Xml.Linq;

internal sealed class ElementWrapper : FileBackedItem
{
	[System.Runtime.CompilerServices.SpecialName]
	public override string Kind()
	{
		return ResourceStringCache.GetString(-1250885166);
	}
	public override XElement ToXElement()
	{
		return base.ToXElement();
	}
}
