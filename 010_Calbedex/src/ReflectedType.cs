/*
 * Class-kind type reference for a runtime type, named by the first constructor argument of an
 * attribute on it, carrying field and case lists and a nullability flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class ReflectedType : TypeReference
{
	public ReflectedType(Type type, ReflectedField[] fields, List<ReflectedCase> cases) : base(type)
	{
		// First throws if the attribute yields no constructor arguments.
		this.name = ReflectionHelper.GetAttribute(type, MemberKinds.Name).GetValueFromConstructorArguments().First();
		this.Fields = fields;
		this.Cases = cases;
		this.isNullable = ReflectionHelper.IsNullable(type);
	}

	public override string Name
	{
		get
		{
			return this.name;
		}
	}

	public bool IsNullable()
	{
		return this.isNullable;
	}

	public override TypeKind GetTypeKind()
	{
		return TypeKind.Class;
	}

	private readonly string name;

	public ReflectedField[] Fields;

	public List<ReflectedCase> Cases;

	private readonly bool isNullable;
}
