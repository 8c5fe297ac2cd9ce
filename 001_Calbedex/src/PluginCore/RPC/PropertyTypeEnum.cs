/*
 * Property value kinds numbered 1 to 32 with no gaps, from plain text and numbers to people,
 * companies, zones and safety fields. Invalid is listed last but has the value 0, so it is what an
 * unset field holds.
 */
using System;

namespace PluginCore.RPC
{
    public enum PropertyTypeEnum
    {
        Text = 1,
        Integer = 2,
        Float = 3,
        Boolean = 4,
        Date = 5,
        Enum = 6,
        Color = 7,
        BIMRoomProperty = 8,
        Timespan = 9,
        Document = 10,
        Company = 11,
        Zone = 12,
        DateTime = 13,
        Note = 14,
        User = 15,
        Signature = 16,
        Conditional = 17,
        MultiSelectList = 18,
        Person = 19,
        MultiSelectPerson = 20,
        ProjectCompany = 21,
        BimElementProperty = 22,
        ESPDDocument = 23,
        RoomProperty = 24,
        Severity = 25,
        SafetyCategory = 26,
        SafetySubcategory = 27,
        Delimiter = 28,
        SoldUnitObservation = 29,
        URL = 30,
        ZoneProperty = 31,
        MultiSelectProjectCompany = 32,

        Invalid = 0,
    }
}
