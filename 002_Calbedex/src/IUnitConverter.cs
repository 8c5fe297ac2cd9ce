/*
 * Unit conversion contract that reports the unit set, the metric flag, readiness and scale. Per
 * index it gives lengths, formats, characters, distances, areas and segment lists. Input is parsed
 * by TryParse with an out error string, and values are set and indices mapped per index.
 */
using System.Collections.Generic;

internal interface IUnitConverter
{
    bai GetUnits();
    bool IsMetric();
    bool IsReady();
    double GetScale();
    double GetLength(uint index);
    afs GetFormat(uint index);
    char GetCharAt(uint index);
    uint GetIndexOf(char character);
    double GetDistance(uint from, uint to);
    double GetArea(uint index);
    List<List<ma>> GetSegments(uint index);
    bool TryParse(bev input, bool strict, out string error);
    bool TryParse(string input, out string error);
    void SetValues(uint index, int[] values);
    uint MapIndex(uint index);
    void Reset();
}
