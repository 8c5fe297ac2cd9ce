/*
 * Newtonsoft contract resolver that keeps camel-case names and wraps string properties so a null
 * value is serialized as an empty string. Properties set to NullValueHandling.Ignore keep their
 * original provider, so they are still omitted when null.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

internal class EmptyStringResolver : CamelCasePropertyNamesContractResolver
{
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        JsonProperty jsonProperty = base.CreateProperty(member, memberSerialization);
        // NullValueHandling is nullable, so a property with no explicit setting is not Ignore and
        // gets wrapped.
        if (jsonProperty.PropertyType == typeof(string) && jsonProperty.NullValueHandling != NullValueHandling.Ignore)
        {
            jsonProperty.ValueProvider = new EmptyStringValueProvider(jsonProperty.ValueProvider);
        }
        return jsonProperty;
    }

    private sealed class EmptyStringValueProvider : IValueProvider
    {
        private IValueProvider inner;

        public EmptyStringValueProvider(IValueProvider inner)
        {
            if (inner == null)
            {
                throw new ArgumentNullException(StringResolver.ResolveString(194216688));
            }
            this.inner = inner;
        }

        public object GetValue(object target)
        {
            // Only reads are substituted; a non-null value passes through unchanged.
            return this.inner.GetValue(target) ?? string.Empty;
        }

        public void SetValue(object target, object value)
        {
            // Writes go straight through, so deserializing can still store null.
            this.inner.SetValue(target, value);
        }
    }
}
