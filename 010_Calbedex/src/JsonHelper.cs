/*
 * Turns plugin configuration JSON into an IPluginConfig and reads version/flag pairs from keyed
 * string dictionaries. ParseDocument creates an empty PluginConfiguration and passes it with the
 * text to ReadDocument. ReadDocument runs ApplyDocument, then logs and discards any exception.
 * Callers therefore get a configuration object for every non-blank input, holding whatever was
 * applied before any failure.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Calbedex.Plugins.Core.Validation.VersionValidation;

internal static partial class JsonHelper
{
	/// <summary>
	/// One shared options instance lets both Deserialize overloads accept JSON that contains
	/// comments and trailing commas.
	/// </summary>
	private static readonly JsonSerializerOptions SerializerOptions = new JsonSerializerOptions
	{
		ReadCommentHandling = JsonCommentHandling.Skip,
		AllowTrailingCommas = true
	};

	public static IPluginConfig ParseDocument(string json)
	{
		if (string.IsNullOrWhiteSpace(json))
		{
			return null;
		}

		PluginConfiguration configuration = new PluginConfiguration();
		ReadDocument(configuration, json);
		return configuration;
	}

	private static void ReadDocument(PluginConfiguration configuration, string json)
	{
		try
		{
			ApplyDocument(configuration, json);
		}
		catch (JsonException exception)
		{
			Logger.LogTrace(StringResolver.ResolveString(194132264), exception);
		}
		catch (Exception exception)
		{
			Logger.LogTrace(StringResolver.ResolveString(194132175), exception);
		}
	}

	private static List<PluginVersionKey> ParseVersionKeys(List<KeyedDictionary<string>> entries)
	{
		List<PluginVersionKey> result = new List<PluginVersionKey>();
		foreach (KeyedDictionary<string> entry in entries)
		{
			// An entry is dropped if it lacks the version key, lacks the flag key, or has a flag
			// that is not a boolean.
			if (!entry.TryGetValue(StringResolver.ResolveString(194132017), out string version))
			{
				continue;
			}

			if (entry.TryGetValue(StringResolver.ResolveString(194132007), out string flagText))
			{
				// Quotes become spaces and are trimmed, so "\"True\"" becomes True, which
				// bool.TryParse accepts case-insensitively.
				flagText = flagText.Replace('"', ' ').Replace('\'', ' ').Trim();
				if (bool.TryParse(flagText, out bool flag))
				{
					result.Add(new PluginVersionKey(new PluginVersion(version), flag));
				}
			}
		}

		return result;
	}

	private static T Deserialize<T>(string json)
	{
		return JsonSerializer.Deserialize<T>(json, SerializerOptions);
	}

	private static T Deserialize<T>(JsonElement element)
	{
		return JsonSerializer.Deserialize<T>(element, SerializerOptions);
	}
}
