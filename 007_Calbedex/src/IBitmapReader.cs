/// <summary>
/// Random-access reader over indexed data. It exposes a header, open and compression checks, a unit
/// scale, and values, records, characters, counts and polylines by index. It also supports key
/// lookups, either by string or through KeyLookup with an exact-match flag, and a Reset.
/// </summary>
internal interface IBitmapReader
{
    bev GetHeader();

    bool IsOpen();

    bool IsCompressed();

    double GetUnitScale();

    double GetDoubleAt(uint index);

    GeometryRecord GetRecordAt(uint index);

    char GetCharAt(uint index);

    uint GetIndexOf(char value);

    double GetRange(uint start, uint end);

    double GetValueAt(uint index);

    System.Collections.Generic.List<System.Collections.Generic.List<GeometryPoint>> GetPolylines(uint index);

    bool TryLookup(KeyLookup lookup, bool exact, out string value);

    bool TryLookup(string key, out string value);

    void FillIndices(uint index, int[] indices);

    uint GetCount(uint index);

    void Reset();
}
