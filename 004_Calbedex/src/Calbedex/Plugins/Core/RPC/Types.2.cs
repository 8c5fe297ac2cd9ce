/*
 * Declares plain data carriers: three string-valued key/value pair shapes with ID, int or string
 * keys, a description of one level, and a container pairing a level list with an elevation-mapping
 * list. Each property only reads or writes its private backing field. Nothing is validated, copied
 * or defaulted beyond the language's own defaults, so callers can fill an instance by setting
 * properties in any order.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Pairs a key of type ID with a string value; neither setter checks its input, so a null or
    /// empty value is stored exactly as given.
    /// </summary>
    public class KeyValueRPC_IDString
    {
        private ID m_key;
        private string m_value;

        public ID Key
        {
            get
            {
                return m_key;
            }
            set
            {
                m_key = value;
            }
        }

        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
    }

    /// <summary>
    /// Same shape as KeyValueStringString, with a string key and a string value, but the two are
    /// separate types, so an instance of one cannot be passed where the other is expected.
    /// </summary>
    public class KeyValueShared
    {
        private string m_key;
        private string m_value;

        public string Key
        {
            get { return this.m_key; }
            set { this.m_key = value; }
        }
        public string Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }
    }

    /// <summary>
    /// The int key defaults to 0 when never set, so a key of zero cannot be told apart from a key
    /// that was never assigned.
    /// </summary>
    public class KeyValueSharedIntString
    {
        private int m_key;
        private string m_value;

        public int Key
        {
            get { return this.m_key; }
            set { this.m_key = value; }
        }
        public string Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }
    }

    public class KeyValueStringString
    {
        private string m_key;
        private string m_value;

        public string Key
        {
            get { return this.m_key; }
            set { this.m_key = value; }
        }
        public string Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }
    }

    /// <summary>
    /// Until set, strings stay null, Elevation reads 0, Has3D reads false and UserType holds the
    /// enum's zero value.
    /// </summary>
    public class LevelInfo
    {
        private string externalId;
        private string name;
        private double elevation;
        private bool has3d;
        private string defaultDrawingExternalID;
        private LevelUserTypeEnum userType;

        public string ExternalID
        {
            get
            {
                return externalId;
            }
            set
            {
                externalId = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public double Elevation
        {
            get
            {
                return elevation;
            }
            set
            {
                elevation = value;
            }
        }

        public bool Has3D
        {
            get
            {
                return has3d;
            }
            set
            {
                has3d = value;
            }
        }


        /// <summary>
        /// Marked as not required, so a serializer that honours the attribute accepts data without
        /// this member and leaves it null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string DefaultDrawingExternalID
        {
            get
            {
                return defaultDrawingExternalID;
            }
            set
            {
                defaultDrawingExternalID = value;
            }
        }

        /// <summary>
        /// Also not required, so when this member is absent from incoming data it keeps the enum's
        /// default value.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType
        {
            get
            {
                return userType;
            }
            set
            {
                userType = value;
            }
        }
    }

    /// <summary>
    /// Both lists are held by reference: the getter returns the very list that was set, so changes
    /// made through either reference show in both. Both lists stay null until assigned.
    /// </summary>
    public class LevelMapping
    {
        private List<ViewLevel> m_levels;
        private List<ResponseLevelsElevationMapping> m_elevationMappings;

        public List<ViewLevel> Levels
        {
            get
            {
                return m_levels;
            }
            set
            {
                m_levels = value;
            }
        }

        public List<ResponseLevelsElevationMapping> ElevationMappings
        {
            get
            {
                return m_elevationMappings;
            }
            set
            {
                m_elevationMappings = value;
            }
        }
    }
}
