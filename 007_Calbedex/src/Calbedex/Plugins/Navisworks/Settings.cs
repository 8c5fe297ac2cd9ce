/*
 * Provides plugin settings as a lazily loaded singleton read from XML, and a subclass of Settings
 * in the same assembly may supply the fields. Instance calls Load, which picks the type through
 * FindType and constructs it. It then deserializes from a per-user file in the application-data
 * folder if one exists, and otherwise from an XML file beside the assembly. An absent, empty or
 * unreadable file yields the default-constructed instance, while a reflection failure yields null.
 * Save writes to the per-user file only, and Compare checks two instances field by field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Navisworks
{
	public class Settings
	{
		private static Settings _instance;

		/// <summary>
		/// Fields keep these initial values when the XML omits them, since XmlSerializer constructs
		/// the object before filling the elements it finds.
		/// </summary>
		public bool WriteRFA;

		public bool WriteUnknownInstances = true;

		public bool WriteDC3 = true;

		public bool RfaHttpService;

		public bool ExternalRFA = true;

		public bool AllowTwoSidedPolygons = true;

		public string tempDir;

		protected Settings()
		{
		}

		public static Settings Instance
		{
			get
			{
				// A null result from Load leaves the cache empty, so the next read tries loading
				// again.
				if (Settings._instance == null)
				{
					Settings._instance = Settings.Load();
				}
				return Settings._instance;
			}
			set
			{
				Settings._instance = value;
			}
		}

		public static string RFATemplateFile
		{
			get
			{
				// For dir\Plugin.dll this gives dir\RFA/Template.rfa; the forward slash is kept as
				// written.
				return Path.Combine(Path.GetDirectoryName(Settings.BaseFile), "RFA/Template.rfa");
			}
		}

		protected static string BaseFile
		{
			get
			{
				return Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, "xml");
			}
		}

		protected static string CustomFile
		{
			get
			{
				string text = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
				// Everything from the first hyphen onward is dropped, so Plugin-x.dll and
				// Plugin-y.dll share one per-user file, Plugin.xml.
				if (text.Contains("-"))
				{
					text = text.Split(new char[] { '-' })[0];
				}
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), text + ".xml");
			}
		}

		private static Settings Load()
		{
			try
			{
				Type type2 = Settings.FindType();
				string text = null;
				if (type2 != null)
				{
					// Uses the chosen type's parameterless constructor, public or not, since Settings
					// itself has only a protected one.
					object obj = type2.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null).Invoke(new object[0]);
					Settings settings = obj as Settings;
					if (settings != null)
					{
						text = (File.Exists(Settings.CustomFile) ? Settings.CustomFile : Settings.BaseFile);
						string text2 = text;
						if (File.Exists(text2))
						{
							try
							{
								XmlSerializer xmlSerializer = new XmlSerializer(type2);
								using (StreamReader streamReader = new StreamReader(text2))
								{
									// An empty file is not parsed, and Load falls through to the
									// defaults.
									if (streamReader != null && !streamReader.EndOfStream)
									{
										object obj2 = xmlSerializer.Deserialize(streamReader) as Settings;
										streamReader.Close();
										if (obj2 != null)
										{
											return obj2 as Settings;
										}
									}
								}
							}
							catch (Exception)
							{
							}
						}
						return settings;
					}
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Gets the most recent subclass of Settings in the assembly.
		/// Enables easy storage of settings
		/// across plugin versions
		/// </summary>
		private static Type FindType()
		{
			Type type = typeof(Settings);
			foreach (Type type2 in Settings.GetAssemblyTypes(Assembly.GetExecutingAssembly()))
			{
				try
				{
					// With several subclasses the last one enumerated wins; constructing it here
					// proves it can be created, and if that throws the type is skipped.
					if (type2.IsSubclassOf(typeof(Settings)) && type2 != typeof(Settings))
					{
						// This lookup sees only public parameterless constructors, unlike the one
						// in Load, so a subclass with only a non-public one is skipped.
						type2.GetConstructor(new Type[0]).Invoke(new object[0]);
						type = type2;
					}
				}
				catch (Exception)
				{
				}
			}
			return type;
		}

		/// <summary>
		/// Enables Settings load to fail
		/// gracefully when newer settings definitions exist
		/// </summary>
		private static IEnumerable<Type> GetAssemblyTypes(Assembly assem)
		{
			try
			{
				return assem.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				// Keeps the types that did load; the array holds null where a type failed.
				return from t in ex.Types
					   where t != null
					   select t;
			}
		}

		public void Save()
		{
			try
			{
				StreamWriter streamWriter = new StreamWriter(Settings.CustomFile);
				// The runtime type is used, so a subclass's own fields are written too.
				XmlSerializer xmlSerializer = new XmlSerializer(base.GetType());
				xmlSerializer.Serialize(streamWriter, this);
				streamWriter.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns true when, for every field of the type FindType picks, the left instance's value
		/// equals the right instance's value.
		/// </summary>
		private bool Compare(Settings lhsSettings, Settings rhsSettings)
		{
			Type type = Settings.FindType();
			FieldInfo[] fields = Settings.GetFields(type);
			foreach (FieldInfo fieldInfo in fields)
			{
				string name = fieldInfo.Name;
				object value = fieldInfo.GetValue(rhsSettings);
				if (!this.CompareField(type, lhsSettings, name, value))
				{
					return false;
				}
			}
			return true;
		}

		private static FieldInfo[] GetFields(Type type)
		{
			return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		private bool CompareField(Type type, Settings lhsSettings, string fieldName, object val)
		{
			foreach (FieldInfo fieldInfo in Settings.GetFields(type))
			{
				string name = fieldInfo.Name;
				object value = fieldInfo.GetValue(lhsSettings);
				// Boxed values are distinct references, so bools compare through Equals; the
				// reference test lets two nulls match.
				if (name == fieldName && (value == val || (value != null && value.Equals(val))))
				{
					return true;
				}
			}
			return false;
		}
	}
}
