/*
 * Version contract with equality, a key, a segment list, next and previous versions, and a
 * prerelease check.
 */
using System;
using System.Collections.Generic;

internal interface ISemanticVersion : IEquatable<ISemanticVersion> {
    string GetKey();
    IReadOnlyList<string> GetSegments();
    ISemanticVersion GetNext();
    ISemanticVersion GetPrevious();
    bool IsPrerelease();
}
