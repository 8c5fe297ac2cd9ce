/*
 * Base JSON converter that turns integer or string tokens into text, passes it to the subclass
 * Parse, and writes values back as their ToString text.
 */
using System;
using Newtonsoft.Json;

/// <summary>
/// Json序列化转换拓展类型。
/// </summary>
internal abstract class ParsingJsonConverter<T0> : JsonConverter<T0>
{
	public override T0 ReadJson(JsonReader reader, Type objectType, T0 existingValue, bool hasExistingValue, JsonSerializer serializer)
	{
		string flag = default;
		T0 result = default;
		// Any other token, such as null or a float, leaves the text null, and Parse receives null.
		if (reader.Value is int || reader.Value is long)
		{
			flag = reader.Value.ToString();
		}
		else if (reader.Value is string valueString)
		{
			flag = valueString;
		}

		try
		{
			result = Parse(flag);
		}
		catch (ArgumentException e)
		{
			// Keeps the parse message and inner exception.
			throw new JsonSerializationException(e.Message, e);
		}

		return result;
	}

	public override void WriteJson(JsonWriter writer, T0 value, JsonSerializer serializer)
	{
		writer.WriteValue(value.ToString());
	}

	/// <summary>
	/// 解析文本值。
	/// </summary>
	/// <param name="source">数值或文本</param>
	/// <returns>解析结果</returns>
	internal abstract T0 Parse(string source);
}
