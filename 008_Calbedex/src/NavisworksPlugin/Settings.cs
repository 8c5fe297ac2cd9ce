/*
 * Keeps one process-wide settings object, built on the first read of Instance. Reflection picks a
 * loadable subclass of Settings in this assembly and creates it with defaults. That object is then
 * replaced by an XML copy read from the per-user file under ApplicationData, or from the base file
 * beside the assembly when no per-user file exists. Save writes the current object back to the
 * per-user file with XmlSerializer, using the runtime type so that subclass fields are included.
 * The Compare pair checks two instances field by field through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace NavisworksPlugin
{
	public class Settings
	{
    /// <summary>
    /// Cached instance, which stays null until the first read of Instance or after a null is
    /// assigned through the setter.
    /// </summary>
    private static Settings ms_instance;

    public bool WriteRFA;
    public bool RfaHttpService;
    public string tempDir;

		protected Settings()
		{
		}

		/// <summary>
		/// The setter lets a caller replace the cached object; assigning null makes the next read
		/// build it again.
		/// </summary>
		public static Settings Instance
		{
          get
          {
            if (Settings.ms_instance == null)
              Settings.ms_instance = InitInstance();

            return Settings.ms_instance;
          } 
          set => Settings.ms_instance = value;
        }

    public bool WriteUnknownInstances = true;
    public bool WriteDC3 = true;
    public bool ExternalRFA = true;
    public bool AllowTwoSidedPolygons = true;

    public static string RFATemplateFile
    {
      get
      {
        // The template file sits in the same folder as BaseFile.
        return Path.Combine(Path.GetDirectoryName(Settings.BaseFile), StringDecoder.Decode("tnemetatStD!!utVZs5tJgDu8Gd7zXsywk4L7pLyNBTLZ_3RVuYy_Yd9d3ccw2Q_c5e2!9b57flZsb5yi6QnHvYAMvFzZTV"));
      }
    }

    /// <summary>
    /// The assembly path with its extension changed, so the file sits next to the plugin binary.
    /// </summary>
    protected static string BaseFile
    {
      get
      {
        return Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, StringDecoder.Decode("lmx.5bSP_VTM9GVhn0YrMOHE8Gw!3C2QkHXoS_0PbQ_fc928261!edObb2!c61Z4ghpRFMWBNi0tfP8FbFkcTMWP16Yf!yzpQmTVvY8HiciMWBN8KoqM46xRw2sIqKHq9ipZerFm53nBypANNwLPw866qlLv2nzL2OVoXTyg"));
      }
    }

    protected static string CustomFile
    {
      get
      {
        // If the file name contains a specific decoded marker, only the text before the first
        // hyphen is kept, so "A-B" becomes "A". That text plus a suffix forms the file name inside
        // the roaming ApplicationData folder.
        string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);

        if (fileNameWithoutExtension.Contains(StringDecoder.Decode("2-!L2mMSVO!uA_NUFF14j4~sm5ThK1CpSefQ3TtPCQC!1ZK2hrCDmGkZ0")))
          fileNameWithoutExtension = fileNameWithoutExtension.Split('-')[0];

        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileNameWithoutExtension + StringDecoder.Decode("!Lk9kdqf0A70sOUZlNl0tLxpJ7j~Ygt7R2S4l73g.3272_cddcfc2r_9e3e4eG!41eaawAXvqqvIEPxbuVEZgSxX9kmxwoUIyXPxr~XOv67CbR2RhBgSIGp~vYZDRkkrOBTDj~g~P6LyB9V8l"));
      }
    }

    /// <summary>
    /// Returns the defaults when neither file exists, when the file is empty, or when
    /// deserialization fails or yields something other than Settings. Returns null if creating the
    /// default instance itself throws.
    /// </summary>
    private static Settings InitInstance()
    {
      try
      {
        Type settingsType1 = GetSettingsType();

        Settings settings1 = settingsType1.GetConstructor(new Type[0]).Invoke(new object[0]) as Settings;

        // The per-user file takes precedence over the base file.
        string customFile = File.Exists(Settings.CustomFile) ? Settings.CustomFile : Settings.BaseFile;

        if (!File.Exists(customFile))
          return settings1;

        try
        {
          XmlSerializer xmlSerializer = new XmlSerializer(settingsType1);
          StreamReader streamReader = new StreamReader(customFile);

          if (streamReader != null && !streamReader.EndOfStream)
          {
            Settings settings2 = xmlSerializer.Deserialize(streamReader) as Settings;
            streamReader.Close();

            if (settings2 != null)
              return settings2;
          }
        }
        catch (Exception ex)
        {
        }

        return settings1;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Scans every loadable type. Each subclass whose public parameterless constructor runs without
    /// throwing replaces the candidate, so the last such type in enumeration order wins, with
    /// Settings itself as the fallback.
    /// </summary>
    private static Type GetSettingsType()
    {
      Type settingsType1 = typeof (Settings);

      foreach (Type type in GetLoadableTypes(Assembly.GetExecutingAssembly()))
      {
        Type type1 = type;

        try
        {
          if (type1.IsSubclassOf(typeof (Settings)) && type1 != typeof (Settings))
          {
            // The constructor is invoked only as a test. A type that has no such constructor, or
            // whose constructor throws, is skipped by the catch.
            type1.GetConstructor(new Type[0]).Invoke(new object[0]);
            settingsType1 = type1;
          }
        }
        catch (Exception ex)
        {
        }
      }

      return settingsType1;
    }

    /// <summary>
    /// When some types fail to load, the types that did load are still returned, and the null slots
    /// left by the failures are removed.
    /// </summary>
    private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
    {
      try
      {
        return assembly.GetTypes();
      }
      catch (ReflectionTypeLoadException ex)
      {
        return ex.Types.Where(t => t != null);
      }
    }

    /// <summary>
    /// Any write or serialization error is swallowed, so the caller gets no sign of a failed save.
    /// </summary>
    public void Save()
    {
      try
      {
        StreamWriter streamWriter = new StreamWriter(Settings.CustomFile);
        new XmlSerializer(this.GetType()).Serialize(streamWriter, this);

        streamWriter.Close();
      }
      catch
      {
      }
    }
    
    /// <summary>
    /// True when, for each field of the chosen settings type, the value in b also matches the
    /// same-named field in a.
    /// </summary>
    private bool Compare(Settings a, Settings b)
    {
      Type type = GetSettingsType();

      foreach (FieldInfo field in Settings.GetFields(type))
      {
        string name = field.Name;
        object obj = field.GetValue(b);
        
        if (!Compare(type, a, name, obj))
          return false;
      }

      return true;
    }

    private static FieldInfo[] GetFields(Type type)
    {
      return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }

    /// <summary>
    /// Walks the fields looking for fieldName and returns true if its value in set is the same
    /// reference as ref_val or Equals it, so two nulls count as equal. Returns false if no field
    /// matched.
    /// </summary>
    private bool Compare(Type type, Settings set, string fieldName, object ref_val)
    {
      foreach (FieldInfo field in Settings.GetFields(type))
      {
        string name = field.Name;
        object x = field.GetValue(set);

        if (!(name == fieldName))
          continue;

        // compare value
        if (x == ref_val || x != null && x.Equals(ref_val))
          return true;
      }

      return false;
    }
  }
}
