/*
 * Geometry reader addressed by uint index: per-index widths, bounds, areas, characters and nested
 * point lists, character-to-code lookup, distances between two indices, string lookups through two
 * TryGetValue overloads, and index arrays set through SetIndices.
 */
using System.Collections.Generic;

internal interface IGeometryReader {
    FontKind GetBuffer();
    bool IsClosed();
    bool IsValid();
    double GetLength();
    double GetWidth(uint index);
    BoundingBox2 GetBounds(uint index);
    char GetChar(uint index);
    uint GetCode(char character);
    double GetDistance(uint first, uint second);
    double GetArea(uint index);
    List<List<Point2D>> GetLayerGroups(uint index);
    bool TryGetValue(FilterCriteria criteria, bool exact, out string value);
    bool TryGetValue(string key, out string value);
    void SetIndices(uint index, int[] indices);
    uint GetIndex(uint index);
    void Clear();
}
