/*
 * Contract resolver that keeps camel-case property names and makes string properties serialize as
 * an empty string instead of null. CreateProperty wraps each qualifying property's value provider
 * in EmptyStringValueProvider, which substitutes the empty string only when values are read.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Reflection;

internal class NullSafeStringContractResolver : CamelCasePropertyNamesContractResolver
{
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        JsonProperty property = base.CreateProperty(member, memberSerialization);
        // NullValueHandling is nullable, so properties with no setting also pass this test; only
        // an explicit Ignore keeps the plain provider and its skipping of nulls.
        if (property.PropertyType == typeof(string) && property.NullValueHandling != NullValueHandling.Ignore)
        {
            property.ValueProvider = new EmptyStringValueProvider(property.ValueProvider);
        }
        return property;
    }

    private sealed class EmptyStringValueProvider : Newtonsoft.Json.Serialization.IValueProvider
    {
        private Newtonsoft.Json.Serialization.IValueProvider inner;

        public EmptyStringValueProvider(Newtonsoft.Json.Serialization.IValueProvider innerProvider)
        {
            if (innerProvider == null)
            {
                throw new ArgumentNullException(StringResolver.ResolveString(1081488998));
            }
            this.inner = innerProvider;
        }

        public object GetValue(object target)
        {
            return this.inner.GetValue(target) ?? String.Empty;
        }

        public void SetValue(object target, object value)
        {
            // Writes pass through unchanged, so deserializing a null still stores null.
            this.inner.SetValue(target, value);
        }
    }
}
