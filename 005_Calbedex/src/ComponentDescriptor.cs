/*
 * Describes a type as a class-kind component, holding its parameter mappings, its child components
 * and a primitive flag cached from TypeInspector.sle at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class ComponentDescriptor : ComponentBase
{
	private readonly string name;
	private readonly bool isPrimitive;
	public MemberMapping[] Parameters;
	public List<ChildComponent> Children;
	public ComponentDescriptor(Type type, MemberMapping[] parameters, List<ChildComponent> children) : base(type)
	{
		// First throws when TypeInspector.slb yields no strings for the type, so construction
		// fails for such a type.
		name = TypeInspector.slb(type, BindingKind.pldDataCustomProperties).First<string>();
		Parameters = parameters;
		Children = children;
		isPrimitive = TypeInspector.sle(type);
	}

	public override string Name => name;

	public override ElementKind Kind => ElementKind.Class;

	public bool IsPrimitive() => isPrimitive;
}
