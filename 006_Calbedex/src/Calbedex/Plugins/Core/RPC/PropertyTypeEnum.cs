using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Specify the type of a custom field.
    /// </summary>
    [DataContract]
    public enum PropertyTypeEnum
    {
        /// <summary>
        /// Text
        /// </summary>
        [EnumMember]
        Text = 1,

        /// <summary>
        /// Integer
        /// </summary>
        [EnumMember]
        Integer = 2,

        /// <summary>
        /// Float
        /// </summary>
        [EnumMember]
        Float = 3,

        /// <summary>
        /// Boolean
        /// </summary>
        [EnumMember]
        Boolean = 4,

        /// <summary>
        /// Date
        /// </summary>
        [EnumMember]
        Date = 5,

        /// <summary>
        /// Stringvalue
        /// </summary>
        [EnumMember]
        Enum = 6,

        /// <summary>
        /// ColorHexadecimal Color値, eg #FFFFFF
        /// </summary>
        [EnumMember]
        Color = 7,

        /// <summary>
        /// BIMRoomProperty
        /// </summary>
        [EnumMember]
        BIMRoomProperty = 8,

        /// <summary>
        /// Stored as number of minutes!
        /// </summary>
        [EnumMember]
        Timespan = 9,

        /// <summary>
        /// A document
        /// </summary>
        [EnumMember]
        Document = 10,

        /// <summary>
        /// A company
        /// </summary>
        [EnumMember]
        Company = 11,

        /// <summary>
        /// A zone
        /// </summary>
        [EnumMember]
        Zone = 12,

        /// <summary>
        /// Date
        /// </summary>
        [EnumMember]
        DateTime = 13,

        /// <summary>
        /// Note.
        /// THIS IS A SPECIAL. IT IS NOT AN ACTUAL PROP TYPE IN THE SYSTEM - IT IS BOLTED ON THE SERVICEMETHOD "GetBuildingLevelMapDataToRoomWithCustomFields".
        ///</summary>
        [EnumMember]
        Note = 14,

        /// <summary>
        /// A user
        /// </summary>
        [EnumMember]
        User = 15,

        /// <summary>
        /// Signature
        /// </summary>
        [EnumMember]
        Signature = 16,

        /// <summary>
        /// Conditional - rule based dropdowns
        /// </summary>
        [EnumMember]
        Conditional = 17,

        /// <summary>
        /// A multislect value - currently only used for Known Hazards
        /// </summary>
        [EnumMember]
        MultiSelectList = 18,

        /// <summary>
        /// A person
        /// </summary>
        [EnumMember]
        Person = 19,

        /// <summary>
        /// A list of persons
        /// </summary>
        [EnumMember]
        MultiSelectPerson = 20,

        /// <summary>
        /// A project company.
        /// </summary>
        [EnumMember]
        ProjectCompany = 21,

        /// <summary>
        /// A BIM element. Used on equipment.
        /// </summary>
        [EnumMember]
        BimElementProperty = 22,

        /// <summary>
        /// eSPD document
        /// </summary>
        [EnumMember]
        ESPDDocument = 23,

        /// <summary>
        /// A room.
        /// </summary>
        [EnumMember]
        RoomProperty = 24,

        /// <summary>
        /// A severity value.
        /// </summary>
        [EnumMember]
        Severity = 25,

        /// <summary>
        /// A Safety Category value.
        /// </summary>
        [EnumMember]
        SafetyCategory = 26,

        /// <summary>
        /// A Safety SubCategory value.
        /// </summary>
        [EnumMember]
        SafetySubcategory = 27,

        /// <summary>
        /// A delimiter for multiple dropdown values simple text area values.
        /// </summary>
        [EnumMember]
        Delimiter = 28,

        /// <summary>
        /// Observations set on a sold unit. Remember to update any external mapping BE code, IF CHANGED: DocumentUnitPropertyMasterEntity.GetCustomFieldTypeText 
        /// </summary>
        [EnumMember]
        SoldUnitObservation = 29,

        /// <summary>
        /// A URL.
        /// </summary>
        [EnumMember]
        URL = 30,

        /// <summary>
        /// A zone.
        /// </summary>
        [EnumMember]
        ZoneProperty = 31,

        /// <summary>
        /// List of one or more project companies.
        /// </summary>
        [EnumMember]
        MultiSelectProjectCompany = 32,

        /// <summary>
        /// Long value.
        /// </summary>
        [EnumMember]
        Long = 33,

        /// <summary>Snowflake ID</summary>
        [EnumMember]
        SnowflakeID = 34,

        /// <summary>
        /// Invalid takes 0, so an unset property type is never read as Text, which is 1.
        /// </summary>
        [EnumMember]
        Invalid = 0
    }
}
