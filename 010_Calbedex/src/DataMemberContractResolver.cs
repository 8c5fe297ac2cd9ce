using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

internal sealed class DataMemberContractResolver : EmptyStringResolver
{
	protected override JsonProperty CreateProperty(MemberInfo classMember, MemberSerialization signature)
	{
		JsonProperty jsonProperty = base.CreateProperty(classMember, signature);
		// Only an exact SkipJsonAttribute type matches; subclasses of it do not cause the member
		// to be ignored.
		bool flag = jsonProperty.AttributeProvider.GetAttributes(false).Any((Attribute attribute) => attribute.GetType() == typeof(SkipJsonAttribute));
		jsonProperty.Ignored = flag;
		DataMemberAttribute dataMemberAttribute = classMember.GetCustomAttributes(typeof(DataMemberAttribute), true).FirstOrDefault() as DataMemberAttribute;
		// Members without DataMemberAttribute are treated as required, so the key must be present
		// in JSON although its value may be null.
		bool flag2 = ((dataMemberAttribute != null) ? dataMemberAttribute.IsRequired : true);
		if (flag2)
		{
			jsonProperty.Required = Required.AllowNull;
		}
		else
		{
			jsonProperty.Required = Required.Default;
		}
		return jsonProperty;
	}
}
