/*
 * Makes Json.NET write null string properties as empty strings while keeping the camel-case naming
 * of the base resolver. CreateProperty builds each property as usual and then wraps the value
 * provider of string properties. The wrapper changes only reads, so values are written with the
 * substitution but read back unchanged.
 */
using Newtonsoft.Json.Serialization;
using System;
using System.Reflection;
using Newtonsoft.Json;

/// <summary>
/// JSONシリアル化のためのカスタム契約リゾルバークラス。<br/>
/// このClassはCamelCasePropertyNamesContractResolverを継承しています。
/// </summary>
internal class EmptyStringContractResolver : CamelCasePropertyNamesContractResolver
{
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        JsonProperty jsonProperty = base.CreateProperty(member, memberSerialization);

        // 対象がstring型の場合、nullを空文字に変換するプロパティに置き換え
        if (jsonProperty.PropertyType == typeof(string) && jsonProperty.NullValueHandling.GetValueOrDefault() != 
NullValueHandling.Ignore)
        {
            // GetValueOrDefault treats an unset NullValueHandling as Include, so only properties
            // set to Ignore stay unwrapped. Wrapping them would turn null into "" and stop
            // Json.NET from omitting them.
            jsonProperty.ValueProvider = new EmptyStringValueProvider(jsonProperty.ValueProvider);
        }

        return jsonProperty;
    }

    /// <summary>
    /// JSONシリアル化時にnullを返さないように調整したプロパティクラス。
    /// </summary>
    private sealed class EmptyStringValueProvider : Newtonsoft.Json.Serialization.IValueProvider
    {
        private Newtonsoft.Json.Serialization.IValueProvider innerProvider;

        public EmptyStringValueProvider(Newtonsoft.Json.Serialization.IValueProvider 元プロパティ)
        {
            if (元プロパティ == null)
            {
                throw new ArgumentNullException(ResourceStringCache.GetString(-1250936794));
            }

            innerProvider = 元プロパティ;
        }

        public object GetValue(object target)
        {
            // A null from the wrapped provider becomes "", so a null Name is written as "name":
            // "".
            return innerProvider.GetValue(target) ?? string.Empty;
        }

        public void SetValue(object target, object value)
        {
            // Writes go straight through, so a JSON null still deserializes to null.
            innerProvider.SetValue(target, value);
        }
    }
}
